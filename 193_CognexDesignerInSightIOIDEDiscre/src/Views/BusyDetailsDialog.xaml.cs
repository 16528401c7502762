namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;

    /// <summary>code-behind for the <see cref="BusyDetailsDialog"/> class.</summary>
    public partial class BusyDetailsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="BusyDetailsDialog"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public BusyDetailsDialog(BusyDetailsViewModel viewModel)
        {
            // The view model is stored before the component loads so nothing in the XAML
            // initialisation can run against a null field.
            this._viewModel = viewModel;
            this.InitializeComponent();
            // The view model asks the window to close through this event; the handler holds a
            // reference to the window until it is removed.
            this._viewModel.RequestClose += this.OnRequestClose;
            this.DataContext = this._viewModel;
        }

        /// <summary>Occurs before the window closes.</summary>
        /// <param name="e">The event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Unsubscribe so the caller-owned view model no longer keeps this closed window alive.
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog already closes it, so Close
            // must tolerate a window that is closing.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly BusyDetailsViewModel _viewModel;
    }
}
