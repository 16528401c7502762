/*
 * Defines three fixed, shared menu lists of editor commands, for tools, the image database and the
 * image viewer, and exposes them through static read-only properties. Each entry stores a label
 * from resource strings and a lambda that receives an editor object and walks its view models to
 * reach a command, so the lists hold no editor reference and one static list serves every editor
 * instance. Null entries mark the separator positions between command groups, so any code that
 * walks these lists must skip or render nulls rather than invoke them.
 */
using System.Collections.Generic;

using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;

using ViDi2.Training.UI.ViewModels;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class ViDiEditorCommands
    {
        /// <summary>
        /// Returns the shared static list itself, not a copy, so anything a caller adds or removes
        /// changes the menu for every editor that reads this property.
        /// </summary>
        public static List<IViDiCommand> ToolMenuItems
        {
            get { return m_ToolMenuCommands; }
        }

        public static List<IViDiCommand> DatabaseMenuItems
        {
            get { return m_DatabaseMenuCommands; }
        }

        public static List<IViDiCommand> ViewMenuItems
        {
            get { return m_ViewMenuCommands; }
        }

        /// <summary>
        /// All entries after the first reach through SelectedToolPillViewModel, so they act on
        /// whichever tool is selected when the lambda runs. With no tool chain or no selection, the
        /// null-conditional chain yields null instead of throwing. The first entry is taken from
        /// the tool chain itself and does not depend on a selection.
        /// </summary>
        private static readonly List<IViDiCommand> m_ToolMenuCommands = new List<IViDiCommand>
        {
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.EditDeploymentTargetCommand,
                                     ViDi2.Training.UI.Properties.Resources.WorkspaceCommands_EditDeploymentTarget),
            ViDiEditorCommands.Separator,
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.TrainToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Train),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.ProcessToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Process),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.AbortToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Abort),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.ResetToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Reset),
            ViDiEditorCommands.Separator,
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.RenameToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Rename),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.CloneToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Clone),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.ImportToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Import),
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.ExportToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.Generic_Export),
            ViDiEditorCommands.Separator,
            new ViDiViewModelCommand(e => e.ToolChainViewModel?.SelectedToolPillViewModel?.EditModelsToolCommand,
                                     ViDi2.Training.UI.Properties.Resources.EditModels),
        };

        /// <summary>
        /// Most entries pick a command from DatabaseExplorerViewModel. The rename and remove labels
        /// come from this project's own resources rather than the ViDi training library. The last
        /// two entries are built differently: ViDiRoutedCommand pairs a routed command from
        /// InSightViDiCommands with a lambda that selects the editor's databaseExplorer.
        /// </summary>
        private static readonly List<IViDiCommand> m_DatabaseMenuCommands = new List<IViDiCommand>
        {
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.LabelViews,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_LabelViews),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.SetViewTrainFlags,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_SetTrainingFlags),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.ClearViews,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_ClearViews),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.AcceptViews,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_AcceptViews),
            ViDiEditorCommands.Separator,
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.AddImages,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_AddImages),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.AddImagesRecursive,
                                     ViDi2.Training.UI.Properties.Resources.DatabaseCommands_AddImagesFromFolder),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.RenameSamples,
                                     Properties.Resources.RenameImages),
            new ViDiViewModelCommand(e => e.DatabaseExplorerViewModel?.RemoveSamples,
                                     Properties.Resources.RemoveImages),

            ViDiEditorCommands.Separator,

            new ViDiRoutedCommand(InSightViDiCommands.FixtureAll, e => e.databaseExplorer),
            new ViDiRoutedCommand(InSightViDiCommands.FixtureMissing, e => e.databaseExplorer),
        };

        /// <summary>
        /// Each lambda casts the editor's ViewerViewModel with as, so when the current viewer is
        /// not a ToolViewerViewModel the result is null rather than an exception. EditRegions
        /// instead casts to RedToolViewerViewModel, so it resolves only for that viewer type.
        /// Entries with a trailing string such as "F5" or "Ctrl+Alt+X" carry key-combination text,
        /// and the others pass none.
        /// </summary>
        private static readonly List<IViDiCommand> m_ViewMenuCommands = new List<IViDiCommand>
        {
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.AcceptView,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_AcceptView),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ClearMarking,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ClearMarking),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ClearMarkingAndLabels,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ClearMarkingAndLabels, "F9"),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.Process,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_Process, "F5"),

            ViDiEditorCommands.Separator,

            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.EditROI,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_EditROI, "Ctrl+Alt+X"),
            new ViDiViewModelCommand(e => (e.ViewerViewModel as RedToolViewerViewModel)?.EditRegions,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_EditRegions, "Ctrl+Alt+G"),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.EditMask,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_EditMask, "Ctrl+Alt+M"),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ApplyMaskToTool,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ApplyMaskToTool),

            ViDiEditorCommands.Separator,

            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ToggleOverlay,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ToggleOverlay, "Ctrl+Alt+N"),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ToggleLabels,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ShowLabels, "L"),
            new ViDiViewModelCommand(e => (e?.ViewerViewModel as ToolViewerViewModel)?.ToggleMarkings,
                                     ViDi2.Training.UI.Properties.Resources.ViewCommand_ShowMarkings, "G"),
        };

        /// <summary>
        /// Static initializers run in textual order, so the three lists above read this field
        /// before its own initializer runs and store its default, null, at every separator
        /// position. Assigning a non-null object here would still leave those entries null unless
        /// this declaration moved above the lists. Because this is a public mutable field, a later
        /// assignment also leaves lists that are already built unchanged.
        /// </summary>
        public static IViDiCommand Separator = null;
    }
}
