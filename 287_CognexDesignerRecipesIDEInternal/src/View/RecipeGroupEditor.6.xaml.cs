/*
 * Hosts a recipe group as an IDE document and delegates dirty tracking, saving and closing to the
 * view model the navigation service currently shows. A subject change either navigates to the
 * group or clears that view model. Dirty checks and saves look for a group view model first and
 * fall back to a configuration view model. A development-mode change applies pending edits.
 * Closing goes ahead only when the navigation service agrees. All these steps share the one
 * navigation service reference taken in the constructor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Diagnostics.Logging;
using System.Diagnostics.CodeAnalysis;

using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using System;
using System.Windows;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupEditor.xaml
    /// </summary>
	public partial class RecipeGroupEditor : DocumentEditor
    {
        #region Private Data Members
        INavigationService _navigationService;
        #endregion

        #region Private Methods
        static readonly ILogger _logger = LogManager.GetLogger(typeof(RecipeGroupEditor));
        #endregion

        #region Constructors

        public RecipeGroupEditor(IDevEnvModeProvider devEnvModeProvider, IDocumentExplorerService service)
        {
            InitializeComponent();
            // Bindings in the XAML under tgMain resolve against the editor's own properties.
            tgMain.DataContext = this;
            this.IconSource = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(Resources.Icon_Recipe));
            // The 'as' cast yields null if the explorer service does not implement
            // INavigationService. Every override below reads this field.
            _navigationService = service as INavigationService;
        }

        #endregion

        #region Public Methods
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "WPF reflects on the instance properties")]
        protected override bool GetHasContentChanged()
        {
            var groupVM = _navigationService.CurrentViewModel as RecipeGroupViewModel;
            RecipeConfigurationViewModel configVM;
            if (groupVM != null)
            {
                // A group view model with validation errors counts as changed even when it is not
                // dirty.
                return groupVM.IsDirty || groupVM.HasErrors;
            }
            else
            {
               
                // For a configuration, content counts as changed if the view model or its table is
                // dirty, has errors, or is busy. For example, a clean configuration that is still
                // busy returns true.
                configVM = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
                if (
                    (configVM != null)
                    && (
                        (configVM.IsDirty)
                        || (configVM.TableViewModel.IsDirty)
                        || (configVM.HasErrors)
                        || (configVM.IsBusy)
                       )
                    )
                {
                    return true;
                }
            }
            return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Unsaved edits are applied when the development mode changes, so they are not left
            // pending across the switch.
            if (ContentChanged)
            {
                SaveChanges();
            }
        }
        protected override bool SaveChanges()
        {
            var groupVM = _navigationService.CurrentViewModel as RecipeGroupViewModel;
            RecipeConfigurationViewModel configVM;
           
            // Success starts as true. If neither view model type is current, nothing executes and
            // the save reports success. Each ApplyCommand receives this object and may overwrite
            // Success.
            CommandResult result = new CommandResult(){Success = true};
            if (groupVM == null)
            {
                configVM = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
                if (configVM != null)
                {
                    configVM.ApplyCommand.Execute(result);
                }
            }
            else
            {
                groupVM.ApplyCommand.Execute(result);
            }
            
            // A Success cleared to null by the command is treated as a failed save.
            if (result.Success.HasValue)
            {
                return result.Success.Value;
            }
            return false;
        }

        protected override void OnClose()
        {
            // If TryClose returns false, base.OnClose is skipped and the document stays open.
            if(_navigationService.TryClose())
            base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
          
            var group = this.Subject as RecipeGroup;
            if(group != null)
            {
                _navigationService.NavigateTo(this.Subject, this.Path);
            }
            else
            {
                // A subject that is not a RecipeGroup, including null, clears the view model.
                // Dirty checks and saves then find nothing to act on.
                _navigationService.CurrentViewModel = null;
            }
        }
        #endregion

    }
}
