/*
 * Exported through System.Composition as one shared IDocumentProvider for Sequence items. It
 * accepts only subjects opened with no path, builds a SequenceEditor from the provider's inherited
 * services, and supplies the property panel and the toolbox of blocks.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.Internal;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.Internal.Editors
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class SequenceDocumentProvider : DocumentProvider<Sequence>
    {
        public override bool CanOpen(global::Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            // Both the base check and an empty path are required: null or "" is accepted, while
            // any non-empty path such as a file name is refused.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override global::Cognex.Designer.IDE.Documents.DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Subject and Path are set only after construction, so the editor constructor cannot
            // rely on them.
            var editor = new SequenceEditor(ObjectProvider, ComponentProvider, ModeProvider, DrawingProvider, SelectionProvider);
            editor.Subject = subject;
            editor.Path = path;
            return editor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new SequencePropertyEdit(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Toolbox entries come from the session's IBlock components, with a ComponentProvider
            // keyed on ISimpleBlock.
            return new ToolBoxControl(ModeProvider, Session.FindComponents(typeof(IBlock)), true, new ComponentProvider(typeof(ISimpleBlock), null));
        }
    }
}
