/*
 * Exported as an IMenuAction part labelled from Resources.ZoomTo_Max; Path is assigned after the
 * DisplayAction constructor runs.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ZoomToMaxAction : DisplayAction
    {
        public ZoomToMaxAction()
        {
            this.DisplayName = Resources.ZoomTo_Max;
            this.Path = "";
        }
    }
}
