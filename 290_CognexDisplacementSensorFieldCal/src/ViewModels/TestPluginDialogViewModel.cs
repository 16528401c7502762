/*
 * A view model that gives a dialog three bound commands: move to the start position, move to the
 * stop position, and exit. All three share the _bEnableButtons flag. While a move runs, the flag
 * is cleared and WPF is asked to re-query CanExecute, which turns the buttons off. A finally block
 * sets the flag again even if the move throws. The stop move also shows a wait dialog for the
 * length of the call.
 */
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using System;
using System.Windows;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class TestPluginDialogViewModel : ViewModelBase
    {
        #region "Commands"

        /// <summary>
        /// The command is built on the first get and cached, so bindings always get the same
        /// instance, and its CanExecute reads the shared flag.
        /// </summary>
        public ICommand RunMoveToStartPositionCommand
        {
            get
            {
                if (this._runMoveToStartPositionCommand == null)
                {
                    this._runMoveToStartPositionCommand = new DelegateCommand(this.RunMoveToStartPositionCommandExecuted, this.RunMoveToStartPositionCommandCanExecute);
                }
                return this._runMoveToStartPositionCommand;
            }
        }

        public Boolean RunMoveToStartPositionCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunMoveToStartPositionCommandExecuted()
        {
            // Clearing the flag before InvalidateRequerySuggested makes WPF call every CanExecute
            // again, so all three buttons turn off while the move runs.
            _bEnableButtons = false;
            CommandManager.InvalidateRequerySuggested();
            try
            {
                Utility.MoveToStartPosition();
            }
            finally
            {
                // Restoring in finally means an exception from the move still leaves the buttons
                // usable.
                _bEnableButtons = true;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public ICommand RunMoveToStopPositionCommand
        {
            get
            {
                if (this._runMoveToStopPositionCommand == null)
                {
                    this._runMoveToStopPositionCommand = new DelegateCommand(this.RunMoveToStopPositionCommandExecuted, this.RunMoveToStopPositionCommandCanExecute);
                }
                return this._runMoveToStopPositionCommand;
            }
        }

        public Boolean RunMoveToStopPositionCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunMoveToStopPositionCommandExecuted()
        {
            _bEnableButtons = false;
            CommandManager.InvalidateRequerySuggested();
            // Show is non-modal, so execution goes on straight into the move. Topmost set to false
            // keeps the dialog from pinning itself above other windows.
            PleaseWaitDialog waitForm = new PleaseWaitDialog("Moving to end position...");
            waitForm.Topmost = false;
            waitForm.Show();
            try
            {
                // Blocks the UI thread until the move finishes; the wait dialog is closed only after
                // this returns or throws.
                FieldCalibrationApi.Instance.MotionController.MoveToStopPosition(true);
            }
            finally
            {
                waitForm.Close();
                _bEnableButtons = true;
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public ICommand RunExitCommand
        {
            get
            {
                if (this._runExitCommand == null)
                {
                    this._runExitCommand = new DelegateCommand(this.RunExitCommandExecuted, this.RunExitCommandCanExecute);
                }
                return this._runExitCommand;
            }
        }

        /// <summary>
        /// Exit follows the same flag, so it is also off while either move runs.
        /// </summary>
        public Boolean RunExitCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunExitCommandExecuted()
        {
        }
        #endregion //"Commands"

        public TestPluginDialogViewModel()
        {
        }

        #region privates

        DelegateCommand _runMoveToStartPositionCommand;
        DelegateCommand _runMoveToStopPositionCommand;
        DelegateCommand _runExitCommand;

        /// <summary>
        /// Starts true so the buttons are on when the dialog opens. The two move handlers are the
        /// only places that change it.
        /// </summary>
        Boolean _bEnableButtons = true;
        #endregion

    }
}
