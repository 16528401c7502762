/*
 * Code-behind for the range-image setup control; it only loads its XAML layout and is hidden from
 * the designer toolbox.
 */
using System.Windows;
using System.Windows.Controls;


namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    /// <summary>
    /// Interaction logic for CogRangeImageSetup.xaml
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class CogRangeImageSetup : UserControl
    {
        public CogRangeImageSetup()
        {
            InitializeComponent();
        }
    }
}
