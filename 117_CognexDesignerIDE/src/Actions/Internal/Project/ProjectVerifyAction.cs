/*
 * Adds a Verify item, shown in both the menu and the toolbar, that runs project verification in
 * the ProjectVerification tool window. OnExecute asks the document manager for that window by its
 * descriptor's WindowText and calls RunVerification on it. CanExecute limits the item to
 * DevEnvMode.DeviceMode.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    class ProjectVerifyAction : IconAndTextMenuAction
    {
        readonly IDevEnvModeProvider modeProvider;
        readonly IDocumentManager documentManager;

        [ImportingConstructor]
        public ProjectVerifyAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            this.modeProvider = modeProvider;
            this.documentManager = documentManager;

            DisplayName = Resources._Verify;
            Path = "Project";
            Image = AssemblyResourceLoader.GetImage(IconProjectVerification, 16);
            ToolTip = Resources.Verify;
            ActionType = ActionType.MenuAndToolbar;
            Position = 1;
        }

        protected override void OnExecute(object obj)
        {
            // The as cast yields null if the lookup returns nothing or a window of another type.
            // The null-conditional call then skips verification without raising an error.
            var w = documentManager.GetToolWindow(ProjectVerification.ToolWindowDescriptor.WindowText) as ProjectVerification;
            w?.RunVerification();
        }

        protected override bool CanExecute(object obj)
        {
            return modeProvider.Mode == DevEnvMode.DeviceMode;
        }
    }
}
