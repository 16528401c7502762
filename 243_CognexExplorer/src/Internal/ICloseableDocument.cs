using System;
using System.Threading.Tasks;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Document that the host can ask to close and that may refuse.
    /// </summary>
    interface ICloseableDocument : Common.IDocument
    {
        /// <summary>
        /// Event request a document to close.
        /// </summary>
        event EventHandler<CloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Indicates if a document can be closed.
        /// </summary>
        bool CanClose
        {
            // Check this before Close; Close does nothing when closing is not allowed.
            get;
        }

        /// <summary>
        /// Closes a document (if allowed).
        /// </summary>
        /// <returns>An awaitable task.</returns>
        Task Close();

        /// <summary>
        /// Event raised when document is about to close.
        /// </summary>
        event EventHandler Closing;
    }
}
