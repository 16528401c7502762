using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Lets the user pick the model a sales-model sensor runs as; OK applies the choice through
    /// the view model. Only a user who may change the sensor's configuration can change it.
    /// </summary>
    internal class SalesModelSettingsDialog : Dialog, IFenvavelPermissionBased
    {
        private readonly ComboBox cboModel = new ComboBox();
        private readonly OkayCancelPanel pnlOkCancel = new OkayCancelPanel();
        private bool mHasPermissions;

        public SalesModelSettingsDialog(SalesModelSettingsViewModel viewModel)
        {
            ViewModel = viewModel;
            cboModel.DropDownStyle = ComboBoxStyle.DropDownList;
            cboModel.Dock = DockStyle.Top;
            cboModel.Items.AddRange(viewModel.Models.Select(SalesModelSettingsViewModel.GetText).ToArray());
            cboModel.SelectedIndex = Array.IndexOf(viewModel.Models, viewModel.SelectedModel);
            cboModel.SelectedIndexChanged += (s, e) =>
                ViewModel.SelectedModel = cboModel.SelectedIndex >= 0 ? ViewModel.Models[cboModel.SelectedIndex] : null;
            pnlOkCancel.Dock = DockStyle.Bottom;
            pnlOkCancel.OkVisible = true;
            pnlOkCancel.CancelVisible = true;
            pnlOkCancel.CancelEnabled = true;
            Controls.Add(cboModel);
            Controls.Add(pnlOkCancel);
            MaximizeBox = false;
            MinimizeBox = false;
            UpdateEnabled();
        }

        public SalesModelSettingsViewModel ViewModel { get; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && mHasPermissions)
            {
                ViewModel.Apply();
            }
            base.OnFormClosing(e);
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            bool editable = ViewModel.IsEditable && mHasPermissions;
            cboModel.Enabled = editable;
            pnlOkCancel.OkEnabled = editable;
        }
    }
}
