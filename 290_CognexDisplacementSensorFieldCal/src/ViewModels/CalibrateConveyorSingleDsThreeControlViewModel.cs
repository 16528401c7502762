/*
 * Backs the third screen of the single-sensor conveyor calibration step with one bindable
 * notification text and six lazily built commands. Setup, Calibrate and Validate check
 * SystemConfig.Instance.EnableMenuButton before they may run, and Setup resets it to All, while
 * Help, Go Back and Continue can always run. Every screen change passes a view-model name string
 * to MainViewControlViewModel.MyContentString: Go Back returns to the first single-sensor screen,
 * and Continue requests the fourth.
 */
using System.Windows.Input;
using System.Windows;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class CalibrateConveyorSingleDsThreeControlViewModel : ViewModelBase
    {
        #region Private data members
        /// <summary>
        /// Navigation host, set only by the one-argument constructor; an instance made with the
        /// parameterless constructor leaves it null, so its navigation commands would throw a
        /// NullReferenceException.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;

        //Notification messages to user
        private string _textBoxTwoText;

        //Button Commands
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeWithThisCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        #endregion Private data members

        #region Constructors
        public CalibrateConveyorSingleDsThreeControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }
        public CalibrateConveyorSingleDsThreeControlViewModel()
            : base()
        {
        }
        #endregion Constructors

        private void ShowErrorHelpScreen()
        {
            MessageBox.Show("Error Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #region Public Properties
        public string TextBoxTwoText
        {
            get { return _textBoxTwoText; }
            set
            {
                _textBoxTwoText = value;
                // The literal name passed to PropertyChanged must match the property name, or the
                // binding to TextBoxTwoText stops refreshing.
                RaisePropertyChangedEvent("TextBoxTwoText");
            }
        }
        #endregion Public Properties
       

        #region Commands and Event Handlers
        //********************************************
        public ICommand RunSetupCommand
        {
            get
            {
                // Built on first read and then cached, so the view binds to one command instance;
                // each command property here repeats this pattern.
                if (_runSetupCommand == null)
                {
                   _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }
                return _runSetupCommand;
            }
        }

        public bool RunSetupCommandCanExecute()
        {
            // Setup may run in None, All, SetupOnly or SetupAndCalibrate; any other state, such as
            // CalibrateOnly or ValidateOnly, disables it.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;
            else
                return false;
        }

        public void RunSetupCommandExecuted()
        {
            // Setting All before navigating reopens every menu button for the next screen,
            // whatever state the calibration sequence had left.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;    //Once Go back from setup path, enable menu buttons based on CW
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }
        //********************************************


        //********************************************
        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                {
                    _runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);
                }
                return _runCalibrateCommand;
            }
        }

        public bool RunCalibrateCommandCanExecute()
        {
            // Calibrate may run in None, All, CalibrateOnly or SetupAndCalibrate; other states,
            // such as ValidateOnly, disable it.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;
            else
                return false;
        }

        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }
        //********************************************


        //********************************************
        public ICommand RunValidateCommand
        {
            get
            {
                if (_runValidateCommand == null)
                {
                    _runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);
                }
                return _runValidateCommand;
            }
        }

        public bool RunValidateCommandCanExecute()
        {
            // Validate may run only in None, All or ValidateOnly, so the SetupAndCalibrate state
            // that the fourth screen's Continue sets blocks it.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
                return true;
            else
                return false;
        }

        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }
        //********************************************


        //********************************************
        public ICommand RunHelpMeWithThisCommand
        {
            get
            {
                if (_runHelpMeWithThisCommand == null)
                {
                    _runHelpMeWithThisCommand = new DelegateCommand(RunHelpMeWithThisCommandExecuted, RunHelpMeWithThisCommandCanExecute);
                }
                return _runHelpMeWithThisCommand;
            }
        }

        public bool RunHelpMeWithThisCommandCanExecute()
        {
            return true;
        }

        public void RunHelpMeWithThisCommandExecuted()
        {
            // Opens the image viewer window held by the SystemImageViewer singleton; no help text
            // is shown.
            SystemImageViewer.Instance.ImageViewer.Show();           
        }
        //********************************************


        //********************************************
        public ICommand RunGoBackCommand
        {
            get
            {
                if (_runGoBackCommand == null)
                {
                    _runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute);
                }
                return _runGoBackCommand;
            }
        }

        public bool RunGoBackCommandCanExecute()
        {
            // Go Back and Continue here return true unconditionally, while the fourth screen's
            // versions return an enable flag.
            return true;
        }

        public void RunGoBackCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateConveyorSingleDsOneControlViewModel");
        }
        //********************************************

        //********************************************
        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
                }
                return _runContinueCommand;
            }
        }

        public bool RunContinueCommandCanExecute()
        {
            return true;
        }

        public void RunContinueCommandExecuted()
        {
             // Moves on by passing the name CalibrateSingleDsFourControlViewModel to the host;
             // unlike Setup, it leaves EnableMenuButton as it is.
             _mainViewControlViewModel.MyContentString("CalibrateSingleDsFourControlViewModel");
        }
        //********************************************

        #endregion Commands and Event Handlers


    }
}
