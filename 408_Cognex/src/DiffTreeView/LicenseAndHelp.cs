/*
 * Builds a diff between two projects and shows it as a grouped tree, with a pane that follows the
 * selection. The view model runs the project diff builder once in its constructor and shows any
 * builder errors through Status. It sorts the builder's nodes into groups by parent-node name.
 * When a tree item is selected, it wraps that node's diff data in a tree or file diff view model
 * for display. Help and license commands open modal windows. The Resources class creates one
 * shared ResourceManager on first use and reads a bitmap and strings through it, using an optional
 * culture override.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bootstrap;
using Cognex.Designer.ProjectDiff;
using Diffing;
using Diff = Cognex.Diff;

namespace DiffTreeView {
    /// <summary>
    /// View model for the diff tree window; the builder it creates is kept for the whole lifetime,
    /// so one instance shows exactly one comparison.
    /// </summary>
    internal class DiffTreeViewModel : Diff.UI.ClosableViewModel {
        /// <summary>
        /// Kept after construction because selection handling looks nodes up again in the builder's
        /// DiffNodes list.
        /// </summary>
        private ProjectDiffBuilder _projectDiffBuilder;
        private Cognex.Designer.UI.Utils.RelayCommand _helpButtonClick;
        private Cognex.Designer.UI.Utils.RelayCommand _licenseButtonClick;
        /// <summary>
        /// Holds the view model for the detail pane; it stays null until a DiffNode whose data is a
        /// DiffTree or DiffFile is selected.
        /// </summary>
        private Cognex.Designer.UI.Utils.ViewModelBase _selectedNode;
        private string _status;
        private Cognex.Designer.UI.Utils.RelayCommand _treeviewSelectedItemChanged;
        /// <summary>
        /// Readonly, so bindings always see the same collection instance that the constructor
        /// fills.
        /// </summary>
        private readonly ObservableCollection<DiffNodeGroup> _diffNodeGroups;

        internal DiffTreeViewModel(string leftPath, string rightPath, string leftName, string rightName, ProjectHost host) {
            _diffNodeGroups = new ObservableCollection<DiffNodeGroup>();
            // The three groups exist before any node is sorted; a node whose parent name matches
            // no group is never shown.
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "", DiffNodes = new List<DiffNode>() });
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "", DiffNodes = new List<DiffNode>() });
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "", DiffNodes = new List<DiffNode>() });

            // The builder does the comparison work here, so the constructor may take as long as
            // the diff itself.
            _projectDiffBuilder = new ProjectDiffBuilder(leftPath, rightPath, leftName, rightName, host);

            // Status is reset before the error check so that the UI gets a change notification
            // even when there are no errors.
            Status = "";
            List<string> errorMessages = _projectDiffBuilder.GetErrorMessages();
            if (errorMessages.Count > 0)
                Status = string.Join("", errorMessages);

            foreach (DiffNode diffNode in _projectDiffBuilder.DiffNodes) {
                // Takes the first group whose Name equals the node's parent name; the node is
                // skipped when no group matches.
                DiffNodeGroup group = DiffNodeGroups.FirstOrDefault(g => g.Name == diffNode.DiffParentNodeName);
                if (group != null)
                    group.DiffNodes.Add(diffNode);
            }

            // Nodes are added to plain List instances, which raise no change events, so this
            // notification makes bindings read the filled groups again.
            OnPropertyChanged(nameof(DiffNodeGroups));
        }

        public ObservableCollection<DiffNodeGroup> DiffNodeGroups {
            get {
                return _diffNodeGroups;
            }
        }

        public string Status {
            get {
                return _status;
            }
            set {
                // The setter raises PropertyChanged on every assignment, including when the value
                // is unchanged.
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        public Cognex.Designer.UI.Utils.ViewModelBase SelectedNode {
            get {
                return _selectedNode;
            }
            // Private, so only the selection handler can change what the detail pane shows.
            private set {
                _selectedNode = value;
                OnPropertyChanged(nameof(SelectedNode));
            }
        }

        public Cognex.Designer.UI.Utils.RelayCommand TreeviewSelectedItemChanged {
            get {
                // The command is created on the first get and then reused; the tree's selected
                // item arrives as the command parameter.
                return _treeviewSelectedItemChanged ?? (_treeviewSelectedItemChanged = new Cognex.Designer.UI.Utils.RelayCommand(param => OnTreeviewSelectedItemChanged(param)));
            }
        }

        public Cognex.Designer.UI.Utils.RelayCommand HelpButtonClick {
            get {
                // The command parameter is ignored; each execution opens a new help window.
                return _helpButtonClick ?? (_helpButtonClick = new Cognex.Designer.UI.Utils.RelayCommand(param => OpenHelpWindow()));
            }
        }

        public Cognex.Designer.UI.Utils.RelayCommand LicenseButtonClick {
            get {
                // The command parameter is ignored; each execution opens a new license window.
                return _licenseButtonClick ?? (_licenseButtonClick = new Cognex.Designer.UI.Utils.RelayCommand(param => OpenLicenseWindow()));
            }
        }

        private void OpenHelpWindow() {
            Diff.UI.HelpWindow helpWindow = new Diff.UI.HelpWindow();
            // ShowDialog is modal and blocks until the window closes.
            helpWindow.ShowDialog();
        }

        private void OpenLicenseWindow() {
            Diff.UI.LicenseWindow licenseWindow = new Diff.UI.LicenseWindow();
            licenseWindow.ShowDialog();
        }

        private void OnTreeviewSelectedItemChanged(object selectedItem) {
            // Any selection that isn't a DiffNode leaves SelectedNode unchanged.
            if (!(selectedItem is DiffNode))
                return;

            // The == on object compares references, so only the same instance held by the builder
            // counts as a match.
            DiffNode diffNode = _projectDiffBuilder.DiffNodes.FirstOrDefault(node => selectedItem == node);
            if (diffNode == null)
                return;

            // A DiffTree payload gets the tree diff view; payloads of any other type leave
            // SelectedNode as it was.
            if (diffNode.DiffData is Diff.UI.DiffTree diffTree)
                SelectedNode = new Diff.UI.TreeviewDiffControlViewModel(diffTree);

            // For a DiffFile, Data is cast to a list of diff-match-patch diffs, which throws
            // InvalidCastException if Data holds another type; the file name is used for both side
            // titles.
            if (diffNode.DiffData is Diff.UI.DiffFile diffFile)
                SelectedNode = new Diff.UI.FileDiffControlViewModel((List<DiffMatchPatch.Diff>) diffFile.Data,
                    "" + diffFile.Name, "" + diffFile.Name, Diff.UI.DiffColor.HighlightBackgroundColor);
        }
    }
}

namespace Cognex.Designer.ProjectDiff.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        /// <summary>
        /// Null until the ResourceManager getter first runs, then reused by every accessor.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// While null, lookups use the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Looks up resources by this base name in the assembly that defines Resources.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.ProjectDiff.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // A value set here applies to every later lookup through every accessor in this
                // class.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap cognex_icon {
            get {
                object obj = ResourceManager.GetObject("cognex_icon", resourceCulture);
                // GetObject returns null for a missing resource, and the cast then yields a null
                // Bitmap.
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ContentHidden {
            get {
                // GetString returns null when the key is missing for the culture and its
                // fallbacks.
                return ResourceManager.GetString("ContentHidden", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string EmptyCogToolBlock {
            get {
                return ResourceManager.GetString("EmptyCogToolBlock", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string FullDiffSplitDeclaration {
            get {
                return ResourceManager.GetString("FullDiffSplitDeclaration", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ImportZIPErrorFile {
            get {
                return ResourceManager.GetString("ImportZIPErrorFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ProtectedTasksFile {
            get {
                return ResourceManager.GetString("ProtectedTasksFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string ProtectedTasksFolder {
            get {
                return ResourceManager.GetString("ProtectedTasksFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string Protected {
            get {
                return ResourceManager.GetString("Protected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string UnprotectComponents {
            get {
                return ResourceManager.GetString("UnprotectComponents", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        public static string UnprotectTasks {
            get {
                return ResourceManager.GetString("UnprotectTasks", resourceCulture);
            }
        }
    }

}
