namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Interface for Search and Error service, used by the Search Window View Model.
    /// </summary>
    public interface ISearchService
    {
        /// <summary>
        /// Find all occurrences of filter string, set useRefenceSearch to true to find hardlinked occurrences only.
        /// Overwrite the default use of reference search.
        /// </summary>
        /// <param name="tagSearchFilter">compound filter</param>
        /// <param name="ignoreCase">case insensitive search on/off</param>
        TagSearchReference[] Find(string tagSearchFilter, bool ignoreCase, bool useRefenceSearch);

        /// <summary>
        /// Find all system errors.
        /// </summary>
        ErrorInformation[] FindErrors();
    }
}
