/*
 * Defines the File menu entry that opens an existing project, following the same pattern as the
 * new-project action: resource-based label and tooltip, a Ctrl+O shortcut and icon, availability
 * only in project mode, and the actual opening left to the project dialog service.
 */
namespace OpenProjectMenu
{
    using System;
    using System.Composition;
    using System.Windows.Input;

    // using Cognex.Designer.Application.UI.Menu; (a namespace Cognex.Designer.Application would hide System.Windows.Application: MenuPath stands in Cognex.Designer.IDE.MainMenu)
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
    using Cognex.Designer.Properties;

    [Shared, Export(typeof(IMenuAction))]
    internal class OpenProjectMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _devEnvMode;
        private readonly IProjectDialogService _projectDialogService;

        [ImportingConstructor]
        public OpenProjectMenuAction(IDevEnvModeProvider devEnvMode, IProjectDialogService projectDialogService)
        {
            // Label and tooltip use different resource keys: _Open for the menu text and
            // OpenProject for the tooltip.
            DisplayName = Resources._Open;
            Path = MenuPath.File;
            ToolTip = Resources.OpenProject;
            ActionType = ActionType.AlwaysEnabled;
            KeyGesture = new KeyGesture(Key.O, ModifierKeys.Control);
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer;component/Resources/Images/fileopen.ico", UriKind.Relative));
            // Position 0.2 equals the new-project action's value.
            Position = 0.2;

            _devEnvMode = devEnvMode;
            _projectDialogService = projectDialogService;
        }

        protected override Boolean CanExecute(Object dataContext)
        {
            // True only when the current mode is DevEnvMode.Project.
            var projectSelection = _devEnvMode.Mode.Equals(DevEnvMode.Project);
            return projectSelection;
        }

        protected override void OnExecute(Object dataContext)
        {
            _projectDialogService.Open();
        }
    }
}
