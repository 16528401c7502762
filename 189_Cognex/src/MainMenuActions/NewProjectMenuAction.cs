/*
 * Defines the File menu entry that starts a new project: the constructor fills in the menu
 * metadata from resources and keeps two imported services, CanExecute allows it only while the
 * development environment is in project mode, and OnExecute hands the work to the project dialog
 * service.
 */
namespace MainMenuActions
{
    using System;
    using System.Composition;
    using System.Windows.Input;

    // using Cognex.Designer.Application.UI.Menu; (a namespace Cognex.Designer.Application would hide System.Windows.Application: MenuPath stands in Cognex.Designer.IDE.MainMenu)
    // using Cognex.Designer.Collections; (no part declares it; the file uses nothing from it)
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
    using Cognex.Designer.Properties;

    [Shared, Export(typeof(IMenuAction))]
    internal class NewProjectMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _devEnvMode;
        private readonly IProjectDialogService _projectDialogService;

        [ImportingConstructorAttribute]
        public NewProjectMenuAction(IDevEnvModeProvider devEnvMode, IProjectDialogService projectDialogService)
        {
            // Text comes from the Resources lookup under the current Resources.Culture, so the
            // label and the tooltip read the same NewProject entry.
            DisplayName = Resources.NewProject;
            Path = MenuPath.File;
            ToolTip = Resources.NewProject;
            ActionType = ActionType.AlwaysEnabled;
            KeyGesture = new KeyGesture(Key.N, ModifierKeys.Control);
            // The relative pack URI is resolved against the resources of the Cognex.Designer
            // assembly.
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer;component/Resources/Images/newProject.ico", UriKind.Relative));
            Position = 0.2;

            _devEnvMode = devEnvMode;
            _projectDialogService = projectDialogService;
        }

        protected override Boolean CanExecute(Object dataContext)
        {
            // Any mode other than DevEnvMode.Project yields false.
            var projectSelection = _devEnvMode.Mode.Equals(DevEnvMode.Project);
            return projectSelection;
        }

        protected override void OnExecute(Object dataContext)
        {
            _projectDialogService.New();
        }
    }
}
