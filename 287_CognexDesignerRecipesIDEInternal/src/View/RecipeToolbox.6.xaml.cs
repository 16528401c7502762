/*
 * Configures the embedded Browser control to list register components, filtered by write access
 * and by whether each one can become a recipe ingredient. When the active subject changes, the
 * browser's zone follows the subject's handle zone, or is cleared when the subject is not an
 * application component. Once loaded, keyboard focus goes to the browser's search box.
 */
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeToolbox : EditorContent
    {
        public RecipeToolbox(IDevEnvModeProvider modeProvider, IRegister register, IBackgroundWaiter backgroundWaiter) : base(modeProvider)
        {
            InitializeComponent();
            Browser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter);
            Browser.ColumnConfiguration = RecipeRegister.IngredientsRegisterBrowserColumnsKey;
            Browser.EnableTags = true;
            Browser.FilterByWriteAccess = true;
            // Components that CanComponentBeIngredient rejects are left out of the list.
            Browser.CustomFilter = this.ShouldAddApplicationComponentToRecipeAsValue;
            Browser.InfoProviderFactory = this.RegisterBrowserControllerFactory;
            // Focus is set on Loaded because the text box cannot take focus before the control is
            // in the visual tree.
            Loaded += this.FocusSearchTextbox;
        }

        protected override void OnSubjectChanged()
        {
            var appComponent = ActiveSubject as IApplicationComponent;
            if (appComponent == null)
            {
                // Zone is assigned only when it differs, so an unchanged subject leaves the
                // browser as it is.
                if (Browser.Zone != null)
                    Browser.Zone = null;
            }
            else if (Browser.Zone != appComponent.Handle.Zone)
            {
                Browser.Zone = appComponent.Handle.Zone;
            }

            // The zone is updated before the base handler runs.
            base.OnSubjectChanged();
        }

        private bool ShouldAddApplicationComponentToRecipeAsValue(IApplicationComponent candidate)
        {
            // The rejection reason is discarded, because the filter only needs the yes or no
            // answer.
            string reason = null;
            return RecipeValueModel.CanComponentBeIngredient(candidate, ref reason);
        }

        private void FocusSearchTextbox(object sender, RoutedEventArgs e)
        {
            this.Browser.SetTextboxToFocus();
        }
    }
}
