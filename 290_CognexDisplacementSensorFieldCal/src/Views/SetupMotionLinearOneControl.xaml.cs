/*
 * Code-behind for the linear-stage choice screen. It records in SystemConfig whether the stage is
 * driven by a plug-in or controlled manually. It also shows or hides the plug-in controls to match
 * and moves SystemStateMachine to the state tied to each choice. Construction resets the stage
 * type to Unknown, so the type is set only once a radio button is checked.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for SetupMotionLinearOneControl.xaml
    /// </summary>
    public partial class SetupMotionLinearOneControl : Cognex.DisplacementSensorFieldCalibrator.UserControls.UserControlBase
    {
        public SetupMotionLinearOneControl()
        {
            // Must run first, since it creates the named buttons and the text box that the
            // following lines change.
            InitializeComponent();
            SystemConfig.Instance.LinearStageType = eLinearStageType.Unknown;

            // The plug-in controls stay hidden until the plug-in option is checked.
            btnLoadPlugIn.Visibility = System.Windows.Visibility.Hidden;
            btnTestPlugIn.Visibility = System.Windows.Visibility.Hidden;
            textBoxClickToLoadPlugIn.Visibility = System.Windows.Visibility.Hidden;
        }

        private void Button_Click_Plugin(object sender, RoutedEventArgs e)
        {
            btnGoBack.Visibility = System.Windows.Visibility.Hidden;
            btnTestPlugIn.Visibility = System.Windows.Visibility.Visible;
        }

        private void RadioButton_HavePlugin_Checked(object sender, RoutedEventArgs e)
        {
            SystemConfig.Instance.MotionControlSystemType = eMotionControlSystemType.LinearStage;
            SystemConfig.Instance.LinearStageType = eLinearStageType.ControlledByPlugin;
            btnLoadPlugIn.Visibility = System.Windows.Visibility.Visible;
            btnTestPlugIn.Visibility = System.Windows.Visibility.Visible;
            textBoxClickToLoadPlugIn.Visibility = System.Windows.Visibility.Visible;
            // The two choices lead to different states, State_13 here and State_14 for manual
            // control.
            SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_13;
        }

        private void RadioButton_ControlMyself_Checked(object sender, RoutedEventArgs e)
        {
            SystemConfig.Instance.MotionControlSystemType = eMotionControlSystemType.LinearStage;
            SystemConfig.Instance.LinearStageType = eLinearStageType.ControlledManually;
            btnLoadPlugIn.Visibility = System.Windows.Visibility.Hidden;
            btnTestPlugIn.Visibility = System.Windows.Visibility.Hidden;
            textBoxClickToLoadPlugIn.Visibility = System.Windows.Visibility.Hidden;
            SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_14;
        }
    }
}
