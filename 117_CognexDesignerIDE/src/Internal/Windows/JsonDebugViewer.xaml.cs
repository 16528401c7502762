/*
 * Shows text in an AvalonEdit editor with JSON syntax highlighting, loaded in the constructor from
 * a resource embedded in ExpressionEditorWindow's assembly.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using System.Xml;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for JsonDebugViewer.xaml
    /// </summary>
    internal partial class JsonDebugViewer : Window
    {
        public JsonDebugViewer()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the editor exists; a mismatched resource name
            // yields a null stream and the constructor throws.
            using (var stream = new StreamReader(typeof(IDE.Controls.Internal.ExpressionEditorWindow).GetTypeInfo().Assembly.GetManifestResourceStream("Cognex.Designer.IDE.Controls.Internal.Json.xshd")))
            using (var xmlReader = new XmlTextReader(stream))
            {
                editor.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlReader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
            }
        }

        /// <summary>
        /// Keeps no copy; reads and writes the editor's content directly.
        /// </summary>
        public string Text
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }
    }
}
