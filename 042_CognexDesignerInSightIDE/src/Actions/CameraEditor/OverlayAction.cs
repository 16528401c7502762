/*
 * Menu action exported through System.Composition as an IMenuAction; it builds on DisplayAction
 * and only sets fixed labels, a position and two flag overrides.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [Export(typeof(IMenuAction))]
    internal class OverlayAction : DisplayAction
    {
        public OverlayAction()
            : base(Properties.Resources.O_verlay)
        {
            DisplayName = Resources.SETTING_OVERLAY;
            Position = 2;
        }

        /// <summary>
        /// Returns true unconditionally, so single-inspection support never changes with state.
        /// </summary>
        protected override bool IsSingleInspectionSupported => true;
        protected override bool Exclusive => false;
    }
}
