namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Decides which documents a layout keeps open: the view manager lets it remove documents
    /// from the set it is about to restore.
    /// </summary>
    public interface IDefaultOpenedDocumentsProvider
    {
        void FilterOpenedDocuments(OpenDocuments documents);
    }
}
