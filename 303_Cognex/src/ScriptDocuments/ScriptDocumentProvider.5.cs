/*
 * Decides whether a component's script point can be opened as a document, and builds the editor
 * for it. CanOpen accepts a component only if it is a scriptable object whose ScriptPoints
 * collection is non-null and holds a point whose Id equals the requested path. CreateDocument then
 * wraps the component and path in a ScriptDocument, and the property and toolbox panes get
 * script-specific editors.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.Internal;
using System.Linq;

namespace ScriptDocuments
{
    internal class ScriptDocumentProvider : DocumentProvider
    {
        public override bool CanOpen(IApplicationComponent component, string path)
        {
            var scriptableObject = component as IScriptableObject;
            if (scriptableObject == null)
            {
                return false;
            }

            // The filter captures the path so that Any can compare it with each point's Id; string
            // == is ordinal and case-sensitive, so path "Main" matches a point "Main" but not
            // "main".
            ScriptPointFilter filter = new ScriptPointFilter();
            filter.path = path;
            if (scriptableObject.ScriptPoints == null)
            {
                return false;
            }

            return scriptableObject.ScriptPoints.Any(new System.Func<Cognex.Designer.Scripting.ScriptablePoint, bool>(filter.MatchesPoint));
        }

        public override Cognex.Designer.IDE.Documents.DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent component, string path)
        {
            // The document keeps the path, which names the script point, and the owning component
            // as its subject; nothing here checks that the point exists.
            ScriptDocument document = new ScriptDocument();
            document.Path = path;
            document.Subject = component;
            return document;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new ScriptPropertyEditor();
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new ScriptToolboxEditor();
        }

        public ScriptDocumentProvider()
        {
            StartupInitializer.Instance.dlhrQVNzieUtU();
        }

        private sealed class ScriptPointFilter
        {
            public string path;
            public ScriptPointFilter()
            {
                StartupInitializer.Instance.dlhrQVNzieUtU();
            }

            public bool MatchesPoint(Cognex.Designer.Scripting.ScriptablePoint point)
            {
                return point.Id == path;
            }
        }
    }
}
