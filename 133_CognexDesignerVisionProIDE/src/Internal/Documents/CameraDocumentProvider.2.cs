/*
 * Registers a single shared document provider for VisionProCamera subjects, exported for
 * System.Composition discovery as an IDocumentProvider. It accepts only requests that the base
 * provider allows and that carry no path. Accepted requests open in a CameraEditor, which is
 * paired with a camera property edit and no toolbox.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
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
            // Both checks must hold, so a null or empty path passes while any file path returns
            // false, even for an accepted subject.
            if (base.CanOpen(subject, path) &&
                string.IsNullOrEmpty(path))
            {
                return true;
            }

            return false;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The editor is built with this provider's mode provider before the subject is
            // assigned on the next line.
            CameraEditor  cameraEditor  = new CameraEditor(this.ModeProvider);
            cameraEditor.Subject        = subject;

            return cameraEditor;
        }

        /// <summary>
        /// Create the camera specific property edit.
        /// </summary>
        /// <returns>Camera property edit.</returns>
        protected override EditorContent GetPropertyEdit()
        {
            return new CameraPropertyEdit(this.ModeProvider);
        }

        protected override EditorContent GetToolboxEdit()
        {
            // Camera documents supply no toolbox content.
            return null;
        }
    }
}
