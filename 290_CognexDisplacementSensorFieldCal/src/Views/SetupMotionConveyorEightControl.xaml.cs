/*
 * Code-behind for a user control that only loads its XAML layout, deriving from UserControlBase.
 */
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class SetupMotionConveyorEightControl : UserControls.UserControlBase
    {
        public SetupMotionConveyorEightControl()
        {
            InitializeComponent();
        }
    }
}
