/*
 * Code-behind for a WPF user control that derives from UserControlBase and adds no logic beyond
 * loading its XAML layout in the constructor.
 */
using Cognex.DisplacementSensorFieldCalibrator.UserControls;

namespace Cognex.DisplacementSensorFieldCalibrator.DemoViews
{
    /// <summary>
    /// Interaction logic for ConfigureOrLoadControl.xaml
    /// </summary>
    public partial class ConfigureOrLoadControl : UserControlBase
    {
        public ConfigureOrLoadControl()
        {
            InitializeComponent();
        }
    }
}
