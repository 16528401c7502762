/*
 * Toolbox that keeps its browser's zone matched to the active subject's zone, clearing the zone
 * when the subject is not an application component. It also checks whether a component may be an
 * ingredient and returns focus to the browser's textbox.
 */
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using System.Windows.Controls;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.View {
    /// <summary>
    /// Interaction logic for RecipeToolbox.xaml
    /// </summary>
    public partial class RecipeToolbox {
        protected override void OnSubjectChanged() {
            var subject = ActiveSubject as IApplicationComponent;

            if (subject != null) {
                // The zone is assigned only when it differs, which avoids redundant updates.
                if (Browser.Zone != subject.Handle.Zone)
                    Browser.Zone = subject.Handle.Zone;
            }
            else if (Browser.Zone != null) {
                Browser.Zone = null;
            }

            base.OnSubjectChanged();
        }

        bool CanComponentBeIngredient(IApplicationComponent component) {
            // The reason text is filled in by the call but dropped; only the yes-or-no answer is
            // used.
            string reasonCannotBeIngredient = null;
            return Cognex.Designer.Recipes.Internal.RecipeValueModel.CanComponentBeIngredient(component, ref reasonCannotBeIngredient);
        }

        void LostKeyboardFocus(object sender, RoutedEventArgs e) {
            Browser.SetTextboxToFocus();
        }
    }
}
