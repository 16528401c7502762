/*
 * Code-behind for a user control that only loads its XAML-defined content in the constructor.
 */
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    public partial class CogAdvancedSetup : UserControl
    {
        #region Constructor
        public CogAdvancedSetup()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
