/*
 * Supplies the editor for VisionProCamera components. It is exported as a shared document provider
 * and accepts a camera only when no path is given. It builds a CameraEditor bound to that camera,
 * a CameraPropertyEdit for the property pane, and no toolbox pane.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.VisionPro.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal class CameraDocumentProvider : DocumentProvider<VisionProCamera>
    {
        [ImportingConstructor]
        public CameraDocumentProvider(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override bool CanOpen(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            // A null or empty path is required on top of the base check, so camera documents open
            // from the component itself and never from a file.
            return base.CanOpen(subject, path) && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            CameraEditor editor = new CameraEditor(base.ModeProvider);
            editor.Subject = subject;
            return editor;
        }
        protected override EditorContent GetPropertyEdit()
        {
            return new CameraPropertyEdit(base.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Null means camera documents get no toolbox content.
            return null;
        }
    }
}
