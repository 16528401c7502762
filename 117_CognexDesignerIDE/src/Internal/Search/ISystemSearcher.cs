using System.Text.RegularExpressions;
using Cognex.Designer.Core;


namespace Cognex.Designer.IDE.Internal.Search
{
  /// <summary>
  /// Interface for all system searchers.
  /// </summary>
  public interface ISystemSearcher
  {
      /// <summary>
      /// Internal use only method. Used by the specific search service to perform a search according to the supplied filter in the supplied application component.
      /// </summary>
      TagSearchReference[] Search(IApplicationComponent component, Regex filter);

    /// <summary>
    /// Interface method for checking errors.
    /// </summary>
    ErrorInformation[] ErrorSearch(IApplicationComponent component);
  }
}
