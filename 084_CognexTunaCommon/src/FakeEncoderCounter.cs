using Cognex.Tako.Common;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// This class simulates the encoder counter of a sensor.
    /// </summary>
    public class FakeEncoderCounter : EncoderInfoBase
    {
        #region Private Member Varialbles
        /// <summary>
        /// CancellationTokenSource of task.
        /// </summary>
        private CancellationTokenSource _cts;
 
        /// <summary>
        /// Delay in milliseconds between two counting steps.
        /// </summary>
        private int _countDelay;
 
        /// <summary>
        /// Current encoder count.
        /// </summary>
        private uint _encoderCount;
 
        /// <summary>
        /// Sensor whose settings drive this counter.
        /// </summary>
        private TunaAppSensorApiDS2000 _sensor;

        /// <summary>
        /// Guards changes to the encoder count.
        /// </summary>
        private readonly object _countLock = new object();
        #endregion
 
        private void OnEncoderSettingValueChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on LineStepMode re-checks the mode, not just a change to its
            // value.
            ApplyLineStepMode();
        }
 
        private void ApplyLineStepMode()
        {
            // Counting runs only while LineStepMode is "OnePulse"; every other value stops it.
            if (_sensor.LineStepMode.Value == "OnePulse") // One Pulse
            {
                Run();
            }
            else
            {
                Stop();
            }
        }
 
        [MethodImpl]
        public override void Dispose()
        {
            base.Dispose();
            if (_sensor?.LineStepMode != null)
            {
                // Unsubscribing stops later LineStepMode changes from restarting counting after
                // disposal.
                _sensor.LineStepMode.PropertyChanged -= OnEncoderSettingValueChanged;
            }
            // Cancelling the token ends both counting loops; Task.Delay throws when the token is
            // cancelled, which faults the tasks.
            this._cts?.Cancel();
            this._cts?.Dispose();
            this._cts = null;
        }
 
        #region Async Task Functions

        /// <summary>
        /// Start the fake encoder running tasks.
        /// </summary>
        [MethodImpl]
        private void StartCounting()
        {
            // Parrelel running of direction switching and counting tasks.
 
            // Create a new CancellationTokenSource.
            this._cts?.Dispose();
            this._cts = new CancellationTokenSource();
            bool running = true;
            bool upDirection = true;
            // Both loops read the shared running and upDirection locals and both call
            // GenerateEncoderValue, which locks the count.
            Task.Run(async () =>
            {
                // Direction switching task.
                while (!_cts.IsCancellationRequested)
                {
                    // Counts run one way for 10 seconds, then pause 4 seconds and resume in the
                    // opposite direction.
                    await Task.Delay(10000, _cts.Token);
                    upDirection = !upDirection;
                    // Clearing this holds the counting task during the pause, so the count stays
                    // still while it is false.
                    running = false;
                    await Task.Delay(4000, _cts.Token);
                    running = true;
                    // Steps once straight after the pause, so the new direction shows without
                    // waiting for the next counting delay.
                    this.GenerateEncoderValue(upDirection);
                }
            }, _cts.Token);
 
            Task.Run(async () =>
            {
                //Fake encoder running Task.
                while (!_cts.IsCancellationRequested)
                {
                    // The wait between steps is _countDelay milliseconds; the step only happens
                    // while running is true.
                    await Task.Delay(_countDelay, _cts.Token);
                    if (running)
                    {
                        this.GenerateEncoderValue(upDirection);
                    }
                }
            }, _cts.Token);
        }
        #endregion
 
        #region Protected Menbere Functions
 
        /// <summary>
        /// Asynchronously obtains the current encoder count.
        /// </summary>
        /// <returns>Current encoder count.</returns>
        [MethodImpl]
        protected override Task<uint?> GetEncoderCount()
        {
            // The count is already in memory, so a completed task is returned.
            return Task.FromResult((uint?)this._encoderCount);
        }
 
        /// <summary>
        /// Logs the exception that occurs when attempting to program the encoders.
        /// </summary>
        /// <param name="message">A message function uses to describe where it is failing.</param>
        /// <param name="e">A fatal exception that occurs when attempting to program the encoders.</param>
        [MethodImpl]
        protected override void LogErrorException(string message, Exception e)
        {
            // Errors go to the sensor's log.
            _sensor.LogErrorException(message, e);
        }
        #endregion
 
        #region Public Menbere Functions
 
        /// <summary>
        /// Resets the current encoder count of Fake Encoder Counter to 0.
        /// </summary>
        [MethodImpl]
        public void Reset()
        {
            // Reset the encoder count.
            this._encoderCount = 0;
        }
        #endregion
        [MethodImpl]
        private void GenerateEncoderValue(bool upDirection)
        {
            // Generates new Encoder value
            lock (_countLock)
            {
                if (upDirection)
                {
                    // A uint wraps around, so counting down from 0 gives uint.MaxValue instead of
                    // going negative.
                    _encoderCount++;
                }
                else
                {
                    _encoderCount--;
                }
            }
        }
    }
}
