/*
 * Code-behind for a UserControlBase-derived view that adds no logic of its own: its only member is
 * the constructor, which builds the elements declared in XAML.
 */
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for SetupMotionConveyorFourControl.xaml
    /// </summary>
    public partial class SetupMotionConveyorFourControl : Cognex.DisplacementSensorFieldCalibrator.UserControls.UserControlBase
    {
        public SetupMotionConveyorFourControl()
        {
            InitializeComponent();
        }
    }
}
