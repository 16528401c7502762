/*
 * Puts the active subject into the property grid each time the subject changes.
 */
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// A simple property grid editor for cameras.
    /// </summary>
    internal partial class CameraPropertyEdit : EditorContent
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // The as cast gives null for a subject that is not a VisionPro camera, and the grid
            // then receives that null.
            var camera = this.ActiveSubject as Cognex.Designer.VisionPro.Internal.VisionProCamera;
            this.PropertyGrid.SelectedObject = camera;
        }
    }
}
