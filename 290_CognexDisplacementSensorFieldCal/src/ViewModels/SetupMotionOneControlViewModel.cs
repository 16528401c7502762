/*
 * Runs the first motion-setup screen, where the user picks the motion system type. Two boolean
 * properties write the matching eMotionControlSystemType into the SystemConfig singleton whenever
 * they are set to true. Continue is enabled once either property is true. It then branches on the
 * value stored in SystemConfig, not on the local flags, and opens either the linear-stage or the
 * conveyor-belt screen through MainViewControlViewModel.MyContentString. The Setup, Calibrate and
 * Validate menu commands share the EnableMenuButton gating used by the fifth motion screen. Two
 * more commands disconnect the frame grabbers and shut the application down, or show the shared
 * image viewer.
 */
using System;
using System.Windows;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.VisionPro;
using System.Windows.Threading;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Display.Controls;
using System.Windows.Interop;
using System.Drawing.Imaging;
using System.Windows.Media.Animation;
using Cognex.VisionPro.ImageFile;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionOneControlViewModel : ViewModelBase
    {
        /// <summary>
        /// The navigation target for every navigating command. Only the one-argument constructor
        /// sets it, so navigation needs an instance built that way.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        
        public SetupMotionOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            int myCounter = 0;
            myCounter++;
            _mainViewControlViewModel = mainViewControlViewModel;
            
        }
        /// <summary>
        /// Leaves _mainViewControlViewModel null. The navigating commands below rely on the other
        /// constructor having set it.
        /// </summary>
        public SetupMotionOneControlViewModel()
        {
        }

        /// <summary>
        /// Both choice flags start false, so Continue stays disabled until one of them is set to
        /// true.
        /// </summary>
        private bool _isLinearStageChecked = false;
        public bool IsLinearStageChecked
        {
            get { return _isLinearStageChecked; }
            set
            {
                // Setting false only clears this flag and leaves
                // SystemConfig.MotionControlSystemType unchanged. The stored type is always the
                // one from whichever property was last set to true.
                _isLinearStageChecked = value;
if (_isLinearStageChecked)
{
    SystemConfig.Instance.MotionControlSystemType = eMotionControlSystemType.LinearStage;
}
                // Raised after the SystemConfig write, so a listener that reads the config in
                // response already sees the new type.
                RaisePropertyChangedEvent("IsLinearStageChecked");
            }
        }
        private bool _isConveyorBeltChecked = false;
        public bool IsConveyorBeltChecked
        {
            get { return _isConveyorBeltChecked; }
            set
            {
                // Same rule as IsLinearStageChecked: only a true value writes ConveyorBelt into
                // SystemConfig, and false leaves the stored type as it was.
                _isConveyorBeltChecked = value;
                if (_isConveyorBeltChecked)
                {
                    SystemConfig.Instance.MotionControlSystemType = eMotionControlSystemType.ConveyorBelt;
                }
                RaisePropertyChangedEvent("IsConveyorBeltChecked");
            }
        }


        /// <summary>
        /// Created on the first read of RunSetupCommand and cached, so every binding gets one
        /// shared instance.
        /// </summary>
        private DelegateCommand _runSetupCommand;
        public ICommand RunSetupCommand
        {
            get
            {
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(new Action(this.RunSetupCommandExecuted), new Func<bool>(this.RunSetupCommandCanExecute));
                }
                return _runSetupCommand;
            }
        }
        public bool RunSetupCommandCanExecute()
        {
            // Setup is enabled for Null, All, SetupOnly and SetupAndCalibrate. Other values, such
            // as CalibrateOnly or ValidateOnly, disable it.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Null || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            return false;
        }
        public void RunSetupCommandExecuted()
        {
            // Setting the menu state to All before returning to the first screen makes all three
            // menu checks return true afterwards, on every screen that reads SystemConfig.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }


        private DelegateCommand _runCalibrateCommand;
        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                {
                    _runCalibrateCommand = new DelegateCommand(new Action(this.RunCalibrateCommandExecuted), new Func<bool>(this.RunCalibrateCommandCanExecute));
                }
                return _runCalibrateCommand;
            }
        }
        public bool RunCalibrateCommandCanExecute()
        {
            // Same shape as the setup check with CalibrateOnly in place of SetupOnly, so SetupOnly
            // or ValidateOnly disable calibration.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Null || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            return false;
        }
        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }



        private DelegateCommand _runValidateCommand;
        public ICommand RunValidateCommand
        {
            get
            {
                if (_runValidateCommand == null)
                {
                    _runValidateCommand = new DelegateCommand(new Action(this.RunValidateCommandExecuted), new Func<bool>(this.RunValidateCommandCanExecute));
                }
                return _runValidateCommand;
            }
        }
        public bool RunValidateCommandCanExecute()
        {
            // SetupAndCalibrate does not enable validation. Only Null, All and ValidateOnly do.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Null || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
            {
                return true;
            }
            return false;
        }
        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        private DelegateCommand _runGoBackCommand;
        public ICommand RunGoBackCommand
        {
            get
            {
                if (_runGoBackCommand == null)
                {
                    _runGoBackCommand = new DelegateCommand(new Action(this.RunGoBackCommandExecuted), new Func<bool>(this.RunGoBackCommandCanExecute));
                }
                return _runGoBackCommand;
            }
        }
        public bool RunGoBackCommandCanExecute()
        {
            return true;
        }
        public void RunGoBackCommandExecuted()
        {
            // Goes back to the sensor setup screen.
            _mainViewControlViewModel.MyContentString("SetupSensorsControlViewModel");
            int myCounter = 0;
            myCounter++;
        }


        private DelegateCommand _runContinueCommand;
        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(new Action(this.RunContinueCommandExecuted), new Func<bool>(this.RunContinueCommandCanExecute));
                }
                return _runContinueCommand;
            }
        }
        public bool RunContinueCommandCanExecute()
        {
            // True when either choice is on. With both false, which is the initial state, Continue
            // is disabled.
            if (IsLinearStageChecked || IsConveyorBeltChecked)
            {
                return true;
            }
            return false; ;
        }
        public void RunContinueCommandExecuted()
        {

            // Branches on the stored config value rather than the local flags. For example,
            // setting IsLinearStageChecked to true writes LinearStage and leads to
            // SetupMotionLinearOneControlViewModel. If the stored type is neither of these two
            // values, nothing navigates.
            if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage)
            {
                _mainViewControlViewModel.MyContentString("SetupMotionLinearOneControlViewModel");
            }else if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
            {
                _mainViewControlViewModel.MyContentString("SetupMotionConveyorTwoVCControlViewModel");
            }
        }

        private void RadioButton_ConveyorBelt_Checked(object sender, RoutedEventArgs e)
        {
            int myCounter = 0;
            myCounter++;
        }


        private DelegateCommand _runQuitCommand;
        public ICommand RunQuitCommand
        {
            get
            {
                if (_runQuitCommand == null)
                {
                    _runQuitCommand = new DelegateCommand(new Action(this.RunQuitCommandExecuted), new Func<bool>(this.RunQuitCommandCanExecute));
                }
                return _runQuitCommand;
            }
        }
        public bool RunQuitCommandCanExecute()
        {
            return true;
        }
        public void RunQuitCommandExecuted()
        {
            // The loop runs only when List_ICogFrameGrabbers is non-null. It then disconnects each
            // grabber in List_ICogFrameGrabbersToDispose.
            if (SystemConfig.Instance.List_ICogFrameGrabbers != null)
            {
                foreach (ICogFrameGrabber frameGrab in SystemConfig.Instance.List_ICogFrameGrabbersToDispose)
                {
                    frameGrab.Disconnect(false);
                }
            }
            // Shutdown is requested only after the disconnect loop has finished, so the grabbers
            // are disconnected first.
            Application.Current.Shutdown();
            int myCounter = 0;
            myCounter++;
        }


        private DelegateCommand _runLaunchImageViewerCommand;
        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                {
                    _runLaunchImageViewerCommand = new DelegateCommand(new Action(this.RunLaunchImageViewerCommandExecuted), new Func<bool>(this.RunLaunchImageViewerCommandCanExecute));
                }
                return _runLaunchImageViewerCommand;
            }
        }
        /// <summary>
        /// Always enabled, so the viewer can be opened from this screen at any time.
        /// </summary>
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }
        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the image viewer held by the SystemImageViewer singleton. This screen does not
            // create or own that window.
            SystemImageViewer.Instance.ImageViewer.Show();
            int myCounter = 0;
            myCounter++;
        }


    }
}
