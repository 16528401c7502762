// Stands in for the WPF controls of the deep-learning runtime's training editor (ViDi.NET.UI): each control holds the
// view model it is given (and shows it as its data context); the tool chain starts with the view model registered in
// the runtime's service locator, the workspace browser tells when another workspace is opened.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ViDi2.Common.Utilities;
using ViDi2.Training.UI.ViewModels;

namespace ViDi2.Training.UI
{
    /// <summary>The commands of a workspace that the editor watches for.</summary>
    public static class WorkspaceCommands
    {
        public static RoutedUICommand CreateRuntime { get; } = new RoutedUICommand(nameof(CreateRuntime), nameof(CreateRuntime), typeof(WorkspaceCommands));
        public static RoutedUICommand ExportRuntimeWorkspaceToService { get; } = new RoutedUICommand(nameof(ExportRuntimeWorkspaceToService), nameof(ExportRuntimeWorkspaceToService), typeof(WorkspaceCommands));
    }

    /// <summary>The runtime's dialog window (the base of its dialogs' style).</summary>
    public class Dialog : Window { }

    /// <summary>The window editing a tool's models.</summary>
    public class ModelEditorView : Window { }

    /// <summary>The window telling the runtime's version.</summary>
    public class AboutDialog : Window { }

    /// <summary>A control showing one view model.</summary>
    public class ViewModelControl<TViewModel> : Control where TViewModel : class
    {
        private TViewModel mViewModel;

        public TViewModel ViewModel
        {
            get => mViewModel;
            set { mViewModel = value; DataContext = value; }
        }
    }

    /// <summary>The tool chain of the opened stream.</summary>
    public class ToolChain : ViewModelControl<IToolChainViewModel>
    {
        public ToolChain()
        {
            ViewModel = ServiceLocator.Instance.GetNewInstance<IToolChainViewModel>() ?? new ToolChainViewModel();
        }
    }

    public class ToolParameters : ViewModelControl<IToolParametersViewModel> { }
    public class DatabaseOverview : ViewModelControl<IDatabaseOverviewViewModel> { }
    public class Viewer : ViewModelControl<IViewerViewModel> { }
    public class DatabaseExplorer : ViewModelControl<IDatabaseExplorerViewModel> { }

    /// <summary>The training workspaces; opening another one raises WorkspaceSelected.</summary>
    public class WorkspaceBrowser : Control, IWorkspaceBrowser
    {
        private IWorkspace mCurrent;

        /// <summary>The training control whose workspaces are listed.</summary>
        ViDi2.Training.IControl IWorkspaceBrowser.Control { get; set; }

        public IWorkspace CurrentWorkspace
        {
            get => mCurrent;
            set
            {
                if (ReferenceEquals(mCurrent, value)) return;
                mCurrent = value;
                WorkspaceSelected?.Invoke(value);
            }
        }

        public event Action<IWorkspace> WorkspaceSelected;
    }
}

namespace ViDi2.UI
{
    /// <summary>Shows a processed sample; clicking a tool's result raises ToolSelected.</summary>
    public class SampleViewer : Control
    {
        public ISample Sample { get; set; }

        /// <summary>The tool whose results are shown.</summary>
        public string ToolName { get; set; }

        public event Action<ViDi2.ITool> ToolSelected;

        /// <summary>Tells that the results of the tool were chosen.</summary>
        protected void OnToolSelected(ViDi2.ITool tool) => ToolSelected?.Invoke(tool);
    }
}

namespace ViDi.Training.UI
{
    /// <summary>The editor's display strings that the callers read: the name a new tool gets in each restricted mode
    /// (the original text is not part of these sources; each is its key in words, "ToolChain_BlueTool" giving
    /// "Blue Tool").</summary>
    public static class Resources
    {
        public static string ToolChain_LocalizerTool => ViDi2.Training.UI.Properties.Resources.Words();
        public static string ToolChain_BlueTool => ViDi2.Training.UI.Properties.Resources.Words();
        public static string ToolChain_CheckTool => ViDi2.Training.UI.Properties.Resources.Words();
        public static string ToolChain_ClassifyTool => ViDi2.Training.UI.Properties.Resources.Words();
    }
}

namespace ViDi.NET.UI
{
    /// <summary>Marks the namespace, which the callers import.</summary>
    public static class NamespaceMarker { }
}
