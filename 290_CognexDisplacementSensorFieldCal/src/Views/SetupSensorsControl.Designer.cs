namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    using Cognex.DisplacementSensorFieldCalibrator.UserControls;


    /// <summary>
    /// Interaction logic for SetupSensorsControl.xaml
    /// </summary>
    public partial class SetupSensorsControl : UserControlBase
    {
        public SetupSensorsControl()
        {
            InitializeComponent();
        }
    }
}
