/*
 * Offers auto-complete suggestions made of the names of writable, non-private tags that are
 * accessible in the recipe zone, plus the names of all registered recipe-content components,
 * sorted by name with a "contains" match. The list is filled when the control is initialized, and
 * applying the template moves focus to the editable text box.
 */
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
  /// <summary>
  /// A custom auto-complete list box specifically for use by Ingredients to access in-scope tags and recipe-content
  /// </summary>
  public class RecipeIngredientCompletionList : AutoCompleteBox
  {
    private readonly System.Collections.Generic.List<string> _tagList;
    /// <summary>
    /// Default public constructor
    /// </summary>
    public RecipeIngredientCompletionList()
    {
      _tagList = new System.Collections.Generic.List<string>();
      base.FilterMode = AutoCompleteFilterMode.Contains;
      this.Initialized += (sender, e) =>
        {
          // The zone comes from the first registered recipe service, or from the register's
          // default zone when no service is found.
          var ds = Cognex.Designer.Core.Internal.Host.Register.FindComponents<RecipeService>().FirstOrDefault();
          var zone = ds != null ? ds.Handle.Zone : Cognex.Designer.Core.Internal.Host.Register.DefaultZone;
              var sourceList = Cognex.Designer.Core.Internal.Host.Tags.Tags
                  .Where(t => t.IsAccessible(zone) && t.Category != Cognex.Designer.Core.Tags.TagCategory.Private && !t.IsReadOnly)
                  .Select(t => t.Handle.Name).Concat(
                  Cognex.Designer.Core.Internal.Host.Register.FindComponents<IRecipeContent>().Select(r=>r.Handle.Name)).OrderBy(n=>n);
              // The same list instance is cleared and refilled, so it never carries over stale
              // entries.
              _tagList.Clear();
              _tagList.AddRange(sourceList);
          base.ItemsSource = _tagList;
        };
      
    }
    
    /// <inheritdoc/>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Focus is set only when the template contains a TextBox named PART_EditableTextBox;
      // otherwise nothing happens.
      if (this.Template.FindName("PART_EditableTextBox", this) is TextBox part)
      {
        part.Focus();
      }
    }
  }
}
