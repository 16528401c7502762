namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;

    /// <summary>code-behind for the <see cref="LedColorDetailsDialog"/> class.</summary>
    public partial class LedColorDetailsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="LedColorDetailsDialog"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public LedColorDetailsDialog(LedColorDetailsViewModel viewModel)
        {
            // Stored before InitializeComponent so the field is set before XAML initialisation.
            this._viewModel = viewModel;
            this.InitializeComponent();
            this._viewModel.RequestClose += this.OnRequestClose;
            this.DataContext = this._viewModel;
        }

        /// <summary>Occurs before the window closes.</summary>
        /// <param name="e">The event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Detach from the caller-owned view model so it does not keep this window alive after
            // closing.
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // The view model decides OK or Cancel; the window only forwards that result.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly LedColorDetailsViewModel _viewModel;
    }
}
