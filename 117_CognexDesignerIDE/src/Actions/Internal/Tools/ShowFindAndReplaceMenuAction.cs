/*
 * Adds Tools > Find and Replace, which opens the find-and-replace UI of the current document. Both
 * methods test whether the current document implements ISearchReplacableDocument. CanExecute also
 * requires DevEnvMode.DeviceMode, while OnExecute checks only the interface.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.FindAndReplace;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    public class ShowFindAndReplaceMenuAction : MenuActionBase
    {
        readonly IDocumentManager documentManager;
        readonly IDevEnvModeProvider modeProvider;

        [ImportingConstructor]
        public ShowFindAndReplaceMenuAction(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
        {
            this.documentManager = documentManager;
            this.modeProvider = modeProvider;

            DisplayName = Resources._FindAndReplace;
            Path = "Tools";
            ActionType = ActionType.MenuItem;
            ToolTip = Resources.FindAndReplace;
            Position = 0;
        }

        protected override void OnExecute(object obj)
        {
            // A null CurrentDocument fails the pattern match, so when no document is open nothing
            // happens.
            if (documentManager.CurrentDocument is ISearchReplacableDocument replacableDocument)
                replacableDocument.ShowFindAndReplace();
        }

        protected override bool CanExecute(object obj)
        {
            // Both conditions must hold. For example, a replaceable document open in any mode
            // other than DeviceMode leaves the item disabled.
            return (documentManager.CurrentDocument is ISearchReplacableDocument 
                && modeProvider.Mode == DevEnvMode.DeviceMode);
        }
    }
}
