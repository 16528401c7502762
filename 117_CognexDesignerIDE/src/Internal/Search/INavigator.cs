using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Search
{
  /// <summary>
  /// Exported Application component specific navigators.
  /// </summary>
  public interface INavigator
  {
    /// <summary>
    /// Interface for testing application component components destinations.
    /// </summary>
    bool CanNavigate(IApplicationComponent component, string path);

    /// <summary>
    /// Tests whether a listing of objects per node is supported.
    /// </summary>
    bool CanList(IApplicationComponent component);

    /// <summary>
    /// Interface for navigating to a component destinations.
    /// </summary>
    /// <param name="component">The Application Component</param>
    /// <param name="path">The Object Path</param>
    void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null);

    /// <summary>
    /// List all navigationpaths that a component contains for Quickfiles.
    /// </summary>
    /// <param name="component">The Application Component</param>
    NavigationPath[] List(IApplicationComponent component);
  }
}
