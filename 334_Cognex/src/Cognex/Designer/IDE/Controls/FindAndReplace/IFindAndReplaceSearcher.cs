using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// Searches one item of the collection that a FindAndReplaceManager searches over; yields a result for each match.
    /// </summary>
    public interface IFindAndReplaceSearcher<T>
    {
        IEnumerable<ISearchResult<T>> Search(T item, string searchString);
    }
}
