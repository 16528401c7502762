using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// PropertyEdit for the Camera Configuration Document.
    /// </summary>
    internal partial class CameraPropertyEdit
    {
        /// <summary>
        /// Called when the active subject changed. Update the property grid with the new selected object.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            // The base handler runs first so ActiveSubject reflects the new selection before it is
            // read.
            base.OnSubjectChanged();

            VisionProCamera camera = this.ActiveSubject as VisionProCamera;

            // A subject that is not a VisionProCamera yields null here, which clears the grid
            // instead of showing a stale camera.
            this.PropertyGrid.SelectedObject = camera;
        }
    }
}
