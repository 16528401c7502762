/*
 * Code-behind for the SetupMotion view; it only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class SetupMotion
    {
        public SetupMotion()
        {
            InitializeComponent();
        }
    }
}
