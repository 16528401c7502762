/*
 * Code-behind for the encoder setup panel, which only loads its XAML. ToolboxItem(false) hides the
 * panel from the designer toolbox.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region internal partial class CogEncoderSetup : UserControl
    [ToolboxItem(false)]
    internal partial class CogEncoderSetup : UserControl
    {
        #region public CogEncoderSetup()
        public CogEncoderSetup()
        {
            InitializeComponent();
        }
        #endregion public CogEncoderSetup()
    }
    #endregion internal partial class CogEncoderSetup : UserControl
}
