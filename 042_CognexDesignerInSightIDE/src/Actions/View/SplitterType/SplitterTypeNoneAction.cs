/*
 * Exported as an IMenuAction part that sets only its label, Resources._None, so Path stays as
 * DisplayAction provides.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.View.SplitterType
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class SplitterTypeNoneAction : DisplayAction
    {
        public SplitterTypeNoneAction()
        {
            this.DisplayName = Resources._None;
        }
    }
}
