/*
 * Shows the active subject in the property grid on each subject change; a subject that is not a
 * VisionProCamera sets the grid's object to null.
 */
using System.ComponentModel;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
  /// <summary>
  /// Interaction logic for CameraPropertyEdit.xaml
  /// </summary>
  partial class CameraPropertyEdit : Cognex.Designer.IDE.ToolWindows.EditorContent
  {
    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      VisionProCamera camera = ActiveSubject as VisionProCamera;
      PropertyGrid.SelectedObject = camera;
    }
  }
}
