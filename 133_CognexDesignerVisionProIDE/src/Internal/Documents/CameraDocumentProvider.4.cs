/*
 * Exported as one shared instance, this provider lets camera subjects open in a camera editor with
 * a camera property panel and no toolbox panel.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal class CameraDocumentProvider : DocumentProvider<VisionProCamera>
    {
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            bool result;
            if (base.CanOpen(subject, path))
            {
                // A camera opens only when the base check passes and no path is given, so a null
                // or empty path is accepted and any other path is refused.
                result = string.IsNullOrEmpty(path);
            }else
            {
                result = false;
            }

            return result;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            CameraEditor editor = new CameraEditor(ModeProvider);
            editor.Subject = subject;
            return editor;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return new CameraPropertyEdit(ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
