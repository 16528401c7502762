/*
 * Exported as an IMenuAction part that sets only its label, Resources._Split, leaving Path as
 * inherited.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.View.SplitterType
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class SplitterTypeAction : DisplayAction
    {
        public SplitterTypeAction()
        {
            this.DisplayName = Resources._Split;
        }
    }
}
