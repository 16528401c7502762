/*
 * Defines the File menu entry that saves the current project under a new name, enabled only in
 * project mode and delegating to the project dialog service's SaveAs. Unlike the other menu
 * actions here it is exported without Shared, so under System.Composition each import receives its
 * own instance.
 */
namespace SaveAsMenu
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

    [Export(typeof(IMenuAction))]
    internal class SaveAsMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _devEnvMode;
        private readonly IProjectDialogService _projectDialogService;

        [ImportingConstructor]
        public SaveAsMenuAction(IDevEnvModeProvider devEnvMode, IProjectDialogService projectDialogService)
        {
            // Menu text reads the Save_As key while the tooltip reads SaveAs, two separate
            // resource entries.
            DisplayName = Resources.Save_As;
            Path = MenuPath.File;
            ToolTip = Resources.SaveAs;
            // Ctrl+Shift+S; the combined modifier flags form one gesture.
            KeyGesture = new KeyGesture(Key.S, ModifierKeys.Control | ModifierKeys.Shift);
            ActionType = ActionType.AlwaysEnabled;
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer;component/Resources/Images/saveprojectas.ico", UriKind.Relative));
            // Position 1.2 is greater than the 0.2 used by the new and open actions.
            Position = 1.2;

            _devEnvMode = devEnvMode;
            _projectDialogService = projectDialogService;
        }

        protected override Boolean CanExecute(Object dataContext)
        {
            var projectSelection = _devEnvMode.Mode.Equals(DevEnvMode.Project);
            return projectSelection;
        }

        protected override void OnExecute(Object dataContext)
        {
            _projectDialogService.SaveAs();
        }
    }
}
