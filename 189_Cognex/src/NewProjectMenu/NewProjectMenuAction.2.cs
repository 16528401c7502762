/*
 * Supplies the main-menu command that starts a new project; MEF exports it as an IMenuAction, and
 * [Shared] makes the container hand out a single instance. The constructor takes the mode provider
 * and the project dialog service and sets the entry's label, icon, Ctrl+N shortcut, tooltip and
 * File menu path. CanExecute then gates the command on the current mode, and OnExecute runs it.
 */
namespace NewProjectMenu
{
    using System;
    using System.Composition;
    using System.Windows;
    using System.Windows.Input;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.Properties;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
    using Cognex.ServiceLocator;

    /// <summary>
    /// Main menu action for the command to create a new project
    /// </summary>
    [Export(typeof(IMenuAction))]
    [Shared]
    class NewProjectMenuAction : MenuActionBase
    {
        /// <summary>
        /// The <see cref="IDevEnvModeProvider"/> instance (the current developer environment mode).
        /// </summary>
        readonly IDevEnvModeProvider devEnvMode;

        /// <summary>
        /// Interface to the service dialog for project selection
        /// </summary>
        readonly IProjectDialogService projectDialogService;

        [ImportingConstructor]
        public NewProjectMenuAction(IDevEnvModeProvider modeProvider, IProjectDialogService projectDialogService)
        {
            // The provider itself is kept rather than a copy of its Mode, so CanExecute reads the
            // mode current at each query.
            this.devEnvMode = modeProvider;
            this.DisplayName = Resources._New;
            ActionType = ActionType.TOOLS_OR_GO;
            this.projectDialogService = projectDialogService;

            this.Position = 0.1;
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer;component/Resources/Main_NewProject.png", UriKind.Relative));
            this.KeyGesture = new KeyGesture(Key.N, ModifierKeys.Control);
            ToolTip = Resources.NewProject;
            this.Path = Resources.Path_File;
        }

        protected override bool CanExecute(object o)
        {
            // Enabled only while the environment is in Design mode; any other mode disables the
            // command.
            return this.devEnvMode.Mode == DevEnvMode.Design;
        }

        protected override void OnExecute(object o)
        {
            // The parameter o is ignored; the work is handed to the dialog service's New method.
            this.projectDialogService.New();
        }
    }
}
