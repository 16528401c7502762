/*
 * Toolbox content that keeps its component browser's zone in step with the active subject, and
 * clears the zone when no component is active. It also wraps the recipe check for whether a
 * component can be an ingredient, and focuses the browser's textbox once it loads.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Registry;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ViewModels;
using Cognex.Designer.Recipes.Internal;
using Point = System.Windows.Point;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeToolbox.xaml
    /// </summary>
    public partial class RecipeToolbox : EditorContent
    {
        protected override void OnSubjectChanged()
        {
            // A subject that is not an IApplicationComponent becomes null here and leads to the
            // zone being cleared.
            IApplicationComponent? subject = ActiveSubject as IApplicationComponent;

            if (subject != null)
            {
                // by default, the browser zone is set to the subject zone. If our user lands here, then we should also land there.
                if (Browser.Zone != subject.Handle.Zone)
                {
                    Browser.Zone = subject.Handle.Zone;
                }
            }
            else
            {
                if (Browser.Zone != null)
                {
                    Browser.Zone = null;
                }
            }

            // The base runs after the zone update, so its handling sees the new zone.
            base.OnSubjectChanged();
        }

        private bool CanComponentBeIngredient(IApplicationComponent component)
        {
            string dontCareAboutThisMessage;
            // Only the boolean is kept, and the explanatory message is discarded.
            return RecipeValueModel.CanComponentBeIngredient(component, out dontCareAboutThisMessage);
        }

        private void Browser_Loaded(object sender, RoutedEventArgs e)
        {
            Browser.SetTextboxToFocus();
        }
    }
}
