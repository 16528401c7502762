/*
 * Exports a Size entry of ActionType.MenuItem at Layout/Size, the Path the equal-heights and
 * equal-sizes actions use. It has no icon or tooltip, and its OnExecute does nothing.
 */
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class SizePlaceHolder : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public SizePlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Si_ze;
            base.Path = "Layout/Size";
            base.ActionType = ActionType.MenuItem;
            // 3.2 is below the Spacing placeholder's 3.3 and the Layering placeholder's 3.5.
            base.Position = 3.2;
        }
        protected override void OnExecute(object obj)
        {
        }
    }
}
