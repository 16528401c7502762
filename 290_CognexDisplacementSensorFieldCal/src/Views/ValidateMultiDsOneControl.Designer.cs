namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    using Cognex.DisplacementSensorFieldCalibrator.UserControls;


    /// <summary>
    /// Interaction logic for ValidateMultiDsOneControl.xaml
    /// </summary>
    public partial class ValidateMultiDsOneControl : UserControlBase
    {
        public ValidateMultiDsOneControl()
        {
            InitializeComponent();
        }
    }
}
