/*
 * Exports, through System.Composition, a document provider for multi-camera blocks. It accepts a
 * subject only when the base check passes, the subject is a MultiCameraBlock and no path is given.
 * It then builds an editor from a new view model, the mode provider and the editor services,
 * supplies a property panel and returns no toolbox content.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
    [Export(typeof(IDocumentProvider))]
    public partial class MultiCameraDocumentProvider : DocumentProvider<MultiCameraBlock>
    {
        public override bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // A whitespace-only path counts as no path, so the default empty path passes and any
            // non-blank path is refused.
            return base.CanOpen(subject, path) && 
                    subject is MultiCameraBlock &&
                    string.IsNullOrWhiteSpace(path);
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new MultiCameraProperties(new MultiCameraPropertiesViewModel(), this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // Subject is set in the initializer, so it is assigned only after the constructor has
            // run.
            return new MultiCameraEditor(new MultiCameraEditorViewModel(), this.ModeProvider, this.editorServices) { Subject = subject };
        }
    }
}
