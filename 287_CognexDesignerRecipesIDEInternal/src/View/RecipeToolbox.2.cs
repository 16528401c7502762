/*
 * Toolbox content for recipe editing that hosts a RegisterBrowser and keeps its Zone in step with
 * the active subject. The Zone becomes the subject handle's zone when the subject is an
 * application component, and null otherwise.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    public partial class RecipeToolbox : EditorContent
    {
        /// <summary>
        /// Created in InitializeComponent, which must run before OnSubjectChanged or OnLoaded use
        /// it.
        /// </summary>
        internal RegisterBrowser Browser;

        public void InitializeComponent()
        {
            Browser = new RegisterBrowser();
            Content = Browser;
        }

        protected override void OnSubjectChanged()
        {
            if (ActiveSubject is IApplicationComponent component)
            {
                // Zone is written only when it differs from the current value.
                if (Browser.Zone != component.Handle.Zone)
                    Browser.Zone = component.Handle.Zone;
            }
            else if (Browser.Zone != null)
            {
                Browser.Zone = null;
            }

            base.OnSubjectChanged();
        }

        private bool CanBeIngredient(IApplicationComponent component)
        {
            // The explanatory message from the check is discarded, and only the yes-or-no answer
            // is returned.
            string message = null;
            return Cognex.Designer.Recipes.Internal.RecipeValueModel.CanComponentBeIngredient(component, ref message);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Browser.SetTextboxToFocus();
        }
    }
}
