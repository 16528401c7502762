/*
 * A menu item that, when clicked, opens the emulator options dialog in its change-model mode for
 * the explorer it was created with. Any exception from building or showing the dialog is shown as
 * an error message box instead of leaving the click handler.
 */
using System;

using Cognex.Explorer.InSight;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.Resources;

namespace Cognex.Explorer
{
    class ChangeEmulatorModelMenuItem : ThemedRadMenuItem, IDynamicSensorMenuItem
    {
        ISolmetorExplorer mExplorer;

        public ChangeEmulatorModelMenuItem(ISolmetorExplorer explorer) : base(Resources.Explorer.ChangeEmulatorModelMenuItemText)
        {
            mExplorer = explorer;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            mExplorer = null;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The explorer is cleared on disposal, so a click after that does nothing.
            if (mExplorer == null)
            {
                return;
            }
            try
            {

                using (EmulatorOptionsDialog editor = new EmulatorOptionsDialog(EmulatorOptionsValidationType.ChangeModel,mExplorer))
                {
                    editor.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(ex.Message, Resources.Explorer.Error);
            }
        }
    }
}
