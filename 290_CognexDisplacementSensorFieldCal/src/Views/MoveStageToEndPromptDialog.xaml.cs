/*
 * Shows a prompt dialog owned by the main window and puts the prompt text on its countdown
 * control's view model. The dialog closes itself when that countdown raises its completion event.
 */
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;
using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    public partial class MoveStageToEndPromptDialog
    {
        public MoveStageToEndPromptDialog()
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;

            var vm = CountdownCtrl.ViewModel;
            vm.PromptText = "Acquisition will begin when the count goes to 0...";
            vm.OnCountdownCompleted += CountdownCompleted;
        }

        private void CountdownCompleted(object sender, CountdownControlViewModel.CountDoneEventArgs e)
        {
            // WPF windows may only be closed on their own thread, so an event raised on another
            // thread is passed through Invoke.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => { Close(); });
                return;
            }

            Close();
        }

    }
}
