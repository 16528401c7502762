/*
 * Exported as an IMenuAction part labelled from Resources.ZoomToFi_t; Path is assigned after the
 * DisplayAction constructor runs.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ZoomToFitAction : DisplayAction
    {
        public ZoomToFitAction()
        {
            this.DisplayName = Resources.ZoomToFi_t;
            this.Path = "";
        }
    }
}
