/*
 * Keeps the toolbox browser's Zone in step with the active subject, taking the zone from an
 * application component's handle and clearing it for any other subject. It also reports whether a
 * component can be a recipe ingredient and focuses the browser's textbox once loaded.
 */
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
  // RecipeToolbox - the RegisterBrowser hosted in the Toolbox panel
  public partial class RecipeToolbox : EditorContent
  {
    // OnSubjectChanged - hook called when the active subject changes
    protected override void OnSubjectChanged()
    {
      var applicationComponent = this.ActiveSubject as IApplicationComponent;
      if (applicationComponent != null)
      {
        var handle = applicationComponent.Handle;
        // Zone is assigned only when it differs, so reselecting a subject in the same zone leaves
        // the browser as it is.
        if (Browser.Zone != handle.Zone)
        {
          Browser.Zone = handle.Zone;
        }
      }
      else if (Browser.Zone != null)
      {
        Browser.Zone = null;
      }

      base.OnSubjectChanged();
    }

    private bool AllowComponent(IApplicationComponent ac)
    {
      string error = null;
      // The error text is discarded; only the yes-or-no answer is used.
      return RecipeValueModel.CanComponentBeIngredient(ac, ref error);
    }

    void OnBrowserLoaded(object sender, RoutedEventArgs e)
    {
      this.Browser.SetTextboxToFocus();
    }
  }
}
