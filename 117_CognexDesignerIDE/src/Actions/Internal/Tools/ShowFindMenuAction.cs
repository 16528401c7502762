/*
 * Adds Tools > Find, which calls ShowFind on the current document when that document implements
 * ISearchableDocument. CanExecute first rejects documents without the interface, then requires
 * DevEnvMode.DeviceMode. OnExecute repeats the interface check, so a call that bypasses CanExecute
 * still does nothing on an unsuitable document.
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
    public class ShowFindMenuAction : MenuActionBase
    {
        readonly IDocumentManager documentManager;
        readonly IDevEnvModeProvider modeProvider;

        [ImportingConstructor]
        public ShowFindMenuAction(IDocumentManager documentManager, IDevEnvModeProvider modeProvider)
        {
            this.documentManager = documentManager;
            this.modeProvider = modeProvider;

            DisplayName = Resources._Find;
            Path = "Tools";
            ActionType = ActionType.MenuItem;
            ToolTip = Resources.Find;
            // Position 0.1 is also used by ShowSearchAction in the Tools path.
            Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
            // A null CurrentDocument fails the is test and returns early.
            if (!(documentManager.CurrentDocument is ISearchableDocument searchableDocument))
                return;

            searchableDocument.ShowFind();
        }

        protected override bool CanExecute(object obj)
        {
            if (!(documentManager.CurrentDocument is ISearchableDocument))
                return false;

            return (modeProvider.Mode == DevEnvMode.DeviceMode);
        }
    }

}
