/*
 * Lets the user edit a C# script settings model's default references and default usings through
 * two observable lists. RefreshFromModel copies both lists from the model, leaving out any
 * reference path that the type provider's non-committed references mark for removal. The
 * constructor's subscription keeps that rule while the view is open by dropping paths as new
 * removal entries arrive. Apply writes the lists back through UpdateModel, and Cancel reloads them
 * from the model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.IDE;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Scripting.CSharp.Internal;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    /// <summary>
    /// View model for C# ide settings.
    /// </summary>
    [Export(typeof(CSharpSettingsViewModel))]
    internal class CSharpSettingsViewModel : ViewModelBase<CSharpScriptSettings>, IApplyCancelCommands
    {
        private readonly ICSharpTypeProvider _typeService;

        private RelayCommand _applyCommand;

        private RelayCommand _cancelCommand;

        private ObservableCollection<string> _defaultReferences;

        private ObservableCollection<string> _defaultUsings;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpSettingsViewModel"/> class.
        /// </summary>
        /// <param name="typeService"></param>
        [ImportingConstructor]
        public CSharpSettingsViewModel(ICSharpTypeProvider typeService)
        {
            _typeService = typeService;
            // The handler stays attached for the view model's lifetime, so removals queued in the
            // type provider after the lists are loaded also leave DefaultReferences.
            _typeService.NonCommitedReferences.CollectionChanged += AssembliesOnCollectionChanged;
        }

        /// <inheritdoc />
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(ApplyCommand_ExecuteDelegate, ApplyCommand_CanExecuteDelegate));

        /// <inheritdoc />
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommand_ExecuteDelegate));

        /// <summary>
        /// Default references on which scripts are built against.
        /// </summary>
        public ObservableCollection<string> DefaultReferences
        {
            get { return _defaultReferences; }
            set
            {
                _defaultReferences = value;
                // Change is raised on each replacement because RefreshFromModel assigns a new
                // collection instead of clearing the old one, so bindings must move to the new
                // instance.
                OnPropertyChanged(nameof(DefaultReferences));
            }
        }

        /// <summary>
        /// Default using statements prepended to each script.
        /// </summary>
        public ObservableCollection<string> DefaultUsings
        {
            get { return _defaultUsings; }
            set
            {
                _defaultUsings = value;
                OnPropertyChanged(nameof(DefaultUsings));
            }
        }

        private void AssembliesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added entries are inspected; a Remove or Reset on the provider's collection
            // carries no new items and changes nothing here.
            if (e.NewItems == null)
                return;

            // Entries marked Add are ignored; a Remove entry deletes its path, and a path not in
            // the list is left alone since Remove then just returns false.
            foreach (NonCommitedAssembly newItem in e.NewItems)
                if (newItem.Modified == AddRemove.Remove)
                    DefaultReferences.Remove(newItem.Path);
        }

        /// <inheritdoc />
        public override void RefreshFromModel()
        {
            // Example: model references A.dll and B.dll with a pending Remove entry for B.dll give
            // a list holding only A.dll; paths match by exact string equality.
            DefaultReferences = new ObservableCollection<string>(Model.DefaultReferences.Where(a => !_typeService.NonCommitedReferences.Any(q => q.Modified == AddRemove.Remove && a==q.Path)));
            DefaultUsings = new ObservableCollection<string>(Model.DefaultUsings);
        }

        /// <inheritdoc />
        public override CSharpScriptSettings UpdateModel(bool updateOrCreate = true)
        {
            // Both lists are copied into the model, so later edits to the observable collections
            // reach it only on the next apply.
            Model.DefaultReferences = DefaultReferences.ToArray();
            Model.DefaultUsings = new List<string>(DefaultUsings);

            return Model;
        }

        private void ApplyCommand_ExecuteDelegate(object obj)
        {
            UpdateModel();
        }

        private bool ApplyCommand_CanExecuteDelegate(object obj)
        {
            // Apply is offered only while the base view model reports no error.
            return !HasError;
        }

        private void CancelCommand_ExecuteDelegate(object obj)
        {
            // Cancel drops unapplied edits by rebuilding both lists from the model, which also
            // applies the pending-removal filter again.
            RefreshFromModel();
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property passes, with an empty message.
            errorMessage = "";

            return true;
        }
    }
}
