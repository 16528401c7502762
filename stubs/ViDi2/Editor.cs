// Stands in for the training editor's view-model layer of the maker's deep-learning runtime (ViDi2.Training.UI and its
// ViewModels, the commands of ViDi2.UI): what the parts' editor page reads and sets. The view models hold what they are
// given (workspace, stream, tool, views, overlays); none of them trains or processes, as no engine is here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using ViDi2.Common.Utilities;
using ViDi2.Training.UI.ViewModels;

namespace ViDi2
{
    /// <summary>A tool as a processed sample names it.</summary>
    public interface ITool
    {
        string Name { get; }
    }

    /// <summary>Copies between streams.</summary>
    public static class StreamExtensions
    {
        /// <summary>Copies the rest of the source into the destination, in large blocks.</summary>
        public static void EfficientCopyTo(this System.IO.Stream source, System.IO.Stream destination)
        {
            source.CopyTo(destination, 1 << 20);
        }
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

        /// <summary>Tells the command's listeners to ask CanExecute again.</summary>
        /// <param name="raise">Whether to tell them (a false asks nothing).</param>
        public void RaiseCanExecuteChanged(bool raise = true)
        {
            if (raise) CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A command whose listeners can be told to ask CanExecute again.</summary>
    public interface IRelayCommand : ICommand
    {
        void RaiseCanExecuteChanged(bool raise = true);
    }

    /// <summary>A command without parameter running a delegate, enabled as its predicate says.</summary>
    public class RelayCommand : RelayCommand<object>, IRelayCommand
    {
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(p => execute(), canExecute == null ? (Func<object, bool>)null : p => canExecute(), false, null)
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
        }
    }
}

namespace ViDi2.Training.UI
{
    /// <summary>Lists the training workspaces and tells which one is opened.</summary>
    public interface IWorkspaceBrowser
    {
        /// <summary>The training control whose workspaces are listed.</summary>
        IControl Control { get; set; }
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
        /// <summary>The pill of the selected tool (null when none is).</summary>
        IToolChainToolPillViewModel SelectedToolPillViewModel { get; }
        /// <summary>Chooses where the runtime workspace is deployed (needs the runtime's engine).</summary>
        ICommand EditDeploymentTargetCommand { get; }
        /// <summary>The pill of the stream at the head of the chain.</summary>
        IToolChainStreamPillViewModel StreamPillViewModel { get; }
        /// <summary>Tells the views that the property named changed (all of them, for an empty name).</summary>
        void RaisePropertyChanged(string propertyName);
        event Action<ITool> ToolSelected;
    }

    /// <summary>Holds the opened workspace, stream and tool; selecting a tool raises ToolSelected. The pills are
    /// the ones the chain's view adds.</summary>
    public class ToolChainViewModel : IToolChainViewModel, INotifyPropertyChanged
    {
        private ITool mTool;
        private IToolChainStreamPillViewModel mStreamPill;

        public IWorkspace Workspace { get; set; }
        public IStream Stream { get; set; }

        /// <summary>Whether the stream itself (its name, its tools' order) may be edited.</summary>
        public bool IsStreamEditable { get; set; } = true;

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

        /// <summary>The pill, among all pills and their children, of the selected tool.</summary>
        public IToolChainToolPillViewModel SelectedToolPillViewModel =>
            Flatten(Pills).OfType<ToolChainToolPillViewModel>().FirstOrDefault(p => ReferenceEquals(p.Tool, Tool));

        public ICommand EditDeploymentTargetCommand { get; } = NotPresent.Command(nameof(EditDeploymentTargetCommand));

        /// <summary>Made once, by the stream pill factory registered with the runtime's service locator when there is one.</summary>
        public IToolChainStreamPillViewModel StreamPillViewModel =>
            mStreamPill ?? (mStreamPill = ServiceLocator.Instance.GetInstance<IStreamPillViewModelFactory>()?.Create(this) ?? new ToolChainStreamPillViewModel(this));

        public void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private static IEnumerable<IToolChainToolPillViewModel> Flatten(IEnumerable<IToolChainToolPillViewModel> pills) =>
            pills.SelectMany(p => new[] { p }.Concat(Flatten(p.Children)));
        public event Action<ITool> ToolSelected;
        public event PropertyChangedEventHandler PropertyChanged;
    }

    public interface IDatabaseOverviewViewModelFactory
    {
        IDatabaseOverviewViewModel Create(IDatabase database);
    }

    public class DatabaseOverviewViewModelFactory : IDatabaseOverviewViewModelFactory
    {
        public IDatabaseOverviewViewModel Create(IDatabase database) => database == null ? null : new DatabaseOverviewViewModel(database);
    }

    /// <summary>The runtime's own explorers: the blue, red or green tool's one by the database's kind.</summary>
    public class DatabaseExplorerViewModelFactory : IDatabaseExplorerViewModelFactory
    {
        public IDatabaseExplorerViewModel Create(IDatabase database, RecentFiltersQueue recentFilters = null)
        {
            if (database is IBlueDatabase blue) return new BlueToolDatabaseExplorerViewModel(blue, recentFilters);
            if (database is IRedDatabase red) return new RedToolDatabaseExplorerViewModel(red, recentFilters);
            if (database is IGreenDatabase green) return new GreenToolDatabaseExplorerViewModel(green, recentFilters);
            return database == null ? null : new DatabaseExplorerViewModel(database, recentFilters);
        }
    }

    public interface IToolPillViewModelFactory
    {
        IToolChainToolPillViewModel Create(IToolChainViewModel parent, ITool tool);
    }

    public interface IStreamPillViewModelFactory
    {
        IToolChainStreamPillViewModel Create(IToolChainViewModel parent);
    }

    public interface INewToolSelectViewModelFactory
    {
        INewToolSelectViewModel Create(ILicense license, IToolChainViewModel toolChain);
    }

    /// <summary>Registers the runtime's own editor factories and the tool chain with the runtime's service locator.</summary>
    public static class ViDiSuiteServiceLocator
    {
        public static void Initialize()
        {
            ServiceLocator locator = ServiceLocator.Instance;
            locator.Register<IToolParametersViewModelFactory>(() => new ToolParametersViewModelFactory());
            locator.Register<IViewerViewModelFactory>(() => new ViewerViewModelFactory());
            locator.Register<IDatabaseExplorerViewModelFactory>(() => new DatabaseExplorerViewModelFactory());
            locator.Register<IDatabaseOverviewViewModelFactory>(() => new DatabaseOverviewViewModelFactory());
            locator.Register<IToolChainViewModel>(() => new ToolChainViewModel());
        }
    }
}

namespace ViDi2.Training.UI.ViewModels
{
    /// <summary>A tool's pill in the chain: its commands and the pills of the tools fed by it.</summary>
    public interface IToolChainToolPillViewModel
    {
        ICommand AbortToolCommand { get; }
        IEnumerable<IToolChainToolPillViewModel> Children { get; }
        ICommand TrainToolCommand { get; }
        ICommand ProcessToolCommand { get; }
        ICommand ResetToolCommand { get; }
        ICommand RenameToolCommand { get; }
        ViDi2.UI.IRelayCommand CloneToolCommand { get; }
        ViDi2.UI.IRelayCommand ImportToolCommand { get; }
        ICommand ExportToolCommand { get; }
        ICommand EditModelsToolCommand { get; }
    }

    public interface IDatabaseOverviewViewModel { }

    /// <summary>The overview of a database.</summary>
    public class DatabaseOverviewViewModel : IDatabaseOverviewViewModel
    {
        public DatabaseOverviewViewModel(IDatabase database) { Database = database ?? throw new ArgumentNullException(nameof(database)); }
        public IDatabase Database { get; }
    }

    public interface IToolPillViewModelBase { }
    public interface IToolChainStreamPillViewModel
    {
        /// <summary>The cell giving the stream's fixture, shown on the pill.</summary>
        string ExternalFixtureReference { get; set; }
    }

    /// <summary>What the pills of a tool chain share: the chain, and the fixture that an outside cell gives.</summary>
    public abstract class ToolChainPillViewModelBase : IToolPillViewModelBase, INotifyPropertyChanged
    {
        private string mExternalFixtureReference;
        private string mExternalFixtureToolTip;

        protected ToolChainPillViewModelBase(IToolChainViewModel parent)
        {
            Parent = parent ?? throw new ArgumentNullException(nameof(parent));
            AddToolCommand = new ViDi2.UI.RelayCommand(() => ExecuteAddToolCommand(), CanExecuteAddToolCommand);
        }

        public IToolChainViewModel Parent { get; }

        public string ExternalFixtureReference
        {
            get => mExternalFixtureReference;
            set { mExternalFixtureReference = value; OnPropertyChanged(nameof(ExternalFixtureReference)); }
        }

        public string ExternalFixtureToolTip
        {
            get => mExternalFixtureToolTip;
            set { mExternalFixtureToolTip = value; OnPropertyChanged(nameof(ExternalFixtureToolTip)); }
        }

        public ViDi2.UI.IRelayCommand AddToolCommand { get; }

        /// <summary>A tool may be added while the chain has a stream.</summary>
        protected virtual bool CanExecuteAddToolCommand() => Parent.Stream != null;

        /// <summary>Adding a tool needs the runtime's engine, which is not here.</summary>
        protected virtual void ExecuteAddToolCommand()
        {
            throw new NotSupportedException("The deep-learning runtime is not present: no tool can be added.");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>The pill of a tool: its commands and the pills of the tools it feeds. Importing, cloning, removing
    /// and aborting need the runtime's engine, which is not here (no tool trains, so none can be aborted).</summary>
    public class ToolChainToolPillViewModel : ToolChainPillViewModelBase, IToolChainToolPillViewModel
    {
        public ToolChainToolPillViewModel(IToolChainViewModel parent, ITool tool) : base(parent)
        {
            Tool = tool ?? throw new ArgumentNullException(nameof(tool));
            ImportToolCommand = new ViDi2.UI.RelayCommand(() => Refuse("imported"), CanExecuteAddToolCommand);
            CloneToolCommand = new ViDi2.UI.RelayCommand(() => Refuse("cloned"), CanExecuteAddToolCommand);
            RemoveToolCommand = new ViDi2.UI.RelayCommand(() => Refuse("removed"), CanExecuteRemoveToolCommand);
            AbortToolCommand = new ViDi2.UI.RelayCommand(() => { }, () => false);
        }

        // Training, processing, resetting, renaming, exporting the tool and editing its models need the runtime's
        // engine, which is not here.
        public ICommand TrainToolCommand { get; } = NotPresent.Command(nameof(TrainToolCommand));
        public ICommand ProcessToolCommand { get; } = NotPresent.Command(nameof(ProcessToolCommand));
        public ICommand ResetToolCommand { get; } = NotPresent.Command(nameof(ResetToolCommand));
        public ICommand RenameToolCommand { get; } = NotPresent.Command(nameof(RenameToolCommand));
        public ICommand ExportToolCommand { get; } = NotPresent.Command(nameof(ExportToolCommand));
        public ICommand EditModelsToolCommand { get; } = NotPresent.Command(nameof(EditModelsToolCommand));

        public ITool Tool { get; }
        public ViDi2.UI.IRelayCommand ImportToolCommand { get; }
        public ViDi2.UI.IRelayCommand CloneToolCommand { get; }
        public ViDi2.UI.IRelayCommand RemoveToolCommand { get; }
        public ICommand AbortToolCommand { get; }

        /// <summary>The pills of the tools this tool feeds.</summary>
        public IEnumerable<IToolChainToolPillViewModel> Children =>
            Parent.Stream?.Tools.Descendants.Where(t => ReferenceEquals(t.Parent, Tool)).Select(t => new ToolChainToolPillViewModel(Parent, t))
            ?? Enumerable.Empty<IToolChainToolPillViewModel>();

        /// <summary>A tool may be removed while the chain has a stream.</summary>
        protected virtual bool CanExecuteRemoveToolCommand() => Parent.Stream != null;

        private static void Refuse(string what)
        {
            throw new NotSupportedException("The deep-learning runtime is not present: the tool cannot be " + what + ".");
        }
    }

    /// <summary>The pill of the stream at the head of the chain.</summary>
    public class ToolChainStreamPillViewModel : ToolChainPillViewModelBase, IToolChainStreamPillViewModel
    {
        public ToolChainStreamPillViewModel(IToolChainViewModel parent) : base(parent)
        {
            UpdateFixturesCommand = new ViDi2.UI.RelayCommand(ExecuteUpdateFixturesCommand, () => Parent.Workspace != null);
        }

        public ViDi2.UI.IRelayCommand UpdateFixturesCommand { get; }

        /// <summary>Brings the fixtures of the chain's workspace up to date.</summary>
        protected virtual void ExecuteUpdateFixturesCommand()
        {
            Parent.Workspace?.UpdateFixtures();
        }
    }

    /// <summary>A tool kind that may be added.</summary>
    public interface IAvailableToolViewModel
    {
        ToolType ToolType { get; }
    }

    public interface INewToolSelectViewModel { }

    /// <summary>Picks the kind of the next tool and adds it, under NewToolName, to the chain's stream.</summary>
    public class NewToolSelectViewModel : INewToolSelectViewModel
    {
        private sealed class AvailableTool : IAvailableToolViewModel
        {
            public AvailableTool(ToolType type) { ToolType = type; }
            public ToolType ToolType { get; }
        }

        public NewToolSelectViewModel(ILicense license, IToolChainViewModel toolChain)
        {
            License = license;
            ToolChainViewModel = toolChain ?? throw new ArgumentNullException(nameof(toolChain));
            AvailableTools = Enum.GetValues(typeof(ToolType)).Cast<ToolType>().Where(t => t != ToolType.Unknown)
                .Select(t => (IAvailableToolViewModel)new AvailableTool(t)).ToArray();
            AddToolCommand = new ViDi2.UI.RelayCommand<ToolType>(ExecuteAddToolCommand, t => ToolChainViewModel.Stream != null, false, "AddTool");
        }

        public ILicense License { get; }
        public IToolChainViewModel ToolChainViewModel { get; }

        /// <summary>The name the next tool gets (null lets the stream choose it).</summary>
        public string NewToolName { get; set; }

        /// <summary>The tool kinds offered.</summary>
        public IAvailableToolViewModel[] AvailableTools { get; set; }

        public ICommand AddToolCommand { get; }

        /// <summary>Adds a tool of the kind to the chain's stream and selects it.</summary>
        protected virtual void ExecuteAddToolCommand(ToolType toolType)
        {
            IStream stream = ToolChainViewModel.Stream;
            if (stream == null) return;
            ToolChainViewModel.Tool = stream.Tools.Add(NewToolName, toolType);
        }
    }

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

        public bool ShowOverlay { get; set; } = true;
        public bool ShowLabels { get; set; } = true;
        public bool ShowMarkings { get; set; } = true;

        /// <summary>Turns the overlay on or off.</summary>
        public ICommand ToggleOverlay => new ViDi2.UI.RelayCommand<object>(p => ShowOverlay = !ShowOverlay, null, false, nameof(ToggleOverlay));
        public ICommand ToggleLabels => new ViDi2.UI.RelayCommand<object>(p => ShowLabels = !ShowLabels, null, false, nameof(ToggleLabels));
        public ICommand ToggleMarkings => new ViDi2.UI.RelayCommand<object>(p => ShowMarkings = !ShowMarkings, null, false, nameof(ToggleMarkings));

        // Accepting, clearing and processing the view and editing its region, mask and the tool's mask need the
        // runtime's engine, which is not here.
        public ICommand AcceptView { get; } = NotPresent.Command(nameof(AcceptView));
        public ICommand ClearMarking { get; } = NotPresent.Command(nameof(ClearMarking));
        public ICommand ClearMarkingAndLabels { get; } = NotPresent.Command(nameof(ClearMarkingAndLabels));
        public ICommand Process { get; } = NotPresent.Command(nameof(Process));
        public ICommand EditROI { get; } = NotPresent.Command(nameof(EditROI));
        public ICommand EditMask { get; } = NotPresent.Command(nameof(EditMask));
        public ICommand ApplyMaskToTool { get; } = NotPresent.Command(nameof(ApplyMaskToTool));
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
