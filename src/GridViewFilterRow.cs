/*
 * Adds a custom filter row to a RadGridView header. Attach subscribes to RowLoaded and stores this
 * instance in the grid's Tag. When the header row loads, each data column's built-in
 * FilteringDropDown is hidden, and an editor plus an operator menu are placed in the header cell's
 * grid, bound two-way to the matching FieldFilterDescription's Filter1. The IsEnabled attached
 * property finds the instance through Tag and swaps the custom and original elements. Attach must
 * run first, or IsEnabled changes find no instance and are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using System.Reflection;

namespace Ticket226810_CustomFilterRow
{
    public class GridViewFilterRow
    {
        /// <summary>
        /// Registered with only a change callback, so its default is false. Only a change to true
        /// or false reaches OnIsEnabledPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(GridViewFilterRow), new PropertyMetadata(OnIsEnabledPropertyChanged));

        private RadGridView radGridView = null;
        /// <summary>
        /// Editors and menus created by InitializeFilters, appended on every header RowLoaded;
        /// nothing in this class removes entries.
        /// </summary>
        private List<FrameworkElement> customElements = new List<FrameworkElement>();
        /// <summary>
        /// Built-in drop-downs hidden by InitializeFilters, kept so Disable can show them again.
        /// </summary>
        private List<FrameworkElement> originalElements = new List<FrameworkElement>();

        public GridViewFilterRow(RadGridView radGridView)
        {
            this.radGridView = radGridView;
        }

        /// <summary>
        /// Any DependencyObject can take the value, but the change handler acts only on a
        /// RadGridView.
        /// </summary>
        public static void SetIsEnabled(DependencyObject dependencyObject, Boolean enabled)
        {
            dependencyObject.SetValue(IsEnabledProperty, enabled);
        }

        private static void OnIsEnabledPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            RadGridView radGridView = dependencyObject as RadGridView;
            if (radGridView == null)
                return;

            // Attach put the instance in Tag; without it, or with Tag replaced by something else,
            // the change does nothing.
            GridViewFilterRow gridViewFilterRow = radGridView.Tag as GridViewFilterRow;
            if (gridViewFilterRow != null)
            {
                if ((Boolean)e.NewValue == true)
                {
                    // Turning on is skipped when the grid disallows filtering, while turning off
                    // always restores the built-in drop-downs.
                    if (radGridView.IsFilteringAllowed)
                        gridViewFilterRow.Enable();
                }
                else
                {
                    gridViewFilterRow.Disable();
                }
            }
        }

        /// <summary>
        /// Does nothing for a null grid; overwrites whatever the grid's Tag held before.
        /// </summary>
        public void Attach()
        {
            if (this.radGridView != null)
            {
                this.radGridView.RowLoaded += new EventHandler<RowLoadedEventArgs>(RowLoaded);
                this.radGridView.Tag = this;
            }
        }

        /// <summary>
        /// Acts only on elements already collected; controls created by a later header load start
        /// visible with the drop-downs collapsed, whatever IsEnabled is.
        /// </summary>
        public void Enable()
        {
            foreach (FrameworkElement element in this.customElements) { element.Visibility = Visibility.Visible; }
            foreach (FrameworkElement element in this.originalElements) { element.Visibility = Visibility.Collapsed; }
        }

        public void Disable()
        {
            foreach (FrameworkElement element in this.customElements) { element.Visibility = Visibility.Collapsed; }
            foreach (FrameworkElement element in this.originalElements) { element.Visibility = Visibility.Visible; }
        }

        private void RowLoaded(object sender, RowLoadedEventArgs e)
        {
            // Only the header row is processed; data rows pass through untouched.
            if (e.Row is GridViewHeaderRow)
            {
                InitializeFilters((GridViewHeaderRow)e.Row);
            }
        }


        private void InitializeFilters(GridViewHeaderRow row)
        {
            foreach (GridViewHeaderCell cell in row.Cells.OfType<GridViewHeaderCell>())
            {
                // Cells of non-data columns keep their built-in header.
                if (cell.Column is GridViewDataColumn) // only interested in data column
                {
                    FieldFilterDescription filterDescription = null;
                    GridViewDataColumn column = (GridViewDataColumn)cell.Column;
                    
                   
                    
                    // Matches on UniqueName, while MenuItemClick looks the description up by the
                    // column's binding path.
                    if (radGridView.FilterDescriptors != null) // if there's filtering
                        filterDescription = radGridView.FilterDescriptors.OfType<FieldFilterDescription>().Where(fd => fd.FieldName == column.UniqueName).FirstOrDefault();

                    AlignmentContentPresenter columnContent = cell.ChildrenOfType<AlignmentContentPresenter>().FirstOrDefault();
                    // A cell whose template has no AlignmentContentPresenter gets neither a hidden
                    // drop-down nor an editor.
                    if (columnContent != null)
                    {
                        List<FilteringDropDown> filteringDropDowns = cell.ChildrenOfType<FilteringDropDown>().ToList();

                        foreach (FilteringDropDown dropDown in filteringDropDowns)
                        {
                            dropDown.Visibility = Visibility.Collapsed;
                            originalElements.Add(dropDown);
                        }


                        // Two row definitions are appended so the editor can go in the last row.
                        // For a grid with no row definitions, existing content stays in row 0 and
                        // the editor lands in row 1. With one definition it lands in row 2.
                        Grid headerCellGrid = columnContent.ParentOfType<Grid>();
                        headerCellGrid.RowDefinitions.Add(new RowDefinition());
                        headerCellGrid.RowDefinitions.Add(new RowDefinition());

                        FrameworkElement filteringControl = null;

                        // Types are compared exactly, so a nullable Boolean or DateTime gets no
                        // editor, while IsNumeric unwraps Nullable. A column of any unmatched type
                        // gets neither editor nor menu.
                        if (column.DataType == typeof(Boolean)) // checkbox
                        {
                            // Three-state, so a null Filter1.Value shows as indeterminate and a
                            // user can return to it.
                            filteringControl = new CheckBox { Margin = new Thickness(3, 3, 3, 5), VerticalAlignment = System.Windows.VerticalAlignment.Center, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, IsThreeState = true };
                        
                            if (filterDescription != null)
                                filteringControl.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding { Source = filterDescription.Filter1, Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay });
                        }
                        else if (column.DataType == typeof(DateTime)) // DatePicker
                        {
                            filteringControl = new RadDatePicker { Height = 24, Margin = new Thickness(3, 3, 3, 5), Foreground = new SolidColorBrush(Colors.Black) };
                            StyleManager.SetTheme(filteringControl, StyleManager.GetTheme(radGridView));
                            if (filterDescription != null)
                            {
                                // The operator is overwritten each time the header loads,
                                // replacing whatever the descriptor held.
                                filterDescription.Filter1.Operator = FilterOperator.IsLessThanOrEqualTo;
                                filteringControl.SetBinding(RadDatePicker.SelectedDateProperty, new System.Windows.Data.Binding { Source = filterDescription.Filter1, Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay });
                            }
                        }
                        else if (column.DataType == typeof(String)) // textbox + contains
                        {
                            filteringControl = new TextBox { Height = 24, Margin = new Thickness(3, 3, 3, 5) };
                            if (filterDescription != null)
                            {
                                filterDescription.Filter1.Operator = FilterOperator.Contains;
                                filteringControl.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding { Source = filterDescription.Filter1, Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay });
                            }
                        }
                        else if (IsNumeric(column.DataType)) // textbox + greater than or equal
                        {
                            filteringControl = new TextBox { Height = 24, Margin = new Thickness(3, 3, 3, 5) };
                            ((TextBox)filteringControl).KeyDown += new KeyEventHandler(TextBoxKeyDown);
                            if (filterDescription != null)
                            {
                                filterDescription.Filter1.Operator = FilterOperator.IsGreaterThanOrEqualTo;
                                filteringControl.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding { Source = filterDescription.Filter1, Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay });
                            }
                        }


                        if (filteringControl != null) // add to grid
                        {
                            // Count - 1 is the last of the two rows just added.
                            Grid.SetRow(filteringControl, headerCellGrid.RowDefinitions.Count - 1);
                            headerCellGrid.Children.Add(filteringControl);
                            customElements.Add(filteringControl);

                            // Boolean columns get only the checkbox, without an operator menu.
                            if (column.DataType != typeof(Boolean))
                            {
                                RadMenu menu = new RadMenu();
                                StyleManager.SetTheme(menu, StyleManager.GetTheme(radGridView));
                                menu.Orientation = Orientation.Horizontal;
                                menu.Foreground = new SolidColorBrush(Colors.Black);
                                menu.Background = new SolidColorBrush(Colors.Transparent);
                                menu.BorderThickness = new Thickness(0);

                                RadMenuItem root = new RadMenuItem();
                                menu.Items.Add(root);

                                FilteringDropDown dropDown = new FilteringDropDown();
                                // The drop-down only serves as the visual header of the root item
                                // and reacts to nothing itself.
                                dropDown.IsEnabled = false;
                                root.Header = dropDown;

                                // IsLiteral keeps only the enum's constant fields and skips the
                                // instance field every enum carries.
                                IEnumerable<String> filters = typeof(FilterOperator).GetFields().Where(fi => fi.IsLiteral).Select(fi => fi.Name);

                                // Added first and never checked initially; clicking it clears the
                                // value rather than setting an operator.
                                RadMenuItem noFilterItem = new RadMenuItem();
                                root.Items.Add(noFilterItem);
                                noFilterItem.Header = "NoFilter";
                                noFilterItem.IsCheckable = true;
                                noFilterItem.Click += MenuItemClick;

                                foreach (String filter in filters)
                                {
                                    // Text-matching operators are offered only for string columns.
                                    if (column.DataType != typeof(String) && (filter == "Contains" || filter == "EndsWith" || filter == "IsContainedIn" || filter == "StartsWith"))
                                        continue; // ignore


                                    RadMenuItem filterItem = new RadMenuItem();
                                    filterItem.Header = filter;
                                    filterItem.IsCheckable = true;
                                    // Pre-checks the item whose name equals the current operator,
                                    // e.g. "Contains" for a string column with a descriptor.
                                    filterItem.IsChecked = filterDescription != null && filter == filterDescription.Filter1.Operator.ToString();
                                    filterItem.Click += MenuItemClick;
                                    root.Items.Add(filterItem);
                                }

                                Grid.SetRow(menu, headerCellGrid.RowDefinitions.Count - 1);
                                // Shares the editor's row and sits in the cell grid's last column.
                                Grid.SetColumn(menu, headerCellGrid.ColumnDefinitions.Count - 1);
                                headerCellGrid.Children.Add(menu);
                                customElements.Add(menu);
                            }
                        }
                    }
                }
            }
        }

        private void TextBoxKeyDown(object s, KeyEventArgs args)
        {
            // Top-row and numpad digits pass through to the text box.
            if ((args.Key >= Key.D0 && args.Key <= Key.D9) || (args.Key >= Key.NumPad0 && args.Key <= Key.NumPad9))
                return;

            // Keys that correct the input or leave the box, minus and the decimal point pass too.
            if (args.Key == Key.Back || args.Key == Key.Delete || args.Key == Key.Left || args.Key == Key.Right || args.Key == Key.Up || args.Key == Key.Down || args.Key == Key.Home || args.Key == Key.End || args.Key == Key.Tab
                || args.Key == Key.OemMinus || args.Key == Key.Subtract || args.Key == Key.OemPeriod || args.Key == Key.Decimal)
                return;

            // Any other key is swallowed, so letters never reach the text.
            args.Handled = true;
        }


        private void MenuItemClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The item hierarchy walked below is root item, then menu, then header cell, as
            // InitializeFilters built it.
            RadMenuItem clickedItem = (RadMenuItem)sender;

            // The field name comes from the DataMemberBinding path, not UniqueName.
            String fieldName = ((GridViewDataColumn)((RadMenu)((RadMenuItem)clickedItem.Parent).Parent).ParentOfType<GridViewHeaderCell>().Column).DataMemberBinding.Path.Path;
            FieldFilterDescription filterDescription = radGridView.FilterDescriptors.OfType<FieldFilterDescription>().Where(fd => fd.FieldName == fieldName).FirstOrDefault();

            // Without a matching descriptor only the check marks change.
            if (filterDescription != null)
            {
                // NoFilter clears Filter1.Value and leaves the operator.
                if (clickedItem.Header.ToString() == "NoFilter")
                    filterDescription.Filter1.Value = null;
                else
                    filterDescription.Filter1.Operator = (FilterOperator)Enum.Parse(typeof(FilterOperator), clickedItem.Header.ToString(), true);
            }

            // Unchecks every sibling, so at most the clicked item stays checked.
            foreach (RadMenuItem item in ((RadMenuItem)clickedItem.Parent).Items)
            {
                if (item != clickedItem)
                    item.IsChecked = false;
            }
        }

        /// <summary>
        /// Accepts integer, floating and decimal types, and Char, after unwrapping Nullable.
        /// Example: int? becomes Int32 and yields true. An enum yields false even though its type
        /// code is numeric.
        /// </summary>
        public static bool IsNumeric(Type type)
        {
            type = GetNonNullableType(type);
            if (!type.IsEnum)
            {
                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.Byte:
                    case TypeCode.Char:
                    case TypeCode.Decimal:
                    case TypeCode.Double:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                    case TypeCode.SByte:
                    case TypeCode.Single:
                    case TypeCode.UInt16:
                    case TypeCode.UInt32:
                    case TypeCode.UInt64:
                        return true;
                }
            }
            return false;
        }

        private static Type GetNonNullableType(Type type)
        {
            // For Nullable<T> returns T, e.g. Nullable<double> gives double; other types come back
            // unchanged.
            if (IsNullableType(type)) return type.GetGenericArguments()[0];
            return type;
        }

        private static bool IsNullableType(Type type)
        {
            // True only for a closed Nullable<T>. Other generic types fail the definition check.
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
    }
}
