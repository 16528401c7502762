/*
 * Backs the fourth screen of the single-sensor conveyor calibration step with bindable status
 * texts, two visibility flags and seven lazily built commands. Setup, Calibrate and Validate read
 * SystemConfig.Instance.EnableMenuButton to decide whether they may run, and Setup and Continue
 * write it, so that shared singleton carries the menu state from screen to screen. Every screen
 * change works by passing a view-model name string to MainViewControlViewModel.MyContentString.
 * Continue compares the vertical scan count against the required count to choose between going
 * back for another scan and moving on to the multi-sensor screen.
 */
using System.Windows.Input;
using System.Windows;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class CalibrateConveyorSingleDsFourControlViewModel : ViewModelBase
    {
        #region Private data members
        /// <summary>
        /// Navigation host used by every screen change; only the one-argument constructor sets it,
        /// so the navigation commands need an instance built that way.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _textBoxNumScansCompletedText;
        private string _textBoxAboveContinueButtonText;
        /// <summary>
        /// Gate for the Go Back and Continue commands; it starts true and their CanExecute methods
        /// return it unchanged.
        /// </summary>
        bool _bEnableButtons = true;
        private string _textBoxAboveRepeatButtonText;
        /// <summary>
        /// Both visibility flags start Hidden, which in WPF hides the element but keeps its layout
        /// space, until a caller sets them to Visible.
        /// </summary>
        private Visibility _showNumberOfScansVisibility = Visibility.Hidden;
        private Visibility _repeatButtonVisibility = Visibility.Hidden;
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        #endregion Private data members

        #region Constructors
        /// <summary>
        /// Keeps the navigation host; the parameterless overload below leaves it null, so any
        /// MyContentString call from that instance would throw a NullReferenceException.
        /// </summary>
        public CalibrateConveyorSingleDsFourControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }
        public CalibrateConveyorSingleDsFourControlViewModel()
            : base()
        {
        }
        #endregion Constructors


        /// <summary>
        /// Shows a modal OK-only message box with fixed text and blocks until the user closes it.
        /// </summary>
        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #region Public Properties
        public string TextBoxNumScansCompletedText
        {
            get { return _textBoxNumScansCompletedText; }
            set
            {
                _textBoxNumScansCompletedText = value;
                // Each setter raises PropertyChanged with the property's literal name, so renaming
                // a property means changing the string to match, or the bound view stops updating.
                RaisePropertyChangedEvent("TextBoxNumScansCompletedText");
            }
        }

        public string VerticalFrustumIDs
        {
            // Recomputed on every read by Utility.GetVerticalFrustumIDs; there is no setter and no
            // change event here, so the view only gets a new value when it re-reads the binding.
            get { return Cognex.DisplacementSensorFieldCalibrator.Models.Utility.GetVerticalFrustumIDs(); }
        }


        public string TextBoxAboveContinueButtonText
        {
            get { return _textBoxAboveContinueButtonText; }
            set
            {
                _textBoxAboveContinueButtonText = value;
                RaisePropertyChangedEvent("TextBoxAboveContinueButtonText");
            }
        }

        public string TextBoxAboveRepeatButtonText
        {
            get { return _textBoxAboveRepeatButtonText; }
            set
            {
                _textBoxAboveRepeatButtonText = value;
                RaisePropertyChangedEvent("TextBoxAboveRepeatButtonText");
            }
        }

        // Tell UI to show or hide number of scan labels
        public Visibility ShowNumberOfScansVisibility
        {
            get { return _showNumberOfScansVisibility; }
            set
            {
                _showNumberOfScansVisibility = value;
                RaisePropertyChangedEvent("ShowNumberOfScansVisibility");
            }
        }

        // Tell UI to hide repeat button
        public Visibility RepeatButtonVisibility
        {
            get { return _repeatButtonVisibility; }
            set
            {
                _repeatButtonVisibility = value;
                RaisePropertyChangedEvent("RepeatButtonVisibility");
            }
        }
        #endregion Public Properties
       

        #region Commands and Event Handlers
        //********************************************
        public ICommand RunSetupCommand
        {
            get
            {
                // Created on first access and then cached, so every binding gets the same command
                // instance; the other command properties follow the same pattern.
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
            // Resetting to All before leaving reopens every menu button and undoes the
            // SetupAndCalibrate restriction that Continue sets.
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
            // Calibrate may run in None, All, CalibrateOnly or SetupAndCalibrate, so it stays
            // available while Continue holds the state at SetupAndCalibrate.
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
            // Validate may run only in None, All or ValidateOnly, so once Continue sets
            // SetupAndCalibrate, it stays blocked until Setup resets the state to All.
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
        public ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
        {
            get
            {
                if (_runHelpMeMyStageIsNotAtStartPositionCommand == null)
                {
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }
                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }

        public bool RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            return true;
        }

        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            ShowMyStageIsNotAtStartPositionHelpMessageBox();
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
            return _bEnableButtons;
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
            return _bEnableButtons;
        }

        public void RunContinueCommandExecuted()
        {
            // Example: with NumberVerticalScans 2 and RequiredNumberVerticalScans 3, the first
            // branch returns to the first single-sensor screen for another scan; at 3 of 3 or
            // more, the else branch moves to the multi-sensor screen. This method only reads the
            // count and does not change it.
            if (SystemConfig.Instance.NumberVerticalScans < SystemConfig.Instance.RequiredNumberVerticalScans)
            {
                // Both branches set the same menu state, so only the target screen depends on the
                // scan count.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupAndCalibrate;        //Once Continue calibration, disable all menu other than setup & calibrate
                _mainViewControlViewModel.MyContentString("CalibrateConveyorSingleDsOneControlViewModel");
            }
            else
            {
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupAndCalibrate;        //Move onto next FoV, disable all menu other than setup & calibrate
                _mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsOneControlViewModel");
            }

        }
        //********************************************

         //********************************************
        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                {
                    _runLaunchImageViewerCommand = new DelegateCommand(RunLaunchImageViewerCommandExecuted, RunLaunchImageViewerCommandCanExecute);
                }
                return _runLaunchImageViewerCommand;
            }
        }

        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the image viewer window held by the SystemImageViewer singleton; its
            // CanExecute always returns true, so it is available in every menu state.
            SystemImageViewer.Instance.ImageViewer.Show();           
        }
        //********************************************
        #endregion Commands and Event Handlers


    }
}
