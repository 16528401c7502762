/*
 * Declares the Edit|Size entry, which the sizing actions nest under by Path. It sets no tooltip or
 * image, and its OnExecute is empty. HMIAction makes it visible only while the current document is
 * a WebUIDocumentEditor.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
    internal class SizePlaceHolder : HMIAction
    {
        [ImportingConstructor]
        public SizePlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Prop.Resources.Si_ze;
            Path = "Edit|Size";
            // 3.2 precedes Spacing at 3.3 and Layering at 3.4.
            Position = 3.2;
            ActionType = ActionType.MenuItem;
        }

        protected override void OnExecute(object obj)
        {
            // This is required purely for placement of the menu item
        }
    }
}
