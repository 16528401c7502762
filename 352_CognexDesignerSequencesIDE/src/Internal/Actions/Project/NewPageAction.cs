/*
 * Adds an entry to the menu at the path given by StringResourceHelper.MainMenuFile, at position
 * 0.2 with a separator after it, that calls Edit.NewTask() when run. The action is exported
 * through MEF as an IMenuAction and can execute only while the development environment is in Admin
 * mode.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Properties;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.Project
{
    [Export(typeof(IMenuAction))]
    internal class NewPageAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public NewPageAction(IDevEnvModeProvider modeProvider) : base()
        {
            ActionType = Cognex.Designer.IDE.MainMenu.ActionType.MenuItem; // 117's ActionType has no Normal: a menu entry
            Path = StringResourceHelper.MainMenuFile;
            Image = AssemblyResourceLoader.GetImage(MenuImagesHelper.ImagesPath, 16);
            DisplayName = Resources.NewTask;
            Position = 0.2;
            PutSeparatorAfterItem = true;
            _modeProvider = modeProvider;
        }

        protected override void OnExecute(object obj)
        {
            Edit.NewTask();
        }

        protected override bool CanExecute(object obj)
        {
            // Mode is read on every call rather than cached in the constructor, so the result
            // follows the provider's current mode.
            return _modeProvider.Mode == DevEnvMode.Admin ;
        }
    }
}
