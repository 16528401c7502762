/*
 * Runs the fifth motion-setup screen as a WPF view model. It exposes commands for a view to bind
 * to, and each command's execute method asks the shared MainViewControlViewModel to swap the
 * displayed content by passing it a view model name string. The Setup, Calibrate and Validate menu
 * commands enable themselves from the EnableMenuButton value held in the SystemConfig singleton,
 * so this screen shares that menu state with every other screen that reads it. Go Back and
 * Continue are always enabled and move to the fourth and sixth motion steps.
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
    public class SetupMotionFiveControlViewModel : ViewModelBase
    {
        /// <summary>
        /// The navigation target for every navigating command. Only the one-argument constructor
        /// sets it, so those commands need an instance built that way.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        public SetupMotionFiveControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            int myCounter = 0;
            myCounter++;
            _mainViewControlViewModel = mainViewControlViewModel;
            
        }
        /// <summary>
        /// Leaves _mainViewControlViewModel null. The navigating commands below rely on the other
        /// constructor having set it.
        /// </summary>
        public SetupMotionFiveControlViewModel()
        {
        }


        /// <summary>
        /// Shows a fixed message box that blocks until the user presses OK. Nothing else happens
        /// here.
        /// </summary>
        private void ShowErrorHelpScreen()
        {
            MessageBox.Show("Error Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Created on the first read of RunSetupCommand and reused after that, so every binding
        /// gets the same command instance.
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
            // Setup is enabled for Null, All, SetupOnly and SetupAndCalibrate and disabled for any
            // other value. For example, CalibrateOnly or ValidateOnly return false.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Null || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            return false;
        }
        public void RunSetupCommandExecuted()
        {
            // Widening the menu state to All before leaving makes the Setup, Calibrate and
            // Validate checks return true from then on, on this screen and on any other screen
            // that reads SystemConfig.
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
            // Mirrors the setup check with CalibrateOnly in place of SetupOnly. A state of
            // SetupOnly or ValidateOnly disables it.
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
            // Unlike the setup and calibrate checks, SetupAndCalibrate does not enable validation
            // here. Only Null, All and ValidateOnly do.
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

        private DelegateCommand _runHelpMeWithThisCommand;
        public ICommand RunHelpMeWithThisCommand
        {
            get
            {
                if (_runHelpMeWithThisCommand == null)
                {
                    _runHelpMeWithThisCommand = new DelegateCommand(new Action(this.RunHelpMeWithThisCommandExecuted), new Func<bool>(this.RunHelpMeWithThisCommandCanExecute));
                }
                return _runHelpMeWithThisCommand;
            }
        }
        public bool RunHelpMeWithThisCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Only shows the help message box and does not navigate anywhere.
        /// </summary>
        public void RunHelpMeWithThisCommandExecuted()
        {
            ShowErrorHelpScreen();
            int myCounter = 0;
            myCounter++;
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
            // Steps back to the fourth motion step.
            _mainViewControlViewModel.MyContentString("SetupMotionFourControlViewModel");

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
            return true ;
        }
        public void RunContinueCommandExecuted()
        {

            // Advances to the sixth motion step with no condition, since
            // RunContinueCommandCanExecute always returns true.
            _mainViewControlViewModel.MyContentString("SetupMotionSixControlViewModel");
            int myCounter = 0;
            myCounter++;
        }

    }
}
