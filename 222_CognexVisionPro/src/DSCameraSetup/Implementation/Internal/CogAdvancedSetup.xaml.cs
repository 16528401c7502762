/*
 * Code-behind for the advanced setup panel. The constructor only loads the XAML, and
 * ToolboxItem(false) keeps the panel out of the designer toolbox.
 */
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Resources;
using System.ComponentModel;
using System.Windows.Controls;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region internal partial class CogAdvancedSetup : UserControl
    [ToolboxItem(false)]
    internal partial class CogAdvancedSetup : UserControl
    {
        #region public CogAdvancedSetup()
        public CogAdvancedSetup()
        {
            InitializeComponent();
        }
        #endregion public CogAdvancedSetup()
    }
    #endregion internal partial class CogAdvancedSetup : UserControl
}
