namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;

    /// <summary>code-behind for the <see cref="InputEventDetailsDialog"/> class.</summary>
    public partial class InputEventDetailsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="InputEventDetailsDialog"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public InputEventDetailsDialog(InputEventDetailsViewModel viewModel)
        {
            // Stored before InitializeComponent so the field is set before any handler wired by
            // the XAML can run.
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
            // Unsubscribe because the view model is supplied by the caller and may outlive this
            // window.
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // The result comes from the view model, so OK and Cancel are decided there rather than
            // in the window.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly InputEventDetailsViewModel _viewModel;
    }
}
