/*
 * Edits host HMI server settings held in an HmiSettingsViewModel. The constructor wraps the view
 * model in an ObjectBinder, builds the controls, then ties each control's checked, enabled, value
 * or selection state to view model properties. View model PropertyChanged notifications refresh
 * the port-number error shown on the OK/Cancel panel. Closing with OK runs the view model's accept
 * command through the accept-button binding. Permission updates switch the whole layout and that
 * binding on or off together.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq.Expressions;

using Cognex.Controls.DataBinding;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The GuiConnectionsDialog class is the Host HMI Server configuration dialog
    /// </summary>
    public partial class GuiConnectionsDialog : Controls.UI.Dialog, IFenvavelPermissionBased
    {
        internal GuiConnectionsDialog(HmiSettingsViewModel viewModel)
        {
            mViewModel = viewModel;

            mBinder = ObjectBinder.Create(mViewModel);

            this.InitializeComponent();

            // SetupBindings needs both the binder and the controls created by InitializeComponent,
            // so this call must stay after the two lines above.
            this.SetupBindings();

            // Set the dialog title
            this.Text = string.Format(Resources.InSightDisplay.GuiConnectionsDialogTitle, viewModel.SensorHostName);

            // UpdateErrorMessage runs only from this handler, so the panel keeps the designer's
            // empty error message until the view model raises its first notification.
            mViewModel.PropertyChanged += mViewModel_PropertyChanged;

            this.numericEditInactivityTimeout.AllowEnterKey = true;
            this.numericEditMaxConnections.AllowEnterKey = true;
            this.numericEditPort.AllowEnterKey = true;

        }

        internal HmiSettingsViewModel ViewModel
        {
            get { return mViewModel; }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                // Detaches the controls from the view model; this runs only on explicit disposal,
                // not from a finalizer.
                mBinder.ClearBindings();
            }
            base.Dispose(disposing);
        }

        #region Setup data bindings

        void SetupBindings()
        {
            this.mBinder.For(this.checkBoxServerEnabled).BindChecked(t => t.ServerEnabled).BindEnabled(t => t.ServerEnabledEnabled);
            // OnPropertyChanged writes each value change to the view model as it happens, not when
            // the control validates or loses focus.
            this.mBinder.For(this.numericEditPort).BindEnabled(t => t.PortEnabled).BindValueRange(t => t.Port).Configure(DataSourceUpdateMode.OnPropertyChanged);
            this.mBinder.For(this.numericEditMaxConnections).BindEnabled(t => t.MaxConnectionsEnabled).BindValueRange(t => t.MaxConnections).Configure(DataSourceUpdateMode.OnPropertyChanged);
            this.mBinder.For(this.numericEditInactivityTimeout).BindEnabled(t => t.InactivityTimeoutEnabled).BindValueRange(t => t.InactivityTimeout).Configure(DataSourceUpdateMode.OnPropertyChanged);

            this.mBinder.For(cboImageResolution)
                .BindEnabled(t => t.ImageResolutionEnabled)
                .BindValueDisplayItems(t => t.ImageResolutionItems)
                .BindSelectedValue(t => t.ImageResolution);

            this.mBinder.For(this.checkBoxAllowLocalStorage).BindChecked(t => t.AllowLocalStorage).BindEnabled(t => t.AllowAdjustImageEnabled);
            this.mBinder.For(this.checkAllowSwitchView).BindChecked(t => t.AllowSwitchView).BindEnabled(t => t.AllowSwitchViewEnabled);
            this.mBinder.For(this.checkSoftOnline).BindChecked(t => t.AllowSoftOnline).BindEnabled(t => t.AllowSoftOnlineEnabled);
            this.mBinder.For(this.checkTrigger).BindChecked(t => t.AllowTrigger).BindEnabled(t => t.AllowTriggerEnabled);
            this.mBinder.For(this.checkAllowAdjustImage).BindChecked(t => t.AllowAdjustImage).BindEnabled(t => t.AllowAdjustImageEnabled);
            this.mBinder.For(this.checkAllowFocus).BindChecked(t => t.AllowFocus).BindEnabled(t => t.AllowFocusEnabled);

            // Kept in a field because OnFormClosed executes it and UpdatePermissions enables or
            // disables it.
            this.mAcceptButtonBinding = this.mBinder.For(this.AcceptButton).BindCommand(this.mViewModel.AcceptCommand);
        }

        #endregion

        private void UpdateErrorMessage(PropertyChangedEventArgs args)
        {
            string errorMessage = null;

            // A null or empty property name means any property may have changed, so the error is
            // re-read then as well as for PortNumberError; for any other name errorMessage stays
            // null and the shown error is cleared.
            if (string.IsNullOrEmpty(args.PropertyName) ||
                (args.PropertyName == "PortNumberError"))
            {
                errorMessage = errorMessage ?? this.mViewModel.PortNumberError;
            }

            this.okayCancelPanel.OkayErrorProviderMessage = errorMessage;
        }

        private void mViewModel_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            this.UpdateErrorMessage(args);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The accept command runs only after the form has closed with OK; any other dialog
            // result leaves it unexecuted.
            if (this.DialogResult == DialogResult.OK)
            {
                mAcceptButtonBinding.Execute();
            }

            base.OnFormClosed(e);
        }

        #region IFenvavelPermissionBased Interface.

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Only the In-Sight user's modify right on "IS.CFG" decides; without it every control
            // in pnlLayout, the OK/Cancel panel included, is disabled.
            bool hasPermission = inSightUser.HasModifyPermission("IS.CFG");

            this.pnlLayout.Enabled = hasPermission;
            this.mAcceptButtonBinding.Enabled = hasPermission;
        }

        #endregion
    }
}
