namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;

    /// <summary>code-behind for the <see cref="ProgrammedDetailsDialog"/> class.</summary>
    public partial class ProgrammedDetailsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="ProgrammedDetailsDialog"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public ProgrammedDetailsDialog(ProgrammedDetailsViewModel viewModel)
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
            // Detach from the caller-owned view model so it keeps no reference to this closed
            // window.
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // The result chosen in the view model becomes the return value of ShowDialog.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly ProgrammedDetailsViewModel _viewModel;
    }
}
