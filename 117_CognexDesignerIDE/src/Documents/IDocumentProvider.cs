using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using Xceed.Wpf.AvalonDock.Layout;

namespace Cognex.Designer.IDE.Documents
{
    /// <summary>
    /// Interface to implement to test whether a document can be opened and to open a document.
    /// </summary>
    public interface IDocumentProvider
    {
        /// <summary>
        /// Tests if a document can be opened.
        /// </summary>
        /// <returns>True if the document can be opened, otherwise false.</returns>
        bool CanOpen(IApplicationComponent subject, string path);

        /// <summary>
        /// Creates the document after finding the right provider for it.
        /// </summary>
        /// <param name="subject">The application component containing the document.</param>
        /// <param name="path">The path information to uniquely identify the document, ex: Task[1].Sequences.Sequence.Chart.</param>
        DocumentEditor CreateDocument(IApplicationComponent subject, string path);

        /// <summary>
        /// Returns the <see cref="EditorContent"/> for the property edit window.
        /// </summary>
        EditorContent GetOrCreatePropertyEdit();

        /// <summary>
        /// Returns the <see cref="EditorContent"/> for the toolbox edit window.
        /// </summary>
        EditorContent GetOrCreateToolboxEdit();
    }

    /// <summary>
    /// Provider for documents that need a password to open.
    /// </summary>
    public interface IProtectedDocumentProvider : IDocumentProvider
    {
        /// <summary>
        /// This overload passes the password to the document, while the inherited overload has no
        /// password.
        /// </summary>
        DocumentEditor CreateDocument(IApplicationComponent subject, string path, string password);
    }
}
