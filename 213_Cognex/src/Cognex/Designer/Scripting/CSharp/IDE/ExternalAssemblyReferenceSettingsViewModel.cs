/*
 * Edits the external assembly reference list shown in the C# scripting settings, laying pending
 * changes from the type provider over the committed model list. Adds and removes are recorded as
 * NonCommitedAssembly entries in the provider's NonCommitedReferences collection. A
 * CollectionChanged handler mirrors each entry added to or dropped from that collection into the
 * displayed list. Apply commits those entries and loads each returned assembly file, Cancel rolls
 * them back, and UpdateModel writes the displayed list into the model.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.CSharp.IDE {
    /// <summary>
    /// Exported through MEF under its own type, so composition supplies the ICSharpTypeProvider
    /// through the importing constructor.
    /// </summary>
    [Export(typeof(ExternalAssemblyReferenceSettingsViewModel))]
    public class ExternalAssemblyReferenceSettingsViewModel : ViewModelBase<ExternalAssemblyReferenceSettings>, IApplyCancelCommands, IDependentView {
        /// <summary>
        /// Displayed paths: committed model references plus pending adds, and the sole backing
        /// store of ReferencedAssemblies.
        /// </summary>
        private readonly ObservableCollection<string> referencedAssemblies;
        private readonly ICSharpTypeProvider typeService;
        private ICommand addAssemblyCommand;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        private ICommand removeAssemblyCommand;
        private string selectedAssembly;

        [ImportingConstructor]
        public ExternalAssemblyReferenceSettingsViewModel(ICSharpTypeProvider typeService) {
            referencedAssemblies = new ObservableCollection<string>();

            this.typeService = typeService;

            // Replays, in collection order, pending entries that already exist when this view
            // model is created.
            foreach (var nonCommitedAssembly in this.typeService.NonCommitedReferences) {
                if (nonCommitedAssembly.Modified == AddRemove.Add) {
                    referencedAssemblies.Add(nonCommitedAssembly.Path);
                } else if (nonCommitedAssembly.Modified == AddRemove.Remove) {
                    referencedAssemblies.Remove(nonCommitedAssembly.Path);
                }
            }

            // Subscribed after the replay so the entries above are not applied twice; later
            // changes arrive through the handler.
            this.typeService.NonCommitedReferences.CollectionChanged += NonCommitedReferencesCollectionChanged;
        }

        public ICommand AddAssemblyCommand {
            // Each command is created on first access and reused afterwards.
            get { return addAssemblyCommand ?? (addAssemblyCommand = new RelayCommand(AddAssembly)); }
        }

        public ICommand ApplyCommand {
            get { return applyCommand ?? (applyCommand = new RelayCommand(Apply)); }
        }

        public ICommand CancelCommand {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(Cancel)); }
        }

        public string PostRequisites {
            get {
                return null;
            }
        }

        /// <summary>
        /// Names the C# script settings key as the prerequisite of this view, while PostRequisites
        /// reports none.
        /// </summary>
        public string PreRequisites {
            get {
                return CSharpScriptSettings.SettingsKey;
            }
        }

        public IEnumerable<string> ReferencedAssemblies {
            get { return referencedAssemblies; }
        }

        public ICommand RemoveAssemblyCommand {
            get { return removeAssemblyCommand ?? (removeAssemblyCommand = new RelayCommand(RemoveAssembly)); }
        }

        public string SelectedAssembly {
            get {
                return selectedAssembly;
            }
            set {
                selectedAssembly = value;
                OnPropertyChanged(nameof(SelectedAssembly));
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch: committed references first, then pending adds appended
        /// after them; pending removes are skipped, not subtracted.
        /// </summary>
        public override void RefreshFromModel() {
            referencedAssemblies.Clear();
            foreach (var externalReference in Model.ExternalReferences) {
                referencedAssemblies.Add(externalReference);
            }
            foreach (var nonCommitedAssembly in typeService.NonCommitedReferences) {
                if (nonCommitedAssembly.Modified != AddRemove.Add) {
                    continue;
                }
                referencedAssemblies.Add(nonCommitedAssembly.Path);
            }
        }

        /// <summary>
        /// Copies the displayed list, pending adds included, into the model as a new list; a
        /// missing model raises NullReferenceException with a resource message and nothing is
        /// written.
        /// </summary>
        public override ExternalAssemblyReferenceSettings UpdateModel(bool updateOrCreate = true) {
            if (Model == null) {
                throw new System.NullReferenceException(Resources.ExternalAssemblyReferenceSettingsModelShouldNotBeNull);
            }
            Model.SetReferences(ReferencedAssemblies.ToList());

            return Model;
        }

        /// <summary>
        /// Accepts every property with an empty error message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage) {
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Validates the picked files as one batch and returns without any change if any file is
        /// invalid or already referenced.
        /// </summary>
        private void AddAssemblyFromPath(IEnumerable<string> filePaths) {
            var selectedFiles = filePaths.ToList();
            for (var i = 0; i < selectedFiles.Count; i++) {
                var file = selectedFiles[i];
                // Assemblies inside the Designer install are kept by file name only, so a full
                // path ending in Foo.dll becomes Foo.dll and the duplicate checks below compare
                // that form.
                if (ScriptReferenceList.IsAssemblyPartOfDesignerInstall(file)) {
                    //normalized path to file name
                    selectedFiles[i] = System.IO.Path.GetFileName(file);
                }
            }
            var assemblyValidationResult = typeService.ValidateAssemblies(selectedFiles);
            // A file counts as already loaded if its exact string is in the displayed list or the
            // type provider reports it; Union drops repeats.
            var alreadyLoadedAssemblies = ReferencedAssemblies.Where(p => selectedFiles.Contains(p)).Union(assemblyValidationResult.AlreadyLoadedAssemblies).ToList();
            if (assemblyValidationResult.NonValidAssemblies.Any()) {
                // Shows at most 10 names plus a line with ... when there are more, so 12 invalid
                // files show 10 names and then ...
                MessageBoxHelper.ShowError($"{string.Format(Resources.TheFollowingFilesAreNotValidNetAssemblies01, string.Join(Environment.NewLine, assemblyValidationResult.NonValidAssemblies.Take(10)), assemblyValidationResult.NonValidAssemblies.Count > 10 ? Environment.NewLine + "..." : "")}", Resources.InvalidAssemblies);
                return;
            }
            if (alreadyLoadedAssemblies.Any()) {
                MessageBoxHelper.ShowInformation(string.Format(Resources.TheFollowingAssembliesAreAlreadyLoaded01, string.Join(Environment.NewLine, alreadyLoadedAssemblies.Take(10)), alreadyLoadedAssemblies.Count > 10 ? Environment.NewLine + "..." : ""), Resources.AssembliesAlreadyLoaded);
                return;
            }
            
            // Files in ExternalAssembliesToRemove are handled the same as valid ones and become
            // pending adds.
            foreach (var valid in assemblyValidationResult.ValidAssemblies.Union(assemblyValidationResult.ExternalAssembliesToRemove)) {
                // Exact-path lookup; SingleOrDefault throws if two pending entries share the path.
                // Adding a new entry raises CollectionChanged, and the handler already puts the
                // path in the list.
                var nonComitted = typeService.NonCommitedReferences.SingleOrDefault(p => p.Path == valid);
                if (nonComitted == null) {
                    nonComitted = new NonCommitedAssembly { Modified = AddRemove.Add, Path = valid };
                    typeService.NonCommitedReferences.Add(nonComitted);
                }
                // Turns an existing pending Remove into a pending add; this in-place change raises
                // no collection event.
                nonComitted.Modified = AddRemove.Add;
                // The case-insensitive check keeps the path from appearing twice when the handler
                // has already added it.
                if (!ReferencedAssemblies.Any(p => p.Equals(valid, System.StringComparison.InvariantCultureIgnoreCase))) {
                    referencedAssemblies.Add(valid);
                }
            }
        }

        /// <summary>
        /// A new Add entry shows its path and a new Remove entry hides it, while a dropped entry
        /// has its effect undone. Modified is read when the event fires, so later in-place changes
        /// to an entry are not reflected.
        /// </summary>
        private void NonCommitedReferencesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {

            if (e.NewItems != null) {
                foreach (NonCommitedAssembly item in e.NewItems) {
                    if (item.Modified == AddRemove.Add) {
                        if (!referencedAssemblies.Contains(item.Path)) {
                            referencedAssemblies.Add(item.Path);
                        }
                    } else if (item.Modified == AddRemove.Remove) {
                        referencedAssemblies.Remove(item.Path);
                    }
                }
            }

            if (e.OldItems == null) {
                return;
            }
            foreach (NonCommitedAssembly item in e.OldItems) {
                if (item.Modified == AddRemove.Add) {
                    referencedAssemblies.Remove(item.Path);
                } else if (item.Modified == AddRemove.Remove) {
                    if (!referencedAssemblies.Contains(item.Path)) {
                        referencedAssemblies.Add(item.Path);
                    }
                }
            }
        }

        private void OpenFileDialog() {
            var openFileDialog = new OpenFileDialog {
                Multiselect = true,
                Filter = Resources.DesignerScriptAssembliesDllDllLibraryDllAssembly
            };

            var result = openFileDialog.ShowDialog();

            // A cancelled or closed dialog gives null or false, so nothing is added.
            if (!result.GetValueOrDefault()) {
                return;
            }

            AddAssemblyFromPath(openFileDialog.FileNames);
        }

        private void Apply(object a) {
            // Commits the pending changes and loads each returned assembly from its path with
            // Assembly.LoadFile.
            foreach (var custom in typeService.CommitReferenceChanges()) {
                System.Reflection.Assembly.LoadFile(custom.AssemblyPath);
            }
        }

        private void Cancel(object obj) {
            // Rollback is left to the type provider; the displayed list follows only if that
            // alters NonCommitedReferences and so raises CollectionChanged.
            typeService.RollbackReferenceChanges();
        }

        private void AddAssembly(object a) {
            OpenFileDialog();
        }

        private void RemoveAssembly(object obj) {
            RemoveSelectedAssembly();
        }

        private void RemoveSelectedAssembly() {
            // With no selection there is nothing to remove.
            if (ReferencedAssemblies == null || SelectedAssembly == null) {
                return;
            }

            var path = SelectedAssembly;
            referencedAssemblies.Remove(path);

            // Case-insensitive lookup, unlike the exact match used when adding.
            var oldNonCommited = typeService.NonCommitedReferences.SingleOrDefault(p => p.Path.Equals(path, System.StringComparison.InvariantCultureIgnoreCase));

            if (oldNonCommited == null) {
                oldNonCommited = new NonCommitedAssembly {
                    Modified = AddRemove.Remove,
                    Path = path
                };
            } else {
                // Removing the entry raises CollectionChanged with it as an old item: a pending
                // Add has its path removed again, while a pending Remove briefly restores it.
                typeService.NonCommitedReferences.Remove(oldNonCommited);
            }

            oldNonCommited.Modified = AddRemove.Remove;
            // Re-adding the entry as Remove makes the handler drop the path from the list, so the
            // result is a pending remove whether the path was committed, a pending add or already
            // a pending remove.
            typeService.NonCommitedReferences.Add(oldNonCommited);
            // Clearing the selection raises PropertyChanged so the view drops the removed item.
            SelectedAssembly = null;
        }
    }
}
