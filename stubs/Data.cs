// Stand-in for the grid-control library that src/ imports (no package registry serves it), with only
// the members that src/ uses.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace Telerik.Windows.Data
{
    /// <summary>
    /// This stub's FilterOperator has only seven operators and lacks ones such as IsNotEqualTo,
    /// IsLessThan and IsGreaterThan that the library's enum has.
    /// </summary>
    public enum FilterOperator
    {
        IsEqualTo,
        IsLessThanOrEqualTo,
        IsGreaterThanOrEqualTo,
        Contains,
        StartsWith,
        EndsWith,
        IsContainedIn,
    }

    public class FieldFilter : INotifyPropertyChanged
    {
        private FilterOperator filterOperator;
        private object value;

        public event PropertyChangedEventHandler PropertyChanged;

        public FilterOperator Operator
        {
            get { return this.filterOperator; }
            set { this.filterOperator = value; this.OnPropertyChanged("Operator"); }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; this.OnPropertyChanged("Value"); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class FieldFilterDescription
    {
        public FieldFilterDescription(string fieldName)
        {
            this.FieldName = fieldName;
            this.Filter1 = new FieldFilter();
        }

        public string FieldName { get; private set; }

        public FieldFilter Filter1 { get; private set; }

        /// <summary>
        /// No value (or empty text) lets every item pass; else the item's value is compared with the
        /// value converted to the property's type.
        /// </summary>
        public bool Passes(object item)
        {
            if (this.Filter1.Value == null || "".Equals(this.Filter1.Value))
                return true;

            PropertyInfo property = item.GetType().GetProperty(this.FieldName);
            object actual = property.GetValue(item);
            object wanted = Convert.ChangeType(this.Filter1.Value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            string text = Convert.ToString(actual);
            string wantedText = Convert.ToString(wanted);
            switch (this.Filter1.Operator)
            {
                case FilterOperator.IsLessThanOrEqualTo:
                    return Comparer.Default.Compare(actual, wanted) <= 0;
                case FilterOperator.IsGreaterThanOrEqualTo:
                    return Comparer.Default.Compare(actual, wanted) >= 0;
                case FilterOperator.Contains:
                    return text.Contains(wantedText, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.StartsWith:
                    return text.StartsWith(wantedText, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.EndsWith:
                    return text.EndsWith(wantedText, StringComparison.OrdinalIgnoreCase);
                case FilterOperator.IsContainedIn:
                    return wantedText.Contains(text, StringComparison.OrdinalIgnoreCase);
                default:
                    return Equals(actual, wanted);
            }
        }
    }
}
