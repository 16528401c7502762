using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Recipes.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    /// <summary>
    /// A class to provide a list of auto-completion suggestions for an autocomplete dropdown in the
    /// data contents grid
    /// </summary>
    public class RecipeIngredientCompletionList : AutoCompleteBox
    {
        // A list of suggestions for the autocomplete popup menu.
        private readonly List<string> _completionList;

        /// <summary>
        /// Constructor
        /// </summary>
        public RecipeIngredientCompletionList()
        {
            _completionList = new List<string>();
            // Contains filtering matches typed text anywhere in a name, not only at its start.
            FilterMode = AutoCompleteFilterMode.Contains;
            Initialized += AutoCompleteControl_Initialized;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The lookup depends on the template naming its text part "Text"; if no such part
            // exists, focus is simply not moved.
            if (Template.FindName("Text", this) is TextBox textBox)
            {
                textBox.Focus();
            }
        }

        /// <summary>
        /// Fires when the auto-complete box is initialized.
        /// </summary>
        /// <param name="sender">The control being initialized.</param>
        /// <param name="e">The initialization event args.</param>
        private void AutoCompleteControl_Initialized(object sender, EventArgs e)
        {
            // Find the recipe service inside this recipe.
            var recipeService = Host.Register.FindComponents<RecipeService>().FirstOrDefault();
            // Without a registered recipe service the default zone is used, so suggestions still
            // appear but reflect that zone's tag access.
            string zone = (recipeService is null) ? Host.Register.DefaultZone :
                          recipeService.Handle.Zone;

            // Clearing first keeps the list from collecting duplicates if initialization runs more
            // than once on the same control.
            _completionList.Clear();

            // Get tags that which can be written from this zone
            IEnumerable<ITag> tags = Host.Tags.Tags.Where(t => t.IsAccessible(zone))
                                               .Where(t => t.Category != TagCategory.Hidden && !t.IsReadOnly);

            // Get the qualified tag names.
            IEnumerable<string> tagNames = tags.Select(t => t.Handle.Name);

            // Get Recipe name from recipe contents.
            IEnumerable<string> componentNames = ((IRegister)Host.Register).FindComponents<IRecipeContent>()
                                                                            .Select(r => r.Handle.Name);

            // put all the names into one list in alphabetical order
            _completionList.AddRange(tagNames.Concat(componentNames)
                                             .OrderBy(n => n));
            // The list instance is handed to ItemsSource only after it is filled; List does not
            // raise change notifications, so later edits would not show.
            ItemsSource = _completionList;
        }
    }
}
