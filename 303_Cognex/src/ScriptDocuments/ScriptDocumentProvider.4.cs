/*
 * Exported as a document provider for scriptable objects: it accepts a path only when it matches
 * the Id of one of the subject's script points, then builds a script editor bound to that path and
 * subject, and supplies property-grid and toolbox panes built on the same mode provider.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.ServiceLocator;
using ToolboxViews;
using ScriptEditing;
using PropertyEditorView;

namespace ScriptDocuments
{
    [Export(typeof(IDocumentProvider))]
    internal class ScriptDocumentProvider : DocumentProvider<IScriptableObject>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            if (!base.CanOpen(subject, path))
            {
                return false;
            }

            // A null ScriptPoints collection is rejected here so that Any below never runs on
            // null.
            if (((IScriptableObject)subject).ScriptPoints == null)
            {
                return false;
            }

            // Matching uses ordinal string equality of Id and path; an empty collection yields
            // false.
            return (subject as IScriptableObject).ScriptPoints.Any(point => point.Id == path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            ScriptDocumentEditor document = new ScriptDocumentEditor(base.ModeProvider, Locator.Current.GetInstance<ScriptEditorBase>(null));

            document.Path = path;
            document.Subject = subject;
            return document;
        }

        protected override EditorContent GetPropertyEdit()
        {
            // The cast to IDevEnvModeProvider throws InvalidCastException if ModeProvider is
            // another type; the toolbox pane below does the same.
            return new PropertyGridEditor((IDevEnvModeProvider)ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new ToolboxEditContent((IDevEnvModeProvider)ModeProvider);
        }
    }
}
