// Stand-in for the grid-control library that src/ imports (no package registry serves it): plain WPF
// elements built in code, with only the members that src/ uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A header row, then one line per item that passes every filter description; the lines share
    /// their column widths, so the columns stand lined up.
    /// </summary>
    public class RadGridView : StackPanel
    {
        private IEnumerable itemsSource;
        private List<GridViewDataColumn> columns = new List<GridViewDataColumn>();

        public RadGridView()
        {
            Grid.SetIsSharedSizeScope(this, true);
            this.IsFilteringAllowed = true;
            this.FilterDescriptors = new List<FieldFilterDescription>();
        }

        /// <summary>
        /// This stub raises RowLoaded only once, for the header row when ItemsSource is set, unlike
        /// RadGridView, which raises it as each row loads, data rows included.
        /// </summary>
        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        /// <summary>
        /// The stub stores IsFilteringAllowed but never reads it, so the filter buttons still show
        /// when it is false, unlike RadGridView, which then hides them.
        /// </summary>
        public bool IsFilteringAllowed { get; set; }

        public List<FieldFilterDescription> FilterDescriptors { get; private set; }

        public IEnumerable ItemsSource
        {
            get { return this.itemsSource; }
            set
            {
                this.itemsSource = value;
                this.columns.Clear();
                this.FilterDescriptors.Clear();
                this.Children.Clear();
                object first = value.Cast<object>().FirstOrDefault();
                foreach (PropertyInfo property in first == null ? new PropertyInfo[0] : first.GetType().GetProperties())
                {
                    this.columns.Add(new GridViewDataColumn { UniqueName = property.Name, DataType = property.PropertyType, DataMemberBinding = new Binding(property.Name) });
                    FieldFilterDescription description = new FieldFilterDescription(property.Name);
                    description.Filter1.PropertyChanged += (sender, e) => this.Rebind();
                    this.FilterDescriptors.Add(description);
                }

                GridViewHeaderRow headerRow = new GridViewHeaderRow();
                headerRow.Cells.AddRange(this.columns.Select(column => new GridViewHeaderCell(column)));
                this.Children.Add(Line(headerRow, headerRow.Cells));
                if (this.RowLoaded != null)
                    this.RowLoaded(this, new RowLoadedEventArgs(headerRow));
                this.Rebind();
            }
        }

        /// <summary>
        /// Reads ItemsSource again and shows the items that pass; the header row stays.
        /// </summary>
        public void Rebind()
        {
            this.Children.RemoveRange(1, this.Children.Count - 1);
            foreach (object item in this.itemsSource)
            {
                if (this.FilterDescriptors.All(description => description.Passes(item)))
                    this.Children.Add(Line(new Grid(), this.columns.Select(column => new TextBlock { Margin = new Thickness(3), Text = Convert.ToString(item.GetType().GetProperty(column.UniqueName).GetValue(item)) })));
            }
        }

        private static Grid Line(Grid line, IEnumerable<UIElement> cells)
        {
            foreach (UIElement cell in cells)
            {
                Grid.SetColumn(cell, line.ColumnDefinitions.Count);
                line.ColumnDefinitions.Add(new ColumnDefinition { SharedSizeGroup = "Column" + line.ColumnDefinitions.Count });
                line.Children.Add(cell);
            }
            return line;
        }
    }

    public class RadMenu : Menu
    {
        private Orientation orientation = Orientation.Horizontal;

        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                this.orientation = value;
                FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
                panel.SetValue(StackPanel.OrientationProperty, value);
                this.ItemsPanel = new ItemsPanelTemplate(panel);
            }
        }
    }

    public class RadMenuItem : MenuItem
    {
    }

    public class RadDatePicker : DatePicker
    {
    }

    public static class StyleManager
    {
        /// <summary>
        /// Setting Theme in this stub only stores the value and changes nothing on screen, unlike
        /// the library's StyleManager, which applies the theme to the element.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(object), typeof(StyleManager));

        public static object GetTheme(DependencyObject element)
        {
            return element.GetValue(ThemeProperty);
        }

        public static void SetTheme(DependencyObject element, object theme)
        {
            element.SetValue(ThemeProperty, theme);
        }
    }

    /// <summary>
    /// Walks the visual tree as it stands, so it also works on elements that are not shown yet.
    /// </summary>
    public static class TreeExtensions
    {
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T)
                    yield return (T)child;
                foreach (T descendant in child.ChildrenOfType<T>())
                    yield return descendant;
            }
        }

        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
                parent = VisualTreeHelper.GetParent(parent);
            return (T)parent;
        }
    }
}
