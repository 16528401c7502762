/*
 * Supplies tool-chain pill view models whose add, remove, import and clone commands depend on the
 * editor mode stored in the workspace's editor settings. Tool pills wrap the base import and clone
 * commands in relay commands whose CanExecute asks a mode check first: a null answer hands the
 * decision to the wrapped command, and false blocks it. Each pill's external fixture reference is
 * read from the same settings, with one string-table entry swapped for a resource text. Stream
 * pills are created without any mode restriction.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ViDi2;
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
using ITool = ViDi2.Training.ITool;
using IWorkspace = ViDi2.Training.IWorkspace;
namespace Cognex.Designer.Spreadsheet.ViDi.Editor;

public partial class ConditionallyDisallowAddOrRemoveFactory : IToolPillViewModelFactory, IStreamPillViewModelFactory
{
    /// <summary>
    /// Tool pills get the mode-aware subclass below, so the tool chain picks up its add, remove,
    /// import and clone restrictions.
    /// </summary>
    IToolChainToolPillViewModel IToolPillViewModelFactory.Create(IToolChainViewModel parent, ITool tool)
    {
        return new ToolPillViewModel(parent, tool);
    }

    /// <summary>
    /// Stream pills use the stock view model.
    /// </summary>
    IToolChainStreamPillViewModel IStreamPillViewModelFactory.Create(IToolChainViewModel parent)
    {
        return new ToolChainStreamPill(parent);
    }

    // Nested Types
    private class ToolPillViewModel : ToolChainToolPillViewModel, IToolChainToolPillViewModel,
        IToolPillViewModelBase, INotifyPropertyChanged
    {
        // Fields
        private readonly ViDi2.UI.IRelayCommand importToolCommand, cloneToolCommand;

        // Constructors
        public ToolPillViewModel(IToolChainViewModel e, ITool i) : base(e, i)
        {
            // The text stays null when the parent's workspace is not a training IWorkspace, and
            // the pill then gets a null external fixture reference.
            string text = null;
            if (e.Workspace is IWorkspace workspace)
            {
                text = WorkspaceExtensions.EditorSettings.GetFixtureReference(workspace);
            }

            // Only an exact match with the string-table entry is replaced; any other reference is
            // shown as read from the settings.
            if (text == ResourceCatalog.StringTable.GetString(1452))
            {
                text = Properties.Resources.ExternalSizeFixtureReference;
            }

            ((ToolChainPillViewModelBase)this).ExternalFixtureReference = text;
            ((ToolChainPillViewModelBase)this).ExternalFixtureToolTip =
                Properties.Resources.ExternalSizeFixtureToolTip;
            // The wrapping runs after base construction, so the base commands already exist; the
            // new properties below hide the base ones, so bindings through this type see the
            // wrappers.
            importToolCommand =
                CreateRelayCommand(((ToolChainToolPillViewModel)this).ImportToolCommand, CanImportTool);
            cloneToolCommand =
                CreateRelayCommand(((ToolChainToolPillViewModel)this).CloneToolCommand, CanCloneTool);
        }

        // Properties
        public new ViDi2.UI.IRelayCommand ImportToolCommand => importToolCommand;
        public new ViDi2.UI.IRelayCommand CloneToolCommand => cloneToolCommand;
        /// <summary>
        /// True when the mode checks below allow either adding or removing.
        /// </summary>
        public bool CanAddOrRemoveTools => CanExecuteAddToolCommand() || CanExecuteRemoveToolCommand();

        // Methods
        protected override bool CanExecuteAddToolCommand()
        {
            // The mode stays null when the workspace is not an IWorkspace, and null equals no
            // mode, so adding is then refused.
            EditorMode? val = null;
            if (((ToolChainPillViewModelBase)this).Parent.Workspace is IWorkspace workspace)
            {
                val = WorkspaceExtensions.EditorSettings.GetEditorMode(workspace);
            }

            if (val == EditorMode.ViDi)
            {
                // In ViDi mode the base rule still decides; every other mode blocks adding.
                return base.CanExecuteAddToolCommand();
            }

            return false;
        }

        /// <summary>
        /// Removing skips the base rule: it is allowed in ViDi and ViDiCheck and refused in other
        /// modes or when no mode can be read.
        /// </summary>
        protected override bool CanExecuteRemoveToolCommand()
        {
            EditorMode? val = null;
            if (((ToolChainPillViewModelBase)this).Parent.Workspace is IWorkspace workspace)
            {
                val = WorkspaceExtensions.EditorSettings.GetEditorMode(workspace);
            }

            if (val == EditorMode.ViDi)
            {
                return true;
            }

            return val == EditorMode.ViDiCheck;
        }

        private void ExecuteImportTool()
        {
            ((ICommand)ImportToolCommand).Execute((object)null);
        }

        /// <summary>
        /// Returns null to defer to the base command and false to block, never true; import defers
        /// only in AnyTool mode.
        /// </summary>
        private bool? CanImportTool()
        {
            EditorMode? val = null;
            if (((ToolChainPillViewModelBase)this).Parent.Workspace is IWorkspace workspace)
            {
                val = WorkspaceExtensions.EditorSettings.GetEditorMode(workspace);
            }

            return val switch
            {
                EditorMode.AnyTool => null,
                _ => false
            };
        }

        /// <summary>
        /// Clone defers in AnyTool and ViDiCheck, so in ViDi mode it returns false and cloning is
        /// disabled.
        /// </summary>
        private bool? CanCloneTool()
        {
            EditorMode? val = null;
            if (((ToolChainPillViewModelBase)this).Parent.Workspace is IWorkspace workspace)
            {
                val = WorkspaceExtensions.EditorSettings.GetEditorMode(workspace);
            }

            return val switch
            {
                EditorMode.AnyTool or EditorMode.ViDiCheck => null,
                _ => false
            };
        }

        /// <summary>
        /// Builds a wrapper that runs the wrapped command with a null parameter and combines the
        /// mode check with the wrapped command's own CanExecute.
        /// </summary>
        private static ViDi2.UI.IRelayCommand CreateRelayCommand(ViDi2.UI.IRelayCommand command, Func<bool?> canExecute)
        {
            // The variable is declared before the command is built so that the change handler
            // below can capture it.
            ViDi2.UI.RelayCommand relayCommand = null;
            relayCommand = new ViDi2.UI.RelayCommand(
                () => ((ICommand)command).Execute((object)null),
                () =>
                {
                    // For example, in ViDi mode CanCloneTool returns false, so the result is
                    // false; in AnyTool mode it returns null, so the wrapped command decides.
                    bool? flag = canExecute();
                    if (flag.HasValue)
                    {
                        return flag.Value;
                    }

                    return ((ICommand)command).CanExecute((object)false);
                });
            ((ICommand)command).CanExecuteChanged +=
                (EventHandler)((_, _) => ((ViDi2.UI.RelayCommand<object>)relayCommand).RaiseCanExecuteChanged(
                    true));
            // The subscription above forwards each CanExecuteChanged of the wrapped command, so
            // the wrapper is requeried whenever the base command's state changes.
            return relayCommand;
        }
    }
}
