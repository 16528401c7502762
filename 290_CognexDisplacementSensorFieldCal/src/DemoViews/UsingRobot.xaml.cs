/*
 * Code-behind for a WPF user control derived from UserControlBase; its constructor only calls
 * InitializeComponent to build the XAML layout.
 */
using Cognex.DisplacementSensorFieldCalibrator.UserControls;

namespace Cognex.DisplacementSensorFieldCalibrator.DemoViews
{
    /// <summary>
    /// Interaction logic for UsingRobot.xaml
    /// </summary>
    public partial class UsingRobot : UserControlBase
    {
        public UsingRobot()
        {
            InitializeComponent();
        }
    }
}
