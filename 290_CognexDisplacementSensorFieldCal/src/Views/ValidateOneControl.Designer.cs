namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    using Cognex.DisplacementSensorFieldCalibrator.UserControls;


    /// <summary>
    /// Interaction logic for ValidateOneControl.xaml
    /// </summary>
    public partial class ValidateOneControl : UserControlBase
    {
        public ValidateOneControl()
        {
            InitializeComponent();
        }
    }
}
