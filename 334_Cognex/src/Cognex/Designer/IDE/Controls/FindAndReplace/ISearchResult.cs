namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// One match of a find: the object of the searched collection that matched.
    /// </summary>
    public interface ISearchResult<T>
    {
        T MatchingObject { get; }
    }
}
