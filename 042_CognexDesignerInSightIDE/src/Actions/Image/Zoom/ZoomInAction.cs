/*
 * Exported as an IMenuAction part; the constructor sets the Resources.Zoom_In label and assigns
 * Path after the base constructor.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ZoomInAction : DisplayAction
    {
        public ZoomInAction()
        {
            this.DisplayName = Resources.Zoom_In;
            this.Path = "";
        }
    }
}
