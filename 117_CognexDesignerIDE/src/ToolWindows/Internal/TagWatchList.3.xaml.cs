namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.Designer.IDE.Internal.Services;

    /// <summary>
    /// Interaction logic for TagWatchList.xaml.
    /// </summary>
    internal partial class TagWatchList
    {
        /// <summary>
        /// Guards AttachLoadedHandler so the Loaded handler is subscribed at most once per
        /// instance.
        /// </summary>
        private bool loadedHandlerAttached;

        private DataGrid dataGrid;

        /// <summary>
        /// Initializes the watch list and hooks into the Loaded event so that updating only starts after the widget is loaded.
        /// </summary>
        public TagWatchList()
        {
            // The grid must exist before any handler that touches it can run.
            this.InitializeComponent();
            // Subscribed in the constructor so visibility changes start and stop the timer from
            // the first load on.
            this.PropertyChanged += this.TagWatchList_PropertyChanged;
            this.AttachLoadedHandler();
        }

        /// <summary>
        /// Builds the layout of the watch list.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid = new DataGrid();
            this.dataGrid.BeginningEdit += this.dataGrid_BeginningEdit;
            this.dataGrid.CellEditEnding += this.dataGrid_CellEditEnding;
            this.dataGrid.DragEnter += this.dataGrid_DragEnter;
            this.dataGrid.DragOver += this.dataGrid_DragOver;
            this.dataGrid.Drop += this.dataGrid_Drop;
            this.Content = this.dataGrid;
        }
    }
}
