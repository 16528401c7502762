/*
 * Registers the Tools menu and three actions beneath it: the environment options dialog, the tag
 * search tool window and the watch list tool window. All are exported IMenuAction instances whose
 * dependencies arrive through importing constructors. Options and search are enabled only in
 * DevEnvMode.Program, while the watch list and the Tools entry are always enabled.
 */
using System.Composition;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Actions.Internal.Tools
{
    [Export(typeof(IMenuAction))]
    class ToolsMenuAction : MenuActionBase
    {
        public ToolsMenuAction() : base()
        {
            // The label comes from the _Settings resource, while Path is the _Tools resource.
            DisplayName = Properties.Resources._Settings;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Tools;
            Position = 0.5;
        }

        protected override void OnExecute(object obj)
        {
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }

    [Export(typeof(IMenuAction))]
    class ShowOptionsAction : MenuActionBase
    {
        [ImportingConstructor]
        public ShowOptionsAction(IDevEnvModeProvider modeProvider) : base()
        {
            DisplayName = Properties.Resources._Options;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Tools;
            // Position 99 puts Options far from the watch list (0) and search (0.1) entries, which
            // share the same Tools path.
            Position = 99;
            ToolTip = Properties.Resources.Options;

            _modeProvider = modeProvider;
        }

        protected override void OnExecute(object obj)
        {
            // Opens a new, centred EnvironmentSettingsWindow on each execution, passing a literal
            // title string rather than a resource.
            WindowManager.ShowCenteredDialog(new EnvironmentSettingsWindow("IDE Settings"));
        }

        protected override bool CanExecute(object obj)
        {
            return (this._modeProvider.Mode == DevEnvMode.Program);
        }

        private readonly IDevEnvModeProvider _modeProvider;
    }

    [Export(typeof(IMenuAction))]
    public class ShowSearchAction : MenuActionBase
    {
        [ImportingConstructor]
        public ShowSearchAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base()
        {
            DisplayName = Properties.Resources._Search;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Tools;
            Position = 0.1;
            ToolTip = Properties.Resources.Search;
            // Requests a separator after this entry and turns off FocusOnCurrentDocument, as the
            // watch list action also does.
            PutSeparatorAfterItem = true;
            FocusOnCurrentDocument = false;

            _modeProvider = modeProvider;
            _documentManager = documentManager;
        }

        protected override void OnExecute(object obj)
        {
            // Shows the tool window registered under TagSearcher.ToolName; the command parameter
            // is not used.
            _documentManager.ShowToolWindow(TagSearcher.ToolName);
        }

        protected override bool CanExecute(object obj)
        {
            return (this._modeProvider.Mode == DevEnvMode.Program);
        }

        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IDocumentManager _documentManager;
    }

    [Export(typeof(IMenuAction))]
    public class ShowWatchListAction : MenuActionBase
    {
        [ImportingConstructor]
        public ShowWatchListAction(IDocumentManager documentManager) : base()
        {
            DisplayName = Properties.Resources._WatchList;
            ActionType = ActionType.MenuItem;
            Path = Properties.Resources._Tools;
            Position = 0;
            ToolTip = Properties.Resources.WatchList;
            FocusOnCurrentDocument = false;

            _documentManager = documentManager;
        }

        protected override void OnExecute(object obj)
        {
            _documentManager.ShowToolWindow(TagWatchList.ToolName);
        }

        /// <summary>
        /// There is no mode check here, unlike search and options, so the watch list can be opened
        /// in any mode.
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            return true;
        }

        private readonly IDocumentManager _documentManager;
    }
}
