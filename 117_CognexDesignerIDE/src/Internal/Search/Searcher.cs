/*
 * Static entry point that starts a search in the tool window registered as "TagSearcher", which it
 * finds through the service locator.
 */
namespace Cognex.Designer.IDE.Internal.Search;

using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

public sealed class Searcher
{
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(Searcher));

    private Searcher()
    {
    }

    public static void OpenSearch(string tagSearchFilter, bool referenceSearch)
    {
        // If that window is missing or is not a TagSearcher, the cast gives null and the call does
        // nothing.
        var searchWindow = Locator.Current.GetInstance<IDocumentManager>().GetToolWindow("TagSearcher") as TagSearcher;

        searchWindow?.Search(tagSearchFilter, referenceSearch);
    }

    public static void OpenSearch(string tagSearchFilter)
    {
        OpenSearch(tagSearchFilter, false);
    }
}
