using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Linq;
using System.Windows.Input;
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    // Third step of the multiple displacement sensor conveyor calibration
    public class CalibrateConveyorMultiDsThreeControlViewModel : ViewModelBase
    {
        // Variables

        // The link to the parent, the MainViewControlViewModel ViewModel
        private MainViewControlViewModel _mainViewControlViewModel;

        // The Text in the readonly text box
        private string _textBoxTwoText;

        // The command to do the Setup

        private DelegateCommand _runSetupCommand;

        // The command to do a Calibrate
        private DelegateCommand _runCalibrateCommand;

        // The command to do a Validate
        private DelegateCommand _runValidateCommand;

        // The command to show the help for the next step

        private DelegateCommand _runHelpMeWithThisCommand;

        // The command to go back
        private DelegateCommand _runGoBackCommand;

        // The command to continu
        private DelegateCommand _runContinueCommand;

        // Constructor
        public CalibrateConveyorMultiDsThreeControlViewModel(MainViewControlViewModel mainViewControlViewModel)
            : base()
        {
            // All navigation goes through this parent. Commands that change screens need it set,
            // so they only work on an instance built with this constructor; the designer
            // constructor leaves it null.
            this._mainViewControlViewModel = mainViewControlViewModel;
        }

        // Constructor for the Designer
        public CalibrateConveyorMultiDsThreeControlViewModel() : base()
        {
        }

        // Show a message for the error help screen
        private void ShowErrorHelpScreen()
        {
            MessageBox.Show("Error Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        // Property for TextBoxTwoText
        public string TextBoxTwoText
        {
            get { return this._textBoxTwoText; }
            set
            {
                this._textBoxTwoText = value;
                // The name passed here must match the property name exactly, or bound text boxes
                // will not refresh.
                RaisePropertyChangedEvent("TextBoxTwoText");
            }
        }

        // Gets the Command Property
        public ICommand RunSetupCommand
        {
            get
            {
                // Each command is built lazily on first read and then cached, so bindings always
                // get the same instance and its can-execute check is re-evaluated against the
                // current SystemConfig value.
                if (this._runSetupCommand == null) this._runSetupCommand =
                             new DelegateCommand(() =>
                             { this.RunSetupCommandExecuted(); }, () => this.RunSetupCommandCanExecute());
                return this._runSetupCommand;
            }
        }

        // Is the command Executed
        public bool RunSetupCommandCanExecute()
        {
            // Setup is allowed for None, All, SetupOnly and SetupAndCalibrate. None enables the
            // button here just as All does. Any other value, such as CalibrateOnly or
            // ValidateOnly, disables it.
            if (
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                )
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        // Executed taks to perform
        public void RunSetupCommandExecuted()
        {

            // Setup widens the menu setting to All before leaving this step, so once Setup has
            // run, the Setup, Calibrate and Validate commands all report they can execute,
            // whatever setting was configured before.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            // Change to the first screen control
            this._mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }
        public ICommand RunCalibrateCommand
        {
            get
            {
                if (this._runCalibrateCommand == null) this._runCalibrateCommand =
                             new DelegateCommand(() =>
                             { this.RunCalibrateCommandExecuted(); }, () => this.RunCalibrateCommandCanExecute());
                return this._runCalibrateCommand;
            }
        }

        // Is the command Executed
        public bool RunCalibrateCommandCanExecute()
        {
            // Calibrate is allowed for None, All, CalibrateOnly and SetupAndCalibrate. It follows
            // the same pattern as Setup, so SetupAndCalibrate enables both of them.
            if (
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                )
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        // Executed taks to perform
        public void RunCalibrateCommandExecuted()
        {
            // Change to the first Calibrate control
            this._mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }
        public ICommand RunValidateCommand
        {
            get
            {
                if (this._runValidateCommand == null) this._runValidateCommand =
                             new DelegateCommand(() =>
                             { this.RunValidateCommandExecuted(); }, () => this.RunValidateCommandCanExecute());
                return this._runValidateCommand;
            }
        }

        // Is the command Executed
        public bool RunValidateCommandCanExecute()
        {
            // Validate is allowed only for None, All and ValidateOnly. SetupAndCalibrate leaves it
            // disabled, unlike the Setup and Calibrate buttons.
            if (
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
                )
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        // Executed taks to perform
        public void RunValidateCommandExecuted()
        {

            // Change to the first Validate control
            this._mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");

        }

        // Gets the Command Property
        public ICommand RunHelpMeWithThisCommand
        {
            get
            {
                if (this._runHelpMeWithThisCommand == null) this._runHelpMeWithThisCommand =
                             new DelegateCommand(() =>
                             { this.RunHelpMeWithThisCommandExecuted(); }, () => this.RunHelpMeWithThisCommandCanExecute());
                return this._runHelpMeWithThisCommand;
            }
        }

        // Is the command Executed
        public bool RunHelpMeWithThisCommandCanExecute()
        {
            // Help is always available, independent of the menu setting.
            return true;
        }

        // Executed taks to perform
        public void RunHelpMeWithThisCommandExecuted()
        {
            // Shows the shared image viewer held by the SystemImageViewer singleton. This step
            // does not choose which image it displays.
            Models.SystemImageViewer.Instance.ImageViewer.Show();
        }

        public ICommand RunGoBackCommand
        {
            get
            {
                if (this._runGoBackCommand == null) this._runGoBackCommand =
                             new DelegateCommand(() =>
                             { this.RunGoBackCommandExecuted(); }, () => this.RunGoBackCommandCanExecute());
                return this._runGoBackCommand;
            }
        }

        // Is the command Executed
        public bool RunGoBackCommandCanExecute()
        {
            // Going back is always allowed and ignores the menu setting.
            return true;
        }

        // Executed taks to perform
        public void RunGoBackCommandExecuted()
        {
            // Change back to the first Multiple Conveyor DS control
            this._mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsOneControlViewModel");
        }

        // Gets the Command Property
        public ICommand RunContinueCommand
        {
            get
            {
                if (this._runContinueCommand == null) this._runContinueCommand =
                             new DelegateCommand(() =>
                             { this.RunContinueCommandExecuted(); }, () => this.RunContinueCommandCanExecute());
                return this._runContinueCommand;
            }
        }

        // Is the command Executed
        public bool RunContinueCommandCanExecute()
        {
            // Continuing is always allowed; nothing on this step is checked before moving to the
            // fourth step.
            return true;
        }

        // Executed taks to perform
        public void RunContinueCommandExecuted()
        {
            // Change to the fourth Multiple DS control
            this._mainViewControlViewModel.MyContentString("CalibrateMultiDsFourControlViewModel");

        }
    }
}
