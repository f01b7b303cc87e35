// Stand-in for the grid-control library that src/ imports (no package registry serves it): plain WPF
// elements built in code, with only the members that src/ uses.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Telerik.Windows.Controls.GridView
{
    public class RowLoadedEventArgs : EventArgs
    {
        public RowLoadedEventArgs(FrameworkElement row)
        {
            this.Row = row;
        }

        public FrameworkElement Row { get; private set; }
    }

    public class GridViewHeaderRow : Grid
    {
        public GridViewHeaderRow()
        {
            this.Cells = new List<GridViewHeaderCell>();
        }

        public List<GridViewHeaderCell> Cells { get; private set; }
    }

    /// <summary>
    /// Holds a Grid with no row definitions and two columns: the column's name in the first, the
    /// grid's own filter drop-down in the last.
    /// </summary>
    public class GridViewHeaderCell : Border
    {
        public GridViewHeaderCell(GridViewDataColumn column)
        {
            this.Column = column;
            this.BorderBrush = Brushes.Gray;
            this.BorderThickness = new Thickness(0, 0, 1, 1);
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(new AlignmentContentPresenter { Content = column.UniqueName, Margin = new Thickness(3) });
            FilteringDropDown dropDown = new FilteringDropDown();
            Grid.SetColumn(dropDown, 1);
            grid.Children.Add(dropDown);
            this.Child = grid;
        }

        public GridViewDataColumn Column { get; private set; }
    }

    public class GridViewDataColumn
    {
        public string UniqueName { get; set; }

        public Type DataType { get; set; }

        public Binding DataMemberBinding { get; set; }
    }

    public class AlignmentContentPresenter : ContentPresenter
    {
    }

    /// <summary>
    /// Stands for the grid's own filter button; it opens nothing.
    /// </summary>
    public class FilteringDropDown : ContentControl
    {
        public FilteringDropDown()
        {
            this.Content = "\u25BC";
            this.Margin = new Thickness(3);
        }
    }
}
