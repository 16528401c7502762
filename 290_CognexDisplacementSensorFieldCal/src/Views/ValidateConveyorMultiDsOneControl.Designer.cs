namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    using Cognex.DisplacementSensorFieldCalibrator.UserControls;


    /// <summary>
    /// Interaction logic for ValidateConveyorMultiDsOneControl.xaml
    /// </summary>
    public partial class ValidateConveyorMultiDsOneControl : UserControlBase
    {
        public ValidateConveyorMultiDsOneControl()
        {
            InitializeComponent();
        }
    }
}
