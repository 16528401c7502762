using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Designer.Spreadsheet.ViDi.Editor.Extensions;
using Cognex.Spreadsheet.ViDi.IDE.Adapter.Bridge;

using GalaSoft.MvvmLight.Messaging;


using ViDi2.Local.Analysis;
using ViDi2.Performance;
using ViDi2.Stream;
using ViDi2.Training;
using ViDi2.Training.IDE.Shared.Wpf.Controls.Messages;
using ViDi2.Training.UI;
using ViDi2.Training.UI.Messages;
using ViDi2.Training.UI.ViewModels;
using ViDi2.Training.UI.ViewModels.Blue;
using ViDi2.Training.UI.ViewModels.PillViewModels;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    /// <summary>
    /// Implementation of tool pill view model factory and stream pill view model factory
    /// interfaces which restricts editing the tool chain depending on the editor mode.
    /// </summary>
    public partial class ConditionallyDisallowAddOrRemoveFactory : IToolPillViewModelFactory, IStreamPillViewModelFactory
    {
        /// <summary>
        /// Customized tool chain stream pill view model which doesn't allow addition of tools
        /// when mode is neither ViDi nor ViDiCheck.
        /// </summary>
        private class ToolChainStreamPill : ToolChainStreamPillViewModel
        {
            public ToolChainStreamPill(IToolChainViewModel parent) : base(parent) { }

            protected override bool CanExecuteAddToolCommand()
            {
                // Stays null when the parent workspace is not an IWorkspace, so the switch falls
                // to default and adding is refused.
                EditorMode? mode = null; // Mode is updtaed later
                if (this.Parent.Workspace is IWorkspace workspace)
                {
                    mode = workspace.GetEditorMode();
                }

                // A null mode matches no case, so it is treated like a restricted mode.
                switch (mode)
                {
                    // Only ViDi and ViDiCheck allow adding a tool; every other mode, including
                    // ViDiRead, ViDiDetect and ViDiClassify, returns false.
                    case EditorMode.ViDi:
                        return true;
                    case EditorMode.ViDiCheck:
                        return true;
                    default:
                        return false;
                }
            }

            protected override void ExecuteUpdateFixturesCommand()
            {
                // The base command runs first so the workspace refresh below sees fixtures after
                // the base update.
                base.ExecuteUpdateFixturesCommand();

                // Refresh the fixtures of the workspace
                this.Parent.Workspace.UpdateFixtures();
            }
        }
    }
}
