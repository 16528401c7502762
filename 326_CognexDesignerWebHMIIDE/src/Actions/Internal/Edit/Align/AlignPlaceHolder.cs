/*
 * Adds the Align entry itself to the 9_Canvas menu path. It has a label and tooltip but no icon,
 * and its ExecuteAction is empty.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Align
{
    [Export(typeof(IMenuAction))]
    class AlignPlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public AlignPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            base.DisplayName = Resources._Align;
            // Its path plus its name matches the 9_Canvas/Align path used by the Left, Right, Top
            // and Middle actions.
            this.Path = "9_Canvas";
            this.Position = 3.1;
            this.ToolTip = Resources.Align;
            // This action sets ActionType to MenuItem; the four align actions do not set it.
            this.ActionType = ActionType.MenuItem;
        }
        protected override void ExecuteAction()
        {
        }
    }
}
