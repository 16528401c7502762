/*
 * Property pane for camera documents. Each time the subject changes, it shows the active subject
 * in a property grid, provided that subject is a VisionProCamera.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for CameraPropertyEdit.xaml
    /// </summary>
    internal partial class CameraPropertyEdit : EditorContent
    {
        public CameraPropertyEdit(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // A subject of any other type gives null here, which leaves the grid empty.
            VisionProCamera activeSubject = this.ActiveSubject as VisionProCamera;
            this.PropertyGrid.SelectedObject = activeSubject;
        }
    }
}
