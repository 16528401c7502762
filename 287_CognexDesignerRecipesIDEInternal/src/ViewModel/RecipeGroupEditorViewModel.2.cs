/*
 * Holds the view model the recipe group editor is showing, either a group editor or a single
 * recipe configuration editor, and switches between them from a navigation path. NavigateTo splits
 * the path into a recipe name and an operation name and reuses the editor already shown where it
 * can. It leaves a recipe editor through its GoBackCommand and opens the named recipe through the
 * group editor's EditCommand. After each GoBackCommand the code checks whether CurrentViewModel
 * changed to learn whether leaving succeeded, and TryClose uses the same check.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Interfaces;
using System.Collections.Concurrent;
using System.Linq;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    /// <summary>
    /// Top level wrapper doc used for the the RecipeGroup editor
    /// </summary>
    internal class RecipeGroupEditorViewModel : NotifyObject, INavigationService
    {
        
        private object m_currentViewModel;
        private readonly IDialogService m_dialogService;
        private readonly IDeploymentService m_deploymentService;

        #region Constructors

        /// <summary>
        /// The services are stored without null checks and are passed to any group editor that
        /// NavigateTo builds later; in design mode an empty group editor is shown instead.
        /// </summary>
        public RecipeGroupEditorViewModel(IDialogService dialogService, IDeploymentService deploymentService)
        {
            if (Cognex.Designer.UI.Utils.WpfApplication.IsInDesignMode())
            {
                //create a new recipe group for design time.
                this.CurrentViewModel = new RecipeGroupViewModel();
            }
            this.m_dialogService = dialogService;
            this.m_deploymentService = deploymentService;
        }

        #endregion Constructors

        #region Public Properties

        public object CurrentViewModel
        {
            get
            {
                return this.m_currentViewModel;
            }

            set
            {
                this.m_currentViewModel = value;

                // The change notification is raised on every set, even when the same object is
                // assigned again.
                OnPropertyChanged(() => CurrentViewModel);
            }
        }

        #endregion Public Properties

        #region Public Methods
        public void NavigateTo(object subject, string path)
        {
            RecipeGroup recipeGroup = subject as RecipeGroup;

            if (recipeGroup == null)
            {
                //if we dont have a group then there is nothing to do.
                return;
            }

            RecipeGroupViewModel content = this.CurrentViewModel as RecipeGroupViewModel;

            RecipeConfigurationViewModel recipeConfigurationViewModel = this.CurrentViewModel as RecipeConfigurationViewModel;

            //either create a new group editor or reuse the existing one
            if (content == null && recipeConfigurationViewModel == null)
            {
                // An existing group editor is reused as it is; the recipeGroup argument only
                // builds a new editor when neither kind of editor is shown.
                content = new RecipeGroupViewModel(recipeGroup, this, this.m_dialogService, this.m_deploymentService);
            }

            string recipeName;
            string opName;

            this.UpdatePathSettings(path, out recipeName, out opName);

            if (recipeConfigurationViewModel != null)
            {
                // The names are compared with ordinal, case-sensitive equality, so navigating to
                // the recipe that is already open does nothing.
                if (recipeConfigurationViewModel.Model.Name == recipeName)
                {
                    //the requested recipe is already being edited.
                    return;
                }

                recipeConfigurationViewModel.GoBackCommand.Execute(null);

                // If the recipe editor is still current, leaving it was refused, so navigation
                // stops here.
                if (this.CurrentViewModel == recipeConfigurationViewModel)
                {
                    return;
                }

                // After going back, the recipe is looked up in the group editor that is now shown.
                content = this.CurrentViewModel as RecipeGroupViewModel;
            }

            if (content == null)
            {
                return;
            }

            RecipeConfigurationViewModel vModel = content.AvailableRecipes.FirstOrDefault(r => string.Equals(r.Name, recipeName));

            // A path with no recipe part, or one naming no recipe in AvailableRecipes, lands on
            // the group editor; for example, "Recipe1.Op2" with no Recipe1 available shows the
            // group.
            if (recipeName == null || vModel == null)
            {
                //no recipe selected so NAV to group editor.
                this.CurrentViewModel = content;
            }
            else
            {
                //edit the recipe with the recipe name.
                content.EditCommand.Execute(vModel);
            }
        }


        public bool TryClose()
        {
            RecipeConfigurationViewModel recipeConfigurationViewModel = this.CurrentViewModel as RecipeConfigurationViewModel;

            if (recipeConfigurationViewModel == null)
            {
                return true;
            }

            // A busy recipe editor blocks closing without any attempt to go back.
            if (recipeConfigurationViewModel.IsBusy)
            {
                return false;
            }

            //FINALLY - go back
            recipeConfigurationViewModel.GoBackCommand.Execute(null);

            // Returns true only if GoBackCommand actually replaced the recipe editor as the
            // current view model.
            return this.CurrentViewModel != recipeConfigurationViewModel;
        }

        #endregion Public Methods

        /// <summary>
        /// Splits on dots and drops empty entries: "Recipe1.Op2" gives Recipe1 and Op2, "Recipe1"
        /// gives Recipe1 and null, and null, empty or ".." leave both null; any parts after the
        /// second are ignored.
        /// </summary>
        private void UpdatePathSettings(string path, out string recipeName, out string opName)
        {
            recipeName = null;
            opName = null;

            if (path != null)
            {
                //path will be [recipename].[operationname]
                var paths = path.Split(new[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

                if (paths.Length > 0)
                {
                    recipeName = paths[0];
                    if (paths.Length > 1)
                    {
                        opName = paths[1];
                    }
                }
            }
        }
    }
}
