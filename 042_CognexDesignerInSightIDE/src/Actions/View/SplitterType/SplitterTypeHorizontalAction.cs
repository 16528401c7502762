/*
 * Exported as an IMenuAction part labelled from Resources._Horizontal; the constructor also
 * assigns Path, replacing any base value.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.View.SplitterType
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class SplitterTypeHorizontalAction : DisplayAction
    {
        public SplitterTypeHorizontalAction()
        {
            this.DisplayName = Resources._Horizontal;
            this.Path = "";
        }
    }
}
