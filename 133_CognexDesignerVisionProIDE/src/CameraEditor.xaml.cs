namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// Interaction logic for CameraEditor.xaml
    /// </summary>
    internal partial class CameraEditor
    {
        public CameraEditor()
        {
            // Builds the WfHost control from the XAML.
            InitializeComponent();
        }
    }
}
