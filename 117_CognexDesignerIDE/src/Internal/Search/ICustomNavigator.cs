using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Search
{
  /// <summary>
  /// Exported navigator for Non-Application components, i.e System objects.
  /// </summary>
  public interface ICustomNavigator
  {
    /// <summary>
    /// Tests if the navigator can navigate to the specified system path.
    /// </summary>
    bool CanNavigateTo(string fullPath);

    /// <summary>
    /// Navigate to the given object path in the current runspace.
    /// </summary>
    void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null);
  }
}
