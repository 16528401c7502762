/*
 * Edits the list of external assembly references shown in a settings view by staging each add or
 * remove as a NonCommitedAssembly entry in the type provider, rather than changing references
 * directly. RefreshFromModel builds the shown list from the model plus staged additions, and a
 * CollectionChanged handler on the staged list keeps it in step afterward. Files picked in a
 * dialog are validated before they are staged. Apply commits the staged changes and loads each
 * returned assembly file, Cancel rolls them back, and UpdateModel writes the shown list into the
 * model.
 */
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    [Export(typeof(ExternalAssemblyReferenceSettingsViewModel))]
    public class ExternalAssemblyReferenceSettingsViewModel : ViewModelBase<ExternalAssemblyReferenceSettings>, IApplyCancelCommands, IDependentView
    {
        #region Fields
        /// <summary>
        /// Paths shown in the view; ReferencedAssemblies exposes this as a plain enumerable.
        /// </summary>
        private readonly ObservableCollection<string> referencedAssemblies = new ObservableCollection<string>();
        private readonly ICSharpTypeProvider typeProvider;
        private ICommand addAssemblyCommand;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        private ICommand removeAssemblyCommand;
        private string selectedAssembly;
        #endregion Fields

        #region Lifecycle and Commands Ops        
        [ImportingConstructor()]
        public ExternalAssemblyReferenceSettingsViewModel(ICSharpTypeProvider typeService)
        {
            typeProvider = typeService;
            // The subscription comes before the replay loop, so any later change to the staged
            // list also updates the shown list.
            typeProvider.NonCommitedReferences.CollectionChanged += NonCommitedReferencesChanged;
            // Replays the staged entries that exist at construction; removing a path that is not
            // in the list does nothing.
            foreach (NonCommitedAssembly i in typeProvider.NonCommitedReferences)
            {
                if (i.Modified == AddRemove.Remove)
                {
                    referencedAssemblies.Remove(i.Path);
                }
                else if (i.Modified == AddRemove.Add)
                {
                    referencedAssemblies.Add(i.Path);
                }
            }
        }

        private void AddNewAssemblies(IEnumerable<string> assemblies)
        {
            // Assemblies that are part of the install are referenced by file name
            List<string> fullAssemblies = assemblies.ToList();
            // Rewriting entries in place keeps each one at its index, so validation and the checks
            // below all compare the same strings.
            for (int i = 0; i < fullAssemblies.Count; i++)
            {
                var current = fullAssemblies[i];
                if (ScriptReferenceList.IsAssemblyPartOfDesignerInstall(current))
                {
                    fullAssemblies[i] = System.IO.Path.GetFileName(current);
                }
            }
            // Add new References
            var results = typeProvider.ValidateAssemblies(fullAssemblies);
            // Already-loaded means the picked paths already shown (exact, case-sensitive match)
            // plus those the provider reports, with duplicates dropped by Union.
            List<string> alreadyLoaded = ReferencedAssemblies.Where(p => fullAssemblies.Contains(p)).Union(results.AlreadyLoadedAssemblies).ToList();

            // Any invalid file blocks the whole batch with an error. Otherwise, any already-loaded
            // file blocks it with a message. Only a batch that passes both checks is staged. Each
            // message lists at most 10 names and adds an extra line when there are more than 10.
            if (results.NonValidAssemblies.Any())
            {
                MessageBoxHelper.ShowError(
                    string.Format(Properties.Resources.TheFollowingFilesAreNotValidNetAssemblies01,
                        string.Join(Environment.NewLine, results.NonValidAssemblies.Take(10)),
                        results.NonValidAssemblies.Count > 10 ? Environment.NewLine + Properties.Resources.And10MoreEllipses : ""),
                    Properties.Resources.InvalidAssemblies);
            }
            else if (alreadyLoaded.Any())
            {
                MessageBoxHelper.ShowInformation(
                    string.Format(Properties.Resources.TheFollowingAssembliesAreAlreadyLoaded01,
                        string.Join(Environment.NewLine, alreadyLoaded.Take(10)),
                        alreadyLoaded.Count > 10 ? Environment.NewLine + Properties.Resources.And10MoreEllipses : ""),
                    Properties.Resources.AssembliesAlreadyLoaded);
            }
            else
            {
                // Paths the provider lists in ExternalAssembliesToRemove are also staged here as
                // additions.
                foreach (var assemblyPath in results.ValidAssemblies.Union(results.ExternalAssembliesToRemove))
                {
                    // Case-sensitive match, unlike the case-insensitive check on the shown list
                    // below; SingleOrDefault throws if two staged entries share the path.
                    var current = typeProvider.NonCommitedReferences.SingleOrDefault(p => p.Path == assemblyPath);
                    if (current == null)
                    {
                        current = new NonCommitedAssembly { Modified = AddRemove.Add, Path = assemblyPath };
                        // Adding raises CollectionChanged, and the handler then shows the path, so
                        // the Any check below keeps it from being listed twice.
                        typeProvider.NonCommitedReferences.Add(current);
                    }
                    // An existing entry staged as Remove is flipped to Add; setting the property
                    // raises no collection event, so the path is shown directly below.
                    current.Modified = AddRemove.Add;
                    if (!referencedAssemblies.Any(p => p.Equals(assemblyPath, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        referencedAssemblies.Add(assemblyPath);
                    }
                }
            }
        }

        /// <summary>
        /// A new Add entry shows its path and a new Remove entry hides it; a dropped Add entry
        /// hides its path and a dropped Remove entry shows it again.
        /// </summary>
        private void NonCommitedReferencesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (NonCommitedAssembly newItem in e.NewItems)
                {
                    if (newItem.Modified == AddRemove.Add && !referencedAssemblies.Contains(newItem.Path))
                    {
                        referencedAssemblies.Add(newItem.Path);
                    }
                    else if (newItem.Modified == AddRemove.Remove)
                    {
                        referencedAssemblies.Remove(newItem.Path);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (NonCommitedAssembly item in e.OldItems)
                {
                    if (item.Modified == AddRemove.Add)
                    {
                        referencedAssemblies.Remove(item.Path);
                    }
                    else if (item.Modified == AddRemove.Remove && !referencedAssemblies.Contains(item.Path))
                    {
                        referencedAssemblies.Add(item.Path);
                    }
                }
            }
        }

        private void AddAssemblyCommandHandler(object parameter)
        {
            var d = new OpenFileDialog()
            {
                Multiselect = true,
                Filter = Properties.Resources.DotNetAssembliesFilter
            };
            // ShowDialog returns a nullable bool; both null and false (cancelled) add nothing.
            if (d.ShowDialog() ?? false)
            {
                AddNewAssemblies(d.FileNames);
            }
        }

        private void ApplyCommandHandler(object parameter)
        {
            // Each definition returned by the commit has its file loaded into the running process
            // by path.
            foreach (var def in typeProvider.CommitReferenceChanges())
            {
                System.Reflection.Assembly.LoadFile(def.AssemblyPath);
            }
        }

        private void CancelCommandHandler(object parameter)
        {
            typeProvider.RollbackReferenceChanges();
        }

        private void RemoveAssemblyCommandHandler(object parameter)
        {
            // ReferencedAssemblies returns the readonly field, so in practice only a missing
            // selection returns early.
            if (ReferencedAssemblies == null || SelectedAssembly == null)
            {
                return;
            }
            // The selection is captured before the list changes, so the steps below use this path
            // even if the property changes meanwhile.
            string toBeRemoved = SelectedAssembly;
            referencedAssemblies.Remove(toBeRemoved);
            // Case-insensitive match; SingleOrDefault throws if more than one staged entry
            // matches.
            var current = typeProvider.NonCommitedReferences.SingleOrDefault(p => p.Path.Equals(toBeRemoved, StringComparison.InvariantCultureIgnoreCase));
            if (current != null)
            {
                // An existing entry is taken out and re-added below as Remove, so the handler sees
                // an OldItems event and then a NewItems event. Each event hides the path again.
                typeProvider.NonCommitedReferences.Remove(current);
            }
            else
            {
                current = new NonCommitedAssembly()
                {
                    Modified = AddRemove.Remove
                };
                current.Path = toBeRemoved;
            }
            current.Modified = AddRemove.Remove;
            // However the entry was found, the path ends with one staged entry marked Remove.
            typeProvider.NonCommitedReferences.Add(current);
            SelectedAssembly = null;
        }
        #endregion Lifecycle and Commands Ops
        #region Public Properties
        /// <summary>
        /// Each command is created on first access and cached in its field.
        /// </summary>
        public ICommand AddAssemblyCommand => addAssemblyCommand ?? (addAssemblyCommand = new RelayCommand(AddAssemblyCommandHandler));
        public ICommand ApplyCommand => applyCommand ?? (applyCommand = new RelayCommand(ApplyCommandHandler));
        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(CancelCommandHandler));
        public string PostRequisites => null;
        public string PreRequisites => CSharpScriptSettings.SettingsKey;
        public IEnumerable<string> ReferencedAssemblies => referencedAssemblies;
        public ICommand RemoveAssemblyCommand => removeAssemblyCommand ?? (removeAssemblyCommand = new RelayCommand(RemoveAssemblyCommandHandler));
        public string SelectedAssembly
        {
            get
            {
                return selectedAssembly;
            }
            set
            {
                selectedAssembly = value;
                OnPropertyChanged(nameof(SelectedAssembly));
            }
        }
        #endregion Public Properties
        #region Model Operations
        /// <summary>
        /// Lists model references first, then the staged Add paths. Staged Remove entries are not
        /// consulted, and no duplicate check is made.
        /// </summary>
        public override void RefreshFromModel()
        {
            referencedAssemblies.Clear();
            foreach (string n in Model.ExternalReferences)
            {
                referencedAssemblies.Add(n);
            }
            foreach (NonCommitedAssembly m in typeProvider.NonCommitedReferences)
            {
                if (m.Modified == AddRemove.Add)
                {
                    referencedAssemblies.Add(m.Path);
                }
            }
        }

        /// <summary>
        /// Throws when no model is attached; otherwise replaces the model's references with a copy
        /// of the shown list, staged additions included.
        /// </summary>
        public override ExternalAssemblyReferenceSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                throw new NullReferenceException(Properties.Resources.UpdateModelCalledOnNull);
            }
            Model.SetReferences(referencedAssemblies.ToList());

            return Model;
        }

        /// <summary>
        /// Every property passes, with an empty error message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = "";
            return true;
        }
        #endregion Model Operations
    }
}
