/*
 * Code-behind for SetupMotionInitialControl; the constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class SetupMotionInitialControl
    {
        public SetupMotionInitialControl()
        {
            InitializeComponent();
        }
    }
}
