/*
 * Exported as an IMenuAction part that sets only its label, Resources.ZoomToFi_ll, keeping the
 * inherited Path.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ZoomToFillAction : DisplayAction
    {
        public ZoomToFillAction()
        {
            this.DisplayName = Resources.ZoomToFi_ll;
        }
    }
}
