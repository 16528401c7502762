using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.Internal;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeToolbox.xaml
    /// Recipe Tool box displays the registers of the zone of the
    /// selected component. It includes a register browser to
    /// drag registers to add as ingredients.
    /// </summary>
    public partial class RecipeToolbox : EditorContent
    {
        /// <summary>
        /// Any other subject, including null, clears the zone, so the browser keeps no zone from an
        /// earlier selection.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            if (ActiveSubject is IApplicationComponent ac)
            {
                // Assigning only on a change leaves the browser untouched when another component
                // in the same zone is selected.
                if (Browser.Zone != ac.Handle.Zone) // zone has changed
                {
                    Browser.Zone = ac.Handle.Zone;
                }
            }
            else if (Browser.Zone != null)
            {
                // clear the zone - otherwise it will build and remember it
                Browser.Zone = null;
            }
            base.OnSubjectChanged();
        }

        private bool IsApplicationComponent(IApplicationComponent a)
        {
            return RecipeValueModel.CanComponentBeIngredient(a, out string _);
        }

        private void ToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the browser's text box once the window has loaded.
            Browser.SetTextboxToFocus();
        }
    }
}
