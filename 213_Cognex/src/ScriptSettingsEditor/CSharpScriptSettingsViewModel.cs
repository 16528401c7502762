/*
 * Edits the C# script default references and using directives as observable string lists copied
 * from the model. RefreshFromModel fills the lists, leaving out reference paths that TypeService
 * marks as pending removal, and UpdateModel writes them back to the model. Cancel reloads from the
 * model and drops the edits; Apply writes back only while HasError is false.
 */
namespace ScriptSettingsEditor
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Scripting.CSharp.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Model for the C# script language settings UI
    /// </summary>
    internal class CSharpScriptSettingsViewModel :
        ViewModelBase<CSharpScriptSettings>,
        IApplyCancelCommands
    {
        private RelayCommand applyCommand;

        private RelayCommand cancelCommand;

        private ObservableCollection<string> defaultReferences;

        private ObservableCollection<string> defaultUsings;
        
        /// <summary>
        /// Only newly added entries are checked; an entry marked Remove drops its path from the
        /// edited list, and other entries are left alone here.
        /// </summary>
        private void OnNonCommitedReferencesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (NonCommitedAssembly assembly in e.NewItems)
                {
                    if (assembly.Modifed == AddRemove.Remove)
                    {
                        // A path that is not in the list is simply not removed, and if it appears
                        // twice only its first occurrence goes.
                        defaultReferences.Remove(assembly.Path);
                    }
                }
            }
        }
        
        public ObservableCollection<string> DefaultUsings
        {
            get
            {
                return defaultUsings;
            }

            set
            {
                defaultUsings = value;
                OnPropertyChanged(nameof(DefaultUsings));
            }
        }

        public ObservableCollection<string> DefaultReferences
        {
            get
            {
                return defaultReferences;
            }

            set
            {
                defaultReferences = value;
                OnPropertyChanged(nameof(DefaultReferences));
            }
        }

        /// <summary>
        /// Both commands are created on first access, and the same instance is returned afterwards.
        /// </summary>
        public System.Windows.Input.ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand(h => { RefreshFromModel(); }));

        public System.Windows.Input.ICommand ApplyCommand => applyCommand ?? (applyCommand = new RelayCommand(h => { UpdateModel(); }, h => !HasError));

        public override CSharpScriptSettings UpdateModel(bool notify = true)
        {
            // Both lists are written as fresh copies, so later edits to the view model's lists
            // don't reach the model until the next apply.
            Model.DefaultReferences = DefaultReferences.ToArray();
            Model.DefaultUsings = new List<string>(DefaultUsings);
            return Model;
        }

        public override void RefreshFromModel()
        {
            // For example, model references A and B, with B pending removal, give an edited list
            // of just A.
            DefaultReferences = new ObservableCollection<string>(
                Model.DefaultReferences.Where(p => !TypeService.NonCommitedReferences.Any(q => q.Modifed == AddRemove.Remove && p == q.Path)));
            DefaultUsings = new ObservableCollection<string>(Model.DefaultUsings);
        }

        protected override bool ValidateProperty(string propertyName, out string error)
        {
            error = string.Empty;
            return true;
        }

        protected override bool ValidateAll(out string error)
        {
            return base.ValidateAll(out error);
        }
    }
}
