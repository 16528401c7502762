namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// Interaction logic for CameraPropertyEdit.xaml
    /// </summary>
    internal partial class CameraPropertyEdit
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraPropertyEdit"/> class.
        /// </summary>
        public CameraPropertyEdit()
        {
            // Creates the PropertyGrid control declared in the XAML.
            InitializeComponent();
        }
    }
}
