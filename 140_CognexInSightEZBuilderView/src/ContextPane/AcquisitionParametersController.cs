/*
 * Disables acquisition edit controls that cannot be changed during live acquisition.
 * UpdateAcqEnabled reads the system and controls from the view and sets each control's
 * ForceDisabled flag.
 */
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    internal class AcquisitionParametersController
    {
        private readonly IAcquisitionParametersView mView;

        public AcquisitionParametersController(IAcquisitionParametersView view)
        {
            mView = view;
        }

        public void UpdateAcqEnabled()
        {
            EasyBuilderSystem easyBuilderSystem = mView.EZSystem;
            // With no system or no connected InSight, the flags are left as they were.
            if (easyBuilderSystem != null && easyBuilderSystem.InSight != null)
            {
                AcquisitionSnippet acquisitionSnippet = easyBuilderSystem.Acquisition;
                var inSightIsInLiveAcq = easyBuilderSystem.InSight.LiveAcquisition;
                var ctrls = mView.GetEditControls();
                
                foreach (var edit in ctrls)
                {
                    var loc = edit.CellLocation;

                    // Outside live mode every control is editable. In live mode, only cells the
                    // snippet allows stay editable, and a null snippet disables all of them.
                    var canEdit = !inSightIsInLiveAcq ||  // Not in live mode.
                                  (acquisitionSnippet != null && acquisitionSnippet.CanEditInLiveMode(loc));
                    edit.ForceDisabled = !canEdit;
                }
            }
        }
    }
}
