using System.Windows.Controls;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for the range setup control.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogRangeImageSetup : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CogRangeImageSetup"/> class.
        /// </summary>
        public CogRangeImageSetup()
        {
            // This loads the XAML, which holds only an empty Grid, so the control shows nothing by
            // itself.
            InitializeComponent();
        }
    }
}
