namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// A document that opens its own find tool (Tools > Find).
    /// </summary>
    public interface ISearchableDocument
    {
        void ShowFind();
    }

    /// <summary>
    /// A document that opens its own find-and-replace tool (Tools > Find and Replace).
    /// </summary>
    public interface ISearchReplacableDocument : ISearchableDocument
    {
        void ShowFindAndReplace();
    }
}
