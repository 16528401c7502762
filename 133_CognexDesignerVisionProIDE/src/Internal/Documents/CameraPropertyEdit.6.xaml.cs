/*
 * Shows the active subject in the property grid when it is a VisionProCamera, and clears the grid
 * for any other subject.
 */
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    ///     Interaction logic for CameraPropertyEdit.xaml
    /// </summary>
    internal partial class CameraPropertyEdit : EditorContent
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            PropertyGrid.SelectedObject = ActiveSubject as VisionProCamera;
        }
    }
}
