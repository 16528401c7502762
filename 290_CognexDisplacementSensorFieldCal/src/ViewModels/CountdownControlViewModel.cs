/*
 * Runs a seconds countdown for binding: the start command clears CountdownNotActive, stores the
 * starting count in a static field shared by all instances, and starts a one-second
 * System.Threading timer. Each tick decrements CountdownSeconds through the property, so bindings
 * are notified. At zero the timer is disposed, the flag is set back to true, the count is restored
 * and OnCountdownCompleted is raised asynchronously. New instances start from the last count used,
 * or else from the "TimerDefault" setting (10 if absent).
 */
using System;
using System.Threading;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using RelayCommand = Cognex.Designer.UI.Utils.RelayCommand;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class CountdownControlViewModel : ViewModelBase
    {
        public class CountDoneEventArgs : EventArgs
        {
            public CountDoneEventArgs() { }
        }

        public event EventHandler<CountDoneEventArgs> OnCountdownCompleted;


        /// <summary>
        /// Static, so it carries across instances; -1 means no countdown has started yet, and the
        /// constructor's "&gt; 0" test then keeps the configured default.
        /// </summary>
        static private int lastCountdownTime = -1;
        Timer timer;

        /// <summary>
        /// Field initializers run before the constructor body, so the constructor can still replace
        /// this with the remembered count.
        /// </summary>
        private int countdownSeconds = AppSettingsReader.GetInt("TimerDefault", 10);

        public CountdownControlViewModel()
        {

            if (lastCountdownTime > 0) 
            {
                countdownSeconds = lastCountdownTime;
            }

            this.StartCountdownCommand = new RelayCommand(param =>
            {
                this.CountdownNotActive = false;
                // Saved before counting because countdownSeconds is decremented in place; for a
                // start of 10, the ticks reach 0 and the value is then put back to 10.
                lastCountdownTime = countdownSeconds;

                // A timer is a class in System.Threading that calls a method
                // on a determined time interval
                timer = new Timer(TimerProc, null, Timeout.Infinite, Timeout.Infinite);
                // A due time of 0 makes the first tick fire at once, so a start of 10 reads 9
                // immediately and reaches 0 about nine seconds later.
                timer.Change(0, 1000);

            });
        }

        public int CountdownSeconds
        {
            get { return countdownSeconds; }
            set
            {
                countdownSeconds = value;
                base.RaisePropertyChangedEvent("CountdownSeconds");
            }
        }
        private bool countdownNotActive = true;
        public bool CountdownNotActive
        {
            get { return countdownNotActive; }
            set
            {
                countdownNotActive = value;
                base.RaisePropertyChangedEvent("CountdownNotActive");
            }
        }

        private string promptText = "Text for the prompt";
        public string PromptText
        {
            get { return promptText; }
            set
            {
                promptText = value;
                base.RaisePropertyChangedEvent("PromptText");
            }
        }

        public ICommand StartCountdownCommand { get; private set; }

        private void TimerProc(object state)
        {
            // Runs on a thread-pool thread, not the thread that started the command.
            CountdownSeconds--;
            // Using "<= 0" also ends a run that starts at zero or below: the first tick gives -1
            // or less and finishes at once.
            if (CountdownSeconds <= 0)
            {
                timer.Dispose();
                CountdownNotActive = true;
                // Restores the starting value so the display and the next run both show the count
                // the user chose.
                CountdownSeconds = lastCountdownTime;
                FireCountDoneEvent();
            }
        }

        private void FireCountDoneEvent()
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<CountdownControlViewModel.CountDoneEventArgs> onCountdownCompleted = this.OnCountdownCompleted;
            if (onCountdownCompleted != null)
            {

                // BeginInvoke queues the handlers to run asynchronously, so the tick returns
                // without waiting for subscribers to finish.
                onCountdownCompleted.BeginInvoke(this, new CountdownControlViewModel.CountDoneEventArgs(), null, null);
            }
        }

    }
}
