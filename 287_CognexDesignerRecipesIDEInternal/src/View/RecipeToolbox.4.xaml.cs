/*
 * Toolbox content for recipe editing. It keeps its component browser's zone aligned with the
 * active subject's zone and clears the zone when no component is active. A filter admits only
 * components that may serve as recipe ingredients.
 */
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.Internal;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
	public partial class RecipeToolbox : EditorContent
    {
        #region Public Methods

        protected override void OnSubjectChanged()
        {
            var component = ActiveSubject as Cognex.Designer.Core.IApplicationComponent;
            if (component != null)
            {
                // The zone is assigned only when it differs, so an unchanged subject zone does not
                // reset the browser.
                if (Browser.Zone != component.Handle.Zone)
                {
                    Browser.Zone = component.Handle.Zone;
                }
            }
            else if (Browser.Zone != null)
            {
                Browser.Zone = null;
            }
            base.OnSubjectChanged();
        }

        #endregion


        #region Private Methods

        private bool HandleFilter(Cognex.Designer.Core.IApplicationComponent cmp)
        {
            string reason = null;
            // The reason text is discarded; only the boolean decides whether the component passes
            // the filter.
            return RecipeValueModel.CanComponentBeIngredient(cmp, out reason);
        }

        private void handler_DropDownOpened(object sender, RoutedEventArgs e)
        {
            // Opening the drop-down moves keyboard focus into the browser's text box.
            Browser.SetTextboxToFocus();
        }

        #endregion
    }
}
