/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    public partial class CogBasicSetup : UserControl
    {
        #region Constructor
        public CogBasicSetup()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
