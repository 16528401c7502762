using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;

namespace QueryNavigation
{
  /// <summary>
  /// Implements multi-file navigation services.
  /// Purpose: This is the navigation target. It is a component 
  /// that manages navigation targets for the engine. This class
  /// must implement INavigator. 
  /// </summary>
  class QueryNavigator : ApplicationComponent, INavigator
  {
    /// <summary>
    /// Checks whether (specifiedView) could be listed.
    /// </summary>
    /// <param name="specifiedView">The application component to use for listing navigation paths.</param>
    /// <returns>(true) if (specifiedView) could be listed, (false) otherwise.</returns>
    public bool CanList(IApplicationComponent specifiedView)
    {
      // Only Query components are handled; any other view is rejected here.
      var database = specifiedView as Query;
      if (database == null) return false;

      // Queries count only when owned directly by the database manager service.
      return database.Parent is DatabaseManagerService;
    }

    /// <summary>
    /// Checks whether (specifiedView) could be navigated to an item using (navigationPath).
    /// </summary>
    /// <param name="specifiedView">The application component to use for navigation.</param>
    /// <param name="navigationPath">The navigation path to check.</param>
    /// <returns>(true) if (specifiedView) could be navigated using (navigationPath), (false) otherwise.</returns>
    public bool CanNavigate(IApplicationComponent specifiedView, string navigationPath)
    {
      var database = specifiedView as Query;
      if (database == null) return false;

      // Same test as CanList, so every listed query can also be navigated to.
      return database.Parent is DatabaseManagerService;
    }

    /// <summary>
    /// Gets a list of navigation paths to navigatable elements inside (specifiedView).
    /// If there are no paths recognized for (specifiedView), this method must return (null) value.
    /// </summary>
    /// <param name="specifiedView">The application component to use for listing navigation paths.</param>
    /// <returns>List of navigation paths (or null).</returns>
    public NavigationPath[] List(IApplicationComponent specifiedView)
    {
      // Each query gives exactly one path, its handle name, so the method never returns null
      // despite the contract allowing it. It assumes CanList has already accepted specifiedView.
      return new NavigationPath[1]
      {
        new NavigationPath
        (
          specifiedView.Handle.Name,
          "",
          AssemblyResourceLoader.GetImage("Cognex.Designer.Database.IDE.dll", "Cognex.Designer.Database.IDE.Resources.Query.png")
        )
      };
    }

    /// <summary>
    /// Navigates to a specific location in (specifiedView) using (navigationPath).
    /// </summary>
    /// <param name="specifiedView">The application component to use for navigation.</param>
    /// <param name="navigationPath">Item path (as seen in List method)</param>
    /// <param name="parameters">Additional parameters collection</param>
    public void NavigateTo(IApplicationComponent specifiedView, string navigationPath, NavigationParameterDictionary parameters = null)
    {
      // Ignores navigationPath and parameters, because a query has a single target; the cast
      // assumes CanNavigate accepted the view.
      Commands.QueryCommands.Configure((Query)specifiedView);
    }
  }
}
