namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.Views
{
    using System;

    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.InSight.IO.Configuration;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Comm Card Settings single page under Sensor Setup.
    /// </summary>
    public partial class DIOSettingsDialog : DesignerDialogWindow
    {
        /// <summary>Initializes a new instance of the <see cref="DIOSettingsDialog"/> class.</summary>
        /// <param name="commCard">The comm card model.</param>
        /// <param name="connection">The designer connection.</param>
        /// <param name="register">The data registration logic.</param>
        /// <param name="isSpreadsheetView">Determines if the View Model will be capable of refreshing the View.</param>
        public DIOSettingsDialog(IInSightIOConfigurationProvider commCard, IRemoteConnection connection, IRegister register, bool isSpreadsheetView)
        {
            // Unlike the detail dialogs, this window builds and owns its view model, so
            // InitializeComponent can run first.
            this.InitializeComponent();
            // When isSpreadsheetView is true the view model is capable of refreshing the view.
            this._viewModel = new DIOSettingsViewModel(commCard, connection, register, isSpreadsheetView);
            this._viewModel.RequestClose += this.OnRequestClose;
            this.DataContext = this._viewModel;
        }

        /// <summary>Occurs before the window closes.</summary>
        /// <param name="e">The event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            // The window owns the view model, but the handler is still removed so the view model
            // holds no reference back to a closed window.
            base.OnClosed(e);
            this._viewModel.RequestClose -= this.OnRequestClose;
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            // DialogResult reports OK or Cancel to whoever called ShowDialog.
            this.DialogResult = e.DialogResult;
            this.Close();
        }

        /// <summary>the view model.</summary>
        private readonly DIOSettingsViewModel _viewModel;
    }
}
