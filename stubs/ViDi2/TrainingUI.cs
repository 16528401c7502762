// Stands in for the editor side of the maker's deep-learning runtime (the view models and their factories in
// ViDi2.Training.UI and ViDi2.Training.UI.ViewModels, the training databases of ViDi2.Training): only the types and
// members that the parts' editor restrictions and auto-fixturing explorers call. No database is ever opened here (the
// training control that owns databases needs the training licence, which is not present), so adding images throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ViDi2.Training.UI.ViewModels;
using ViDi2.UI;

namespace ViDi2
{
    /// <summary>A file offered to a training database (a name the explorer shows).</summary>
    public interface IFileInfo
    {
        string Name { get; }
    }

    /// <summary>The kinds of model a blue tool can train; the callers name them by number only.</summary>
    public enum ModelType
    {
    }
}

namespace ViDi2.Training
{
    /// <summary>The image database of a tool.</summary>
    public interface IDatabase { }
    public interface IBlueDatabase : IDatabase { }
    public interface IRedDatabase : IDatabase { }
    public interface IGreenDatabase : IDatabase { }
}

namespace ViDi2.Training.UI
{
    public interface IToolParametersViewModelFactory
    {
        IToolParametersViewModel Create(ITool tool);
    }

    /// <summary>The runtime's own parameters editors: here the red tool's only; null for the other tools.</summary>
    public class ToolParametersViewModelFactory : IToolParametersViewModelFactory
    {
        public IToolParametersViewModel Create(ITool tool) => tool is IRedTool red ? new RedToolParametersViewModel(red) : null;
    }

    public interface IViewerViewModelFactory
    {
        IViewerViewModel Create(IDatabase database);
    }

    /// <summary>The runtime's own viewers: the blue tool's for a blue database, the plain viewer for the others.</summary>
    public class ViewerViewModelFactory : IViewerViewModelFactory
    {
        public IViewerViewModel Create(IDatabase database)
        {
            if (database == null) return null;
            if (database is IBlueDatabase blue) return new BlueToolViewerViewModel(blue);
            return database is IRedDatabase red ? new RedToolViewerViewModel(red) : new ViewerViewModel(database);
        }
    }

    public interface IToolModelsViewModelFactory
    {
        IToolModelsViewModel Create(IBlueTool tool);
    }

    public interface IDatabaseExplorerViewModelFactory
    {
        IDatabaseExplorerViewModel Create(IDatabase database, RecentFiltersQueue recentFilters = null);
    }
}

namespace ViDi2.Training.UI.Properties
{
    /// <summary>The editor's display strings that the callers read. The runtime's own texts are not part of these
    /// sources: each command's text is its key in words (the part after the group, split before each word).</summary>
    public static class Resources
    {
        /// <summary>The red tool's unsupervised training mode as the editor lists it (the mode's name).</summary>
        public static string NetworkModelUnsupervised => RedMode.Unsupervised.ToString();

        public static string DatabaseCommands_AcceptViews => Words();
        public static string DatabaseCommands_AddImages => Words();
        public static string DatabaseCommands_AddImagesFromFolder => Words();
        public static string DatabaseCommands_ClearViews => Words();
        public static string DatabaseCommands_LabelViews => Words();
        public static string DatabaseCommands_SetTrainingFlags => Words();
        public static string EditModels => Words();
        public static string Generic_Abort => Words();
        public static string Generic_Clone => Words();
        public static string Generic_Export => Words();
        public static string Generic_Import => Words();
        public static string Generic_Process => Words();
        public static string Generic_Rename => Words();
        public static string Generic_Reset => Words();
        public static string Generic_Train => Words();
        public static string ViewCommand_AcceptView => Words();
        public static string ViewCommand_ApplyMaskToTool => Words();
        public static string ViewCommand_ClearMarking => Words();
        public static string ViewCommand_ClearMarkingAndLabels => Words();
        public static string ViewCommand_EditMask => Words();
        public static string ViewCommand_EditROI => Words();
        public static string ViewCommand_EditRegions => Words();
        public static string ViewCommand_Process => Words();
        public static string ViewCommand_ShowLabels => Words();
        public static string ViewCommand_ShowMarkings => Words();
        public static string ViewCommand_ToggleOverlay => Words();
        public static string WorkspaceCommands_EditDeploymentTarget => Words();

        /// <summary>"ViewCommand_EditROI" gives "Edit ROI".</summary>
        public static string Words([System.Runtime.CompilerServices.CallerMemberName] string key = null)
        {
            string name = key.Substring(key.IndexOf('_') + 1);
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1])) text.Append(' ');
                text.Append(name[i]);
            }
            return text.ToString();
        }
    }
}

namespace ViDi2.Training.UI.ViewModels
{
    /// <summary>The filters last used in a database explorer, newest last.</summary>
    public class RecentFiltersQueue : Queue<string> { }

    public interface IToolParametersViewModel { }

    /// <summary>The red tool's parameters: the training modes offered, by display text, each with its mode name.</summary>
    public class RedToolParametersViewModel : IToolParametersViewModel
    {
        public RedToolParametersViewModel(IRedTool tool)
        {
            Tool = tool ?? throw new ArgumentNullException(nameof(tool));
        }

        public IRedTool Tool { get; }

        /// <summary>The name of the unsupervised mode.</summary>
        protected string NetworkModelUnsupervised => RedMode.Unsupervised.ToString();

        /// <summary>Whether supervised training may be chosen (it may unless a caller says otherwise).</summary>
        public bool IsSupervisedAllowed { get; set; } = true;

        /// <summary>Every red mode, keyed by its display text (here its name).</summary>
        public IDictionary<string, string> AvailableTrainingModes =>
            Enum.GetNames(typeof(RedMode)).ToDictionary(n => n, n => n);
    }

    public interface IViewerViewModel { }

    /// <summary>Shows the views of a database.</summary>
    public class ViewerViewModel : IViewerViewModel
    {
        public ViewerViewModel(IDatabase database)
        {
            Database = database ?? throw new ArgumentNullException(nameof(database));
        }

        public IDatabase Database { get; }
    }

    /// <summary>The blue tool's viewer: its features can be selected, deleted, copied and pasted.</summary>
    /// <summary>The red tool's viewer: its regions can be edited (which needs the runtime's engine).</summary>
    public class RedToolViewerViewModel : ToolViewerViewModel
    {
        public RedToolViewerViewModel(IRedDatabase database) : base(database) { }

        public System.Windows.Input.ICommand EditRegions { get; } = NotPresent.Command(nameof(EditRegions));
    }

    public class BlueToolViewerViewModel : ToolViewerViewModel
    {
        private readonly List<IFeature> mCopied = new List<IFeature>();

        public BlueToolViewerViewModel(IBlueDatabase database) : base(database)
        {
            CopySelectionCommand = new ViDi2.UI.RelayCommand<object>(p =>
            {
                mCopied.Clear();
                mCopied.AddRange(ViewOverlayViewModel.SelectedFeatures);
            }, p => ViewOverlayViewModel.SelectedFeatures.Count > 0, false, nameof(CopySelectionCommand));
            PasteSelectionCommand = new ViDi2.UI.RelayCommand<object>(p =>
            {
                foreach (IFeature f in mCopied) ViewOverlayViewModel.Features.Add(f);
            }, p => mCopied.Count > 0, false, nameof(PasteSelectionCommand));
        }

        public ViewOverlayViewModel ViewOverlayViewModel { get; } = new ViewOverlayViewModel();
        public System.Windows.Input.ICommand CopySelectionCommand { get; }
        public System.Windows.Input.ICommand PasteSelectionCommand { get; }
    }

    /// <summary>A model kind a tool offers.</summary>
    public interface IAvailableModelType
    {
        ModelType Type { get; }
    }

    public interface IToolModelsViewModel { }

    /// <summary>The models a tool may train. The model kinds come from the runtime's engine, which is not here, so
    /// the list starts empty.</summary>
    public abstract class ToolModelsViewModelBase : IToolModelsViewModel
    {
        protected ToolModelsViewModelBase(ITool tool)
        {
            Tool = tool ?? throw new ArgumentNullException(nameof(tool));
        }

        public ITool Tool { get; }

        public IList<IAvailableModelType> AvailableModelTypes { get; set; } = new List<IAvailableModelType>();
    }

    public class BlueToolModelsViewModel : ToolModelsViewModelBase
    {
        public BlueToolModelsViewModel(IBlueTool tool) : base(tool) { }
    }

    public class BlueReadToolModelsViewModel : ToolModelsViewModelBase
    {
        public BlueReadToolModelsViewModel(IBlueTool tool) : base(tool) { }
    }

    /// <summary>Browses the views of a database; NextView and PreviousView move the selection.</summary>
    public interface IDatabaseExplorerViewModel
    {
        ViewKey SelectedView { get; set; }
        System.Windows.Input.ICommand NextView { get; }
        System.Windows.Input.ICommand PreviousView { get; }
        System.Windows.Input.ICommand LabelViews { get; }
        System.Windows.Input.ICommand SetViewTrainFlags { get; }
        System.Windows.Input.ICommand ClearViews { get; }
        System.Windows.Input.ICommand AcceptViews { get; }
        System.Windows.Input.ICommand AddImages { get; }
        System.Windows.Input.ICommand AddImagesRecursive { get; }
        System.Windows.Input.ICommand RenameSamples { get; }
        System.Windows.Input.ICommand RemoveSamples { get; }
    }

    /// <summary>The commands of the runtime's engine, which is not here: they never run.</summary>
    internal static class NotPresent
    {
        public static ViDi2.UI.RelayCommand<object> Command(string name) =>
            new ViDi2.UI.RelayCommand<object>(p => { }, p => false, false, name);
    }

    /// <summary>Browses a database and adds images to it. Adding needs the runtime's engine, which is not here.</summary>
    public class DatabaseExplorerViewModel : IDatabaseExplorerViewModel
    {
        public DatabaseExplorerViewModel(IDatabase database, RecentFiltersQueue recentFilters = null)
        {
            Database = database ?? throw new ArgumentNullException(nameof(database));
            RecentFilters = recentFilters ?? new RecentFiltersQueue();
            NextView = new ViDi2.UI.RelayCommand<object>(p => SelectedView = Views[Views.IndexOf(SelectedView) + 1],
                p => Views.IndexOf(SelectedView) + 1 < Views.Count, false, nameof(NextView));
            PreviousView = new ViDi2.UI.RelayCommand<object>(p => SelectedView = Views[Views.IndexOf(SelectedView) - 1],
                p => Views.IndexOf(SelectedView) > 0, false, nameof(PreviousView));
        }

        /// <summary>The views listed (the database's views that the filter lets through), in order.</summary>
        public IList<ViewKey> Views { get; } = new List<ViewKey>();

        public ViewKey SelectedView { get; set; }
        public System.Windows.Input.ICommand NextView { get; }
        public System.Windows.Input.ICommand PreviousView { get; }

        // What follows labels, flags, clears, accepts, adds, renames or removes views and samples of the database:
        // all of it needs the runtime's engine, which is not here.
        public System.Windows.Input.ICommand LabelViews { get; } = NotPresent.Command(nameof(LabelViews));
        public System.Windows.Input.ICommand SetViewTrainFlags { get; } = NotPresent.Command(nameof(SetViewTrainFlags));
        public System.Windows.Input.ICommand ClearViews { get; } = NotPresent.Command(nameof(ClearViews));
        public System.Windows.Input.ICommand AcceptViews { get; } = NotPresent.Command(nameof(AcceptViews));
        public System.Windows.Input.ICommand AddImages { get; } = NotPresent.Command(nameof(AddImages));
        public System.Windows.Input.ICommand AddImagesRecursive { get; } = NotPresent.Command(nameof(AddImagesRecursive));
        public System.Windows.Input.ICommand RenameSamples { get; } = NotPresent.Command(nameof(RenameSamples));
        public System.Windows.Input.ICommand RemoveSamples { get; } = NotPresent.Command(nameof(RemoveSamples));

        public IDatabase Database { get; }

        public RecentFiltersQueue RecentFilters { get; }

        /// <summary>Adds the images one by one, reporting progress.</summary>
        protected virtual void AddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images)
        {
            throw new NotSupportedException("The deep-learning runtime is not present: images cannot be read into a database.");
        }

        /// <summary>Adds one image; gives the path it is stored under.</summary>
        protected virtual string AddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image)
        {
            throw new NotSupportedException("The deep-learning runtime is not present: images cannot be added to a database.");
        }
    }

    public class BlueToolDatabaseExplorerViewModel : DatabaseExplorerViewModel
    {
        public BlueToolDatabaseExplorerViewModel(IBlueDatabase database, RecentFiltersQueue recentFilters = null) : base(database, recentFilters) { }
    }

    public class RedToolDatabaseExplorerViewModel : DatabaseExplorerViewModel
    {
        public RedToolDatabaseExplorerViewModel(IRedDatabase database, RecentFiltersQueue recentFilters = null) : base(database, recentFilters) { }
    }

    public class GreenToolDatabaseExplorerViewModel : DatabaseExplorerViewModel
    {
        public GreenToolDatabaseExplorerViewModel(IGreenDatabase database, RecentFiltersQueue recentFilters = null) : base(database, recentFilters) { }
    }
}

// Namespaces that the callers import while naming none of their types here; each holds one marker so that it exists.
namespace ViDi2.Stream { public static class NamespaceMarker { } }
namespace ViDi2.UI.Wpf { public static class NamespaceMarker { } }
namespace ViDi2.Training.UI.ViewModels.Red { public static class NamespaceMarker { } }
namespace ViDi2.Local.Analysis { public static class NamespaceMarker { } }
namespace ViDi2.Performance { public static class NamespaceMarker { } }
namespace ViDi2.Training.IDE.Shared.Wpf.Controls.Messages { public static class NamespaceMarker { } }
namespace ViDi2.Training.UI.Messages { public static class NamespaceMarker { } }
namespace ViDi2.Training.UI.ViewModels.Blue { public static class NamespaceMarker { } }
namespace ViDi2.Training.UI.ViewModels.PillViewModels { public static class NamespaceMarker { } }
namespace Cognex.Spreadsheet.ViDi.IDE.Adapter.Bridge { public static class NamespaceMarker { } }
