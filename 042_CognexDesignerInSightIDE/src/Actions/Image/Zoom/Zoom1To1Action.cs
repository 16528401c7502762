/*
 * Exported as an IMenuAction part that only sets its label, Resources.Zoom_1to1, leaving Path as
 * DisplayAction provides it.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class Zoom1To1Action : DisplayAction
    {
        public Zoom1To1Action()
        {
            this.DisplayName = Resources.Zoom_1to1;
        }
    }
}
