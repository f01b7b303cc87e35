/*
 * Adds a filter-row helper to the grid, binds the grid to club data and lets a checkbox switch the
 * filter row on or off. Only checking also rebinds the grid.
 */
using System.Windows;
using Telerik.Windows.Controls.GridView;

namespace Ticket226810_CustomFilterRow
{
    public partial class Page : System.Windows.Controls.UserControl
    {
        public Page()
        {
            InitializeComponent();
            // The helper is kept only as a local, so later toggling goes through the static
            // SetIsEnabled on the grid instead of this instance.
            GridViewFilterRow gridViewFilterRow = new GridViewFilterRow(RadGridView1);
            gridViewFilterRow.Attach();
            gridViewFilterRow.Enable();
            RadGridView1.ItemsSource = Club.GetClubs();
            this.customCheckBox.Checked += new System.Windows.RoutedEventHandler(this.customCheckBox_Checked);
            this.customCheckBox.Unchecked += new System.Windows.RoutedEventHandler(this.customCheckBox_Unchecked);
        }

        private void customCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            GridViewFilterRow.SetIsEnabled(this.RadGridView1, false);
        }

        private void customCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            GridViewFilterRow.SetIsEnabled(this.RadGridView1, true);
            this.RadGridView1.Rebind();
        }   
    }

   
}
