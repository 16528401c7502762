/*
 * Exported as an IMenuAction part whose label and Path both come from Resources, with Path taken
 * from MenuItemView.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class OverlayTransparencyAction : DisplayAction
    {
        public OverlayTransparencyAction()
        {
            this.DisplayName = Resources.Overlay_Transparency;
            this.Path = Resources.MenuItemView;
        }
    }
}
