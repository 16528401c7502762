using Cognex.Designer.Core;
using Cognex.Designer.IDE.ToolWindows;
using NLog;

namespace Cognex.Designer.IDE.Documents
{
    public abstract class DocumentProvider : IDocumentProvider
    {
        private EditorContent _controlPropertyEdit;
        private EditorContent _controlToolboxEdit;

        /// <summary>
        ///     Checks if the document can be opened by a provider.
        /// </summary>
        public abstract bool CanOpen(IApplicationComponent subject, string path);

        /// <summary>
        ///     Creates a document.
        /// </summary>
        public abstract DocumentEditor CreateDocument(IApplicationComponent subject, string path);

        /// <summary>
        /// Returns the propertyEdit that was set when the document was created
        /// </summary>
        /// <returns></returns>
        public EditorContent GetOrCreatePropertyEdit()
        {
            // The panel is built once per provider and then reused; a null result from
            // GetPropertyEdit is not cached, so it is requested again on the next call.
            if (_controlPropertyEdit != null)
            {
                return _controlPropertyEdit;
            }

            _controlPropertyEdit = GetPropertyEdit();

            return _controlPropertyEdit;
        }

        /// <summary>
        /// Returns the ToolboxEdit that was set when this document was created
        /// </summary>
        /// <returns></returns>
        public EditorContent GetOrCreateToolboxEdit()
        {
            // Same caching rule as the property panel: built once, and a null result is requested
            // again.
            if (_controlToolboxEdit != null)
            {
                return _controlToolboxEdit;
            }

            _controlToolboxEdit = GetToolboxEdit();

            return _controlToolboxEdit;
        }

        protected abstract EditorContent GetPropertyEdit();

        protected abstract EditorContent GetToolboxEdit();

        protected DocumentProvider()
        {
            // Constructing any provider empties both shared containers, so panels that other
            // providers placed there are removed.
            PropertyEditContainer.Clear();
            ToolboxEditContainer.Clear();
        }
    }
}
