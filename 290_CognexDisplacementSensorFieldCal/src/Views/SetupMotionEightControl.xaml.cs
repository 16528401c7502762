/*
 * Code-behind for a UserControlBase-derived view. Its constructor only builds the XAML-defined
 * content through InitializeComponent, and it holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Cognex.DisplacementSensorFieldCalibrator.UserControls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for SetupMotionEightControl.xaml
    /// </summary>
    public partial class SetupMotionEightControl : UserControlBase
    {
        public SetupMotionEightControl()
        {
            InitializeComponent();
        }
    }
}
