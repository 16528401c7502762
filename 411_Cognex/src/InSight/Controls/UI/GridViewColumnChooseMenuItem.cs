namespace Cognex.InSight.Controls.UI
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using Telerik.WinControls.UI;

    /// <summary>
    /// A custom menu item to be added to the "Choose Columns" menu in
    /// <see href="http://www.telerik.com/products/winforms/gridview.aspx"> RadGridView </see>.
    /// </summary>
    public class GridViewColumnChooseMenuItem : RadMenuItem
    {
        /// <summary>
        /// Gets the column associated with this menu item.
        /// </summary>
        public GridViewColumn Column { get; }

        protected override System.Type ThemeEffectiveType => typeof(RadMenuItem);

        /// <summary>
        /// Initializes a new instance of the <see cref="GridViewColumnChooseMenuItem"/> class for the specified
        /// column.
        /// </summary>
        /// <param name="column">The grid view column.</param>
        public GridViewColumnChooseMenuItem(GridViewColumn column)
        {
            Column = column;
            // The column is subscribed to but never unsubscribed here. The column's lifetime
            // therefore keeps this item alive.
            column.PropertyChanged += column_PropertyChanged;
            // The check state is driven only by the column, through ReadFromColumn, never by
            // clicking.
            CheckOnClick = false;
            ReadFromColumn();
        }

        void ReadFromColumn()
        {
            // Every column property change refreshes both the text and the check mark.
            Text = Column.HeaderText;
            IsChecked = Column.IsVisible;
        }

        void column_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ReadFromColumn();
        }

        /// <summary>
        /// Toggles the value of the underlying property, causing the column to be either
        /// shown or hidden in the grid.
        /// </summary>
        /// <param name="e">Contains the data associated with the click event.</param>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // IsChecked still shows the old visibility, so this toggles it. The resulting
            // PropertyChanged then updates the check mark.
            Column.IsVisible = !IsChecked;
        }
    }
}
