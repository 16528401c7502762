/*
 * Opens Sequence components in the designer: CanOpen accepts a Sequence subject only when no path
 * is given, CreateDocument builds a SequenceEditor bound to that subject and path, and the other
 * two overrides supply the property and toolbox panes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    class SequenceDocumentProvider : DocumentProvider<Sequence>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // A non-empty path is refused even when the subject is a Sequence.
            return subject is Sequence && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            SequenceEditor documentEditor = new SequenceEditor();
            
            // CreateDocument does not recheck CanOpen, so any subject is assigned as given.
            documentEditor.Subject = subject;
            documentEditor.Path = path;

            return documentEditor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new SequencePropertyEdit();
        }

        protected override EditorContent GetToolboxEdit()
        {
            return new SequenceToolbox();
        }
    }
}
