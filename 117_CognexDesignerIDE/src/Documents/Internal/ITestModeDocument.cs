namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// The document shown while the project runs in test mode: the view manager opens it when
    /// test mode starts and closes it when test mode ends.
    /// </summary>
    public interface ITestModeDocument
    {
        void Open();

        void Close();
    }
}
