/*
 * A context-menu action base for workspace import and export that starts hidden and waits for the
 * first cell or results change where a function table is available. At that point it decides once
 * whether to show itself and whether to stay force-disabled. The decision depends on whether the
 * function table holds a named function and whether the workspace provider reports a Training
 * license. After that, later changes only refresh the enabled state through the base handler.
 */
using Cognex.InSight.Controls.Display;
using System;
using System.Windows;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.InSight;
using ViDi2;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public abstract class BaseImportExportWorkspaceAction : BaseViDiContextMenuAction
    {
        private bool isEnabled;

        protected BaseImportExportWorkspaceAction(SolmetorInSightDisplay display, IViDiWorkspaceManagementProvider workspaceProvider) : base(display, workspaceProvider)
        {
            Visibility = Visibility.Collapsed;
        }

        #region Event Handling (BaseViDiContextMenuAction override)

        protected override void HandleCellChanged(object sender, EventArgs e)
        {
            // The decision runs before the base handler fires CanExecuteChanged, so listeners
            // re-query against the updated ShouldForceDisabled.
            UpdateState();
            base.HandleCellChanged(sender, e);
        }
        #endregion

        #region private methods

        private void UpdateState()
        {
            // The flag marks that the decision was already made, not that the action is enabled.
            // Once it is set, nothing here runs again, so a license gained later is not picked up.
            if (isEnabled)
            {
                return;
            }

            var functionTable = Display.InSight?.FunctionTable;
            // With no connected sensor or function table, the decision stays open and is retried
            // on the next event.
            if (functionTable == null)
            {
                return;
            }
            // When the function is missing, the action stays hidden and disabled for good.
            if (functionTable.FindFunction("VDX_CloseAllOf2xWorkspace") == null)
            {
                Visibility = Visibility.Collapsed;
                ShouldForceDisabled = true;
                isEnabled = true;
                return;
            }

            if (!WorkspaceProvider.HasLicense(LicenseType.Training))
            {
                Visibility = Visibility.Visible;
                ShouldForceDisabled = true;
                // Text is appended after any existing tooltip. For example, "Export..." becomes
                // "Export...", two newlines, then the no-license text. The latch keeps this from
                // repeating.
                if (string.IsNullOrEmpty(ToolTip))
                {
                    ToolTip = Resources.DisabledToolTipDueToNoTrainingLicense;
                }
                else
                {
                    ToolTip += Environment.NewLine + Environment.NewLine + Resources.DisabledToolTipDueToNoTrainingLicense;
                }
                isEnabled = true;
                return;
            }

            // ShouldForceDisabled keeps its default of false, so enablement falls to
            // CheckIsEnabled.
            Visibility = Visibility.Visible;
            isEnabled = true;
        }
        #endregion
    }
}
