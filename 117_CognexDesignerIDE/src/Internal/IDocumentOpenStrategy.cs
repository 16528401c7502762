namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// IDocumentOpenStrategy is used to open a document.
    /// {IDocumentOpenStrategy.Supports} is used to determine if this document 
    /// open strategy is allowed to open the document.
    /// </summary>
    public interface IDocumentOpenStrategy
    {
        /// <summary>
        /// {Supports} is used to determine if this document 
        /// open strategy is allowed to open the document.
        /// </summary>
        /// <param name="view">view to support.</param>
        /// <returns>true if the open strategy supports the view.</returns>
        bool Supports(IUserView view);

        /// <summary>
        /// Opens a down list of documents.
        /// </summary>
        /// <param name="documentsToOpen"> Optional object to determine which document types to open.
        /// If unspecified then it will default to all document types.</param>
        void OpenDocuments(OpenDocuments documentsToOpen = null);
    }
}
