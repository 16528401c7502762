/*
 * Code-behind for the camera setup panel. It only loads its XAML, and the ToolboxItem(false)
 * attribute keeps the panel out of the designer toolbox.
 */
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Resources;
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region internal partial class CogCameraSetup : UserControl
    [ToolboxItem(false)]
    internal partial class CogCameraSetup : UserControl
    {
        #region public CogCameraSetup()
        public CogCameraSetup()
        {
            InitializeComponent();
        }
        #endregion public CogCameraSetup()
    }
    #endregion internal partial class CogCameraSetup : UserControl
}
