/*
 * Exported as an IMenuAction part labelled from Resources._Zoom, with PutSeparatorAfterItem set to
 * true.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Zoom
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ZoomAction : DisplayAction
    {
        public ZoomAction()
        {
            this.DisplayName = Resources._Zoom;
            this.PutSeparatorAfterItem = true;
        }
    }
}
