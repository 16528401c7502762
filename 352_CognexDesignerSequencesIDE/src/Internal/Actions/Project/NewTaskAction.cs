using System.Composition;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.Project
{
    /// <summary>
    /// New task command
    /// </summary>
    [Export(typeof(IMenuAction))]
    public class NewTaskAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;
        /// <summary>
        /// Execute <see cref="NewTaskAction"/>
        /// </summary>
        /// <param name="obj">Argument</param>
        protected override void OnExecute(object obj)
        {
            Edit.NewTask();
        }

        /// <summary>
        /// Indicates whether the <see cref="NewTaskAction"/> can be executed or not
        /// </summary>
        /// <param name="obj"> Argument </param>
        /// <returns> <c>True</c> if the development environment is offline; otherwise, <c>false</c> </returns>
        protected override bool CanExecute(object obj)
        {
            // The command is available only while the environment is offline; in any other mode it
            // stays disabled.
            return _modeProvider.Mode == DevEnvMode.Program;
        }

        [ImportingConstructor]
        public NewTaskAction(IDevEnvModeProvider modeProvider)
        {
            _modeProvider = modeProvider;
            // Identifies this action as the new-task entry for the main menu.
            ActionType = ActionType.MenuItem; // 117's ActionType has no NewTask: a menu entry
        }
    }
}
