namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    using System;
    using System.Linq;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Recipes.Internal;
    using Cognex.Designer.Recipes.IDE.Internal.Utils;
    using Cognex.Designer.Remote;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Core;

    /// <summary>
    /// View model for the recipe group.
    /// </summary>
    internal class RecipeGroupEditorViewModel : NotifyObject, INavigationService
    {
        private readonly IDialogService dialogService;
        private readonly IDeploymentService deploymentService;
        private readonly ISystemInformation systemInformation;

        private object currentViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroupEditorViewModel" /> class.
        /// </summary>
        /// <param name="dialogService">The dialog service.</param>
        /// <param name="deploymentService">The deployment service.</param>
        /// <param name="systemInformation">The system information.</param>
        public RecipeGroupEditorViewModel(IDialogService dialogService, IDeploymentService deploymentService, ISystemInformation systemInformation)
        {
            this.dialogService = dialogService;
            this.systemInformation = systemInformation;
            this.deploymentService = deploymentService;

            if (WpfApplication.IsInDesignMode())
            {
                this.CurrentViewModel = new RecipeGroupViewModel();
                return;
            }
        }

        /// <summary>
        /// Gets the current view model that is shown.
        /// </summary>
        public object CurrentViewModel
        {
            get
            {
                return this.currentViewModel;
            }

            set
            {
                this.currentViewModel = value;
                this.OnPropertyChanged(() => this.CurrentViewModel);
            }
        }

        /// <summary>
        /// Navigate to the subject given by type and path.
        /// </summary>
        /// <param name="subject">The subject to navigate to.</param>
        /// <param name="path">The path navigate to.</param>
        public void NavigateTo(object subject, string path)
        {
            var recipeGroup = subject as RecipeGroup;

            if (recipeGroup == null)
            {
                return;
            }

            var recipeSelectionDlg = this.CurrentViewModel as RecipeGroupViewModel;
            var recipeConfigDlg = this.CurrentViewModel as RecipeConfigurationViewModel;

            if (recipeSelectionDlg == null && recipeConfigDlg == null)
            {
                // A fresh list view is built only when nothing recognisable is shown yet. It
                // becomes current only below, or through EditCommand.
                recipeSelectionDlg = new RecipeGroupViewModel(recipeGroup, this, this.dialogService, this.deploymentService, this.systemInformation);
            }

            // Only the recipe name is used. The field part is discarded.
            this.SplitPath(path, out string recipeName, out _);

            if (recipeConfigDlg != null)
            {
                if (recipeConfigDlg.Model.Name == recipeName)
                {
                    // Already showing that recipe
                    return;
                }

                recipeConfigDlg.GoBackCommand.Execute(null);

                // GoBackCommand may leave the configuration view in place. If CurrentViewModel is
                // still the same object, navigation stops here and that recipe stays open.
                if (this.CurrentViewModel == (object)recipeConfigDlg)
                {
                    return;
                }

                // The list view is taken from whatever GoBackCommand made current. If that is not
                // a RecipeGroupViewModel, the check below ends navigation.
                recipeSelectionDlg = this.CurrentViewModel as RecipeGroupViewModel;
            }

            if (recipeSelectionDlg == null)
            {
                return;
            }

            // The match is exact and case-sensitive, so the first recipe with that name wins.
            var selectedRecipe = recipeSelectionDlg.AvailableRecipes.FirstOrDefault(r => string.Equals(r.Name, recipeName));

            // A null name comes from a null, empty or all-dot path. A name that matches no recipe
            // also falls back to the list.
            if (recipeName == null || selectedRecipe == null)
            {
                // Just switch back to the selection dialog so the user can select a recipe
                this.CurrentViewModel = recipeSelectionDlg;
                return;
            }

            // Open the recipe configuration dialog
            recipeSelectionDlg.EditCommand.Execute(selectedRecipe);
        }

        /// <summary>
        /// Close the RecipeGroupEditorViewModel.
        /// </summary>
        /// <returns>True if it has closed.</returns>
        public bool TryClose()
        {
            if (this.CurrentViewModel is RecipeConfigurationViewModel recipeViewModel)
            {
                // A busy recipe blocks closing before any attempt to go back.
                if (recipeViewModel.IsBusy)
                {
                    return false;
                }

                recipeViewModel.GoBackCommand.Execute(null);

                // Closing counts as successful only if going back actually replaced the
                // configuration view.
                if (this.CurrentViewModel == (object)recipeViewModel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Splits a navigation path into the recipe name and the field name.
        /// </summary>
        /// <param name="path">The path to split.</param>
        /// <param name="recipeName">The recipe name, or null.</param>
        /// <param name="fieldName">The field name, or null.</param>
        private void SplitPath(string path, out string recipeName, out string fieldName)
        {
            recipeName = null;
            fieldName = null;

            if (path == null)
            {
                return;
            }

            // Empty segments are dropped, and anything past the second part is ignored. For
            // example, "R1.Gain.X" gives "R1" and "Gain", "..R1" gives "R1", and "" or "." leaves
            // both null.
            string[] pathParts = path.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            if (pathParts.Length != 0)
            {
                recipeName = pathParts[0];
            }

            if (pathParts.Length > 1)
            {
                fieldName = pathParts[1];
            }
        }
    }
}
