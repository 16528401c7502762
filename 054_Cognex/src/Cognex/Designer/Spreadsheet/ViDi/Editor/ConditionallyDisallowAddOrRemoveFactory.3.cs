namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    using System;
    using ViDi2.Training.UI;
    using ViDi2.Training.UI.ViewModels;
    using ViDi2.UI;

    public partial class ConditionallyDisallowAddOrRemoveFactory : IToolPillViewModelFactory, IStreamPillViewModelFactory
    {
        /// <summary>
        /// Tool Chain Tool PillViewModel for ConditionallyDisallowAddOrRemoveFactory
        /// </summary>
        private class ToolPillViewModel : ToolChainToolPillViewModel
        {
            /// <summary>
            /// Hides the base command with 'new', so only callers using this type get the mode
            /// check.
            /// </summary>
            public new IRelayCommand ImportToolCommand => importToolCommand ?? (importToolCommand = MakeViewCommand(base.ImportToolCommand, CanAddTool));

            private IRelayCommand importToolCommand;

            private IRelayCommand cloneToolCommand;

            /// <summary>
            /// Clone tool command for the tool chain tool pill view model
            /// </summary>
            public new IRelayCommand CloneToolCommand => cloneToolCommand ?? (cloneToolCommand = MakeViewCommand(base.CloneToolCommand, CanAddTool));

            /// <summary>
            /// Bool which will conditionally allow Add/Remove of Tools in editor
            /// </summary>
            public bool CanAddOrRemoveTools => CanExecuteAddToolCommand() || CanExecuteRemoveToolCommand();

            /// <summary>
            /// Returns the base result if the mode is ViDi, else returns false.
            /// </summary>
            protected override bool CanExecuteAddToolCommand()
            {
                // A null Workspace gives a null mode, which never equals ViDi, so adding is
                // refused.
                return Parent.Workspace?.GetMode() == EditorMode.ViDi && base.CanExecuteAddToolCommand();
            }

            /// <summary>
            /// Returns true if the mode is ViDi or ViDiCheck, else returns false.
            /// </summary>
            protected override bool CanExecuteRemoveToolCommand()
            {
                var mode = Parent.Workspace?.GetMode();
                // Removal ignores the base result and depends only on the mode; a null Workspace
                // refuses it.
                return mode == EditorMode.ViDi || mode == EditorMode.ViDiCheck;
            }

            private void AddToolCommand()
            {
                ImportToolCommand.Execute(null);
            }

            private bool? CanAddTool()
            {
                // Returns null rather than true so the wrapped command still decides in ViDi mode.
                return Parent.Workspace?.GetMode() == EditorMode.ViDi ? (bool?)null : false;
            }

            private bool? CanRemoveTool()
            {
                var currentMode = Parent.Workspace?.GetMode();
                return (currentMode == EditorMode.ViDi || currentMode == EditorMode.ViDiCheck) ? (bool?)null : false;
            }

            private static IRelayCommand MakeViewCommand(IRelayCommand control, Func<bool?> canCheckAction)
            {
                var newCommand = new RelayCommand(() => control.Execute(null), () =>
                {
                    // A null from the mode check defers to the wrapped command's CanExecute; false
                    // blocks the command whatever the wrapped command allows.
                    return canCheckAction() ?? control.CanExecute(false);
                }, null);

                // Forwards the wrapped command's CanExecuteChanged so bound controls re-query when
                // the underlying state changes.
                control.CanExecuteChanged += (o, e) => newCommand.RaiseCanExecuteChanged(true);
                return newCommand;
            }
        }
    }
}
