/*
 * Builds the WebUI document editor's XAML controls, which later handle zoom, loading and mode
 * changes.
 */
namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    using Cognex.Designer.IDE.Documents;

    /// <summary>
    /// DocumentEditor for WebUI documents
    /// </summary>
    partial class WebUIDocumentEditor : DocumentEditor
    {
        public WebUIDocumentEditor()
        {
            // Must run before any handler touches the XAML-defined controls, such as the zoom
            // slider and label.
            this.InitializeComponent();
        }
    }
}
