// Stands in for the training editor's view-model layer of the maker's deep-learning runtime (ViDi2.Training.UI and its
// ViewModels, the commands of ViDi2.UI): what the parts' editor page reads and sets. The view models hold what they are
// given (workspace, stream, tool, views, overlays); none of them trains or processes, as no engine is here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ViDi2.Training.UI.ViewModels;

namespace ViDi2
{
    /// <summary>A tool as a processed sample names it.</summary>
    public interface ITool
    {
        string Name { get; }
    }

    /// <summary>How a tool's manual region of interest is used (the names the callers use).</summary>
    public enum ManualRegionOfInterestMode { Off, Enabled, Connect }
}

namespace ViDi2.Training
{
    /// <summary>A tool's region of interest.</summary>
    public interface IRegionOfInterest { }

    /// <summary>A region of interest drawn by hand.</summary>
    public interface IManualRegionOfInterest : IRegionOfInterest
    {
        ManualRegionOfInterestMode Mode { get; set; }
    }

    /// <summary>A view of a sample in a database: the sample's name and the view's index in it.</summary>
    public struct ViewKey : IEquatable<ViewKey>
    {
        public ViewKey(string sampleName, int viewIndex) { SampleName = sampleName; ViewIndex = viewIndex; }
        public string SampleName { get; }
        public int ViewIndex { get; }
        public bool Equals(ViewKey other) => SampleName == other.SampleName && ViewIndex == other.ViewIndex;
        public override bool Equals(object obj) => obj is ViewKey k && Equals(k);
        public override int GetHashCode() => (SampleName?.GetHashCode() ?? 0) ^ ViewIndex;
        public static bool operator ==(ViewKey a, ViewKey b) => a.Equals(b);
        public static bool operator !=(ViewKey a, ViewKey b) => !a.Equals(b);
    }
}

namespace ViDi2.UI
{
    /// <summary>A command running a delegate, enabled as its predicate says.</summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> mExecute;
        private readonly Func<T, bool> mCanExecute;

        /// <param name="execute">What the command does.</param>
        /// <param name="canExecute">Whether it may run (always, where null).</param>
        /// <param name="keepTargetAlive">Kept for the callers; the delegates are held strongly here in any case.</param>
        /// <param name="name">The command's name, for diagnostics.</param>
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute, bool keepTargetAlive, string name)
        {
            mExecute = execute ?? throw new ArgumentNullException(nameof(execute));
            mCanExecute = canExecute;
            Name = name;
        }

        public string Name { get; }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => mCanExecute == null || mCanExecute(parameter is T t ? t : default(T));

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) mExecute(parameter is T t ? t : default(T));
        }

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}

namespace ViDi2.Training.UI
{
    /// <summary>Lists the training workspaces and tells which one is opened.</summary>
    public interface IWorkspaceBrowser
    {
        IWorkspace CurrentWorkspace { get; set; }
        event Action<IWorkspace> WorkspaceSelected;
    }

    /// <summary>The tool chain of the opened stream and the tool selected in it.</summary>
    public interface IToolChainViewModel
    {
        IWorkspace Workspace { get; set; }
        IStream Stream { get; set; }
        ITool Tool { get; set; }
        IEnumerable<IToolChainToolPillViewModel> ToolPillViewModels { get; }
        event Action<ITool> ToolSelected;
    }

    /// <summary>Holds the opened workspace, stream and tool; selecting a tool raises ToolSelected. The pills are
    /// the ones the chain's view adds.</summary>
    public class ToolChainViewModel : IToolChainViewModel
    {
        private ITool mTool;

        public IWorkspace Workspace { get; set; }
        public IStream Stream { get; set; }

        public ITool Tool
        {
            get => mTool;
            set
            {
                if (ReferenceEquals(mTool, value)) return;
                mTool = value;
                ToolSelected?.Invoke(value);
            }
        }

        public ObservableCollection<IToolChainToolPillViewModel> Pills { get; } = new ObservableCollection<IToolChainToolPillViewModel>();
        public IEnumerable<IToolChainToolPillViewModel> ToolPillViewModels => Pills;
        public event Action<ITool> ToolSelected;
    }

    public interface IDatabaseOverviewViewModelFactory
    {
        IDatabaseOverviewViewModel Create(IDatabase database);
    }
}

namespace ViDi2.Training.UI.ViewModels
{
    /// <summary>A tool's pill in the chain: its commands and the pills of the tools fed by it.</summary>
    public interface IToolChainToolPillViewModel
    {
        ICommand AbortToolCommand { get; }
        IEnumerable<IToolChainToolPillViewModel> Children { get; }
    }

    public interface IDatabaseOverviewViewModel { }

    /// <summary>A viewer of a tool's views, with the overlays it cycles through.</summary>
    public class ToolViewerViewModel : ViewerViewModel
    {
        public ToolViewerViewModel(IDatabase database) : base(database)
        {
            CycleThroughOverlays = new ViDi2.UI.RelayCommand<object>(p =>
            {
                int n = Overlays.Count;
                CurrentOverlay = (CurrentOverlay + ("Reverse".Equals(p) ? n - 1 : 1)) % n;
            }, p => Overlays.Count > 1, false, nameof(CycleThroughOverlays));
        }

        /// <summary>The overlay names, in cycling order.</summary>
        public IList<string> Overlays { get; } = new List<string>();

        /// <summary>The index of the overlay shown.</summary>
        public int CurrentOverlay { get; set; }

        /// <summary>Shows the next overlay (the previous one with the parameter "Reverse").</summary>
        public ICommand CycleThroughOverlays { get; }
    }

    /// <summary>The features drawn over a view, and the ones selected.</summary>
    public class ViewOverlayViewModel
    {
        public ViewOverlayViewModel()
        {
            DeleteSelectedFeatures = new ViDi2.UI.RelayCommand<object>(p =>
            {
                foreach (IFeature f in SelectedFeatures.ToList()) Features.Remove(f);
                SelectedFeatures.Clear();
            }, p => SelectedFeatures.Count > 0, false, nameof(DeleteSelectedFeatures));
        }

        public IList<IFeature> Features { get; } = new List<IFeature>();
        public IList<IFeature> SelectedFeatures { get; } = new List<IFeature>();
        public ICommand DeleteSelectedFeatures { get; }
    }
}
