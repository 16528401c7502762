/*
 * Lets a settings view edit the default assembly references and using directives of C# script
 * settings. RefreshFromModel copies the model's lists into observable collections and leaves out
 * references that the type provider has pending for removal. UpdateModel writes the edited
 * collections back. The Apply and Cancel commands call these two methods. The constructor
 * subscribes to the provider's uncommitted references, so the reference list stays in step while
 * the view is open.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Composition;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    [Export(typeof(CSharpSettingsViewModel))]
    internal class CSharpSettingsViewModel : ViewModelBase<CSharpScriptSettings>, IApplyCancelCommands
    {
        private readonly ICSharpTypeProvider _typeService;
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;
        private ObservableCollection<string> _defaultReferences;
        private ObservableCollection<string> _defaultUsings;

        [ImportingConstructor]
        public CSharpSettingsViewModel(ICSharpTypeProvider typeService)
        {
            _typeService = typeService;
            _typeService.NonCommitedReferences.CollectionChanged += NonCommitedReferences_CollectionChanged;
        }

        public ICommand ApplyCommand
        {
            // The command is created on first access and reused; Apply runs UpdateModel and is
            // enabled only while HasError is false.
            get { return _applyCommand = _applyCommand ?? new RelayCommand(_ => UpdateModel(), _ => !HasError); }
        }

        public ICommand CancelCommand
        {
            // Cancel discards unapplied edits by rebuilding both collections from the model.
            get { return _cancelCommand = _cancelCommand ?? new RelayCommand(_ => RefreshFromModel()); }
        }

        public ObservableCollection<string> DefaultReferences
        {
            get { return _defaultReferences; }
            set
            {
                _defaultReferences = value;
                OnPropertyChanged(nameof(DefaultReferences));
            }
        }

        public ObservableCollection<string> DefaultUsings
        {
            get { return _defaultUsings; }
            set
            {
                _defaultUsings = value;
                OnPropertyChanged(nameof(DefaultUsings));
            }
        }

        public override void RefreshFromModel()
        {
            // Example: the model holds references A and B, and the provider has a pending Remove
            // entry for B, so only A is shown; pending Add entries do not filter anything.
            DefaultReferences = new ObservableCollection<string>(
                Model.DefaultReferences.Where(x => !_typeService.NonCommitedReferences.Any(q => q.Modified == AddRemove.Remove &&
                                                                              x == q.Path)));
            DefaultUsings = new ObservableCollection<string>(Model.DefaultUsings);
        }

        public override CSharpScriptSettings UpdateModel(bool updateOrCreate = true)
        {
            // Both lists are copied, so edits made after Apply do not reach the model until it is
            // applied again.
            Model.DefaultUsings = new List<string>(DefaultUsings);
            Model.DefaultReferences = DefaultReferences.ToArray();

            return Model;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property is reported valid with an empty message.
            errorMessage = String.Empty;
            return true;
        }

        private void NonCommitedReferences_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Remove and Reset notifications carry no NewItems, so only newly added pending
            // entries are handled.
            if (e.NewItems == null) return;
            // A new pending removal drops its path from the displayed references; pending
            // additions are ignored here.
            foreach (NonCommitedAssembly item in e.NewItems)
                if (item.Modified == AddRemove.Remove)
                    _defaultReferences.Remove(item.Path);
        }
    }
}
