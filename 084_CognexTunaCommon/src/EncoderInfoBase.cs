using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Tuna.Common
{
    public abstract partial class EncoderInfoBase : TunaObservableObject, IReadonly<uint?>
    {
        private Timer m_Timer;
        private object m_Lock;
        private bool m_ErrorShown;
        private uint? m_Value;
        private int? m_EncoderDiff;
        private bool m_Running;
        private IStringSetting m_PositiveEncoderDirection;
        private IStringSetting m_LineStepMode;
        private IStringSetting m_EncoderType;
        private IStringSetting m_AcquireDirection;


        /// <summary>
        /// Stop monitoring, release the timer and unregister event handlers
        /// </summary>
        public override void Dispose()
        {
            // Stops before disposing so no new read is scheduled. A callback already in progress
            // may still call SetTimerCallback, which the null check there tolerates.
            Stop();

            lock (m_Lock)
            {
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    // Set to null under the lock so a callback running at the same time skips
                    // rearming instead of touching a disposed timer.
                    m_Timer = null;
                }
            }

            if (PositiveEncoderDirection != null)
            {
                PositiveEncoderDirection.PropertyChanged -= Setting_PropertyChanged;
            }

            if (LineStepMode != null)
            {
                LineStepMode.PropertyChanged -= Setting_PropertyChanged;
            }

            if (EncoderType != null)
            {
                EncoderType.PropertyChanged -= Setting_PropertyChanged;
            }

            if (AcquireDirection != null)
            {
                AcquireDirection.PropertyChanged -= Setting_PropertyChanged;
            }

            base.Dispose();
        }


        /// <summary>
        /// Log an error / exception message
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="e">Exception that was thrown</param>
        protected abstract void LogErrorException(string message, Exception e);


        /// <summary>
        /// Current encoder count
        /// </summary>
        public uint? Value
        {
            get 
            {
                return m_Value;
            }
            private set
            {
                var prevValue = m_Value;

                // Notifies only on an actual change. The diff update below runs regardless.
                if (m_Value != value)
                {
                    m_Value = value;
                    OnPropertyChanged(nameof(Value));
                }

                // Runs even when the value is unchanged, so an unchanged read sets EncoderDiff to
                // 0 and the direction reads as stopped. The first read after a null value gives a
                // null diff.
                UpdateDiff(prevValue, m_Value);
            }
        }


        /// <summary>
        /// Difference between current encoder value and previous encoder value
        /// </summary>
        public int? EncoderDiff
        {
            get 
            {
                return m_EncoderDiff;
            }
            private set
            {
                var prevValue = m_EncoderDiff;

                if (prevValue != value)
                {
                    m_EncoderDiff = value;
                    OnPropertyChanged(nameof(EncoderDiff));
                }
            }
        }


        /// <summary>
        /// Current encoder direction
        /// </summary>
        [DependsOn(nameof(EncoderDiff))]
        [DependsOn(nameof(ErrorShown))]
        public EncoderDirection CurrentEncoderDirection
        {
            get
            {
                EncoderDirection encoderDir;

                // An error overrides every setting. ErrorShown is cleared by the next successful
                // read, so the direction stays Error until then.
                if (ErrorShown)
                {
                    encoderDir = EncoderDirection.Error;
                }
                else if (LineStepMode.Value == LINE_STEP_MODE_TIME)
                {
                    encoderDir = EncoderDirection.DisabledWhenTimeBase;
                }
                else if (LineStepMode.Value != LINE_STEP_MODE_DISTANCE)
                {
                    encoderDir = EncoderDirection.DisabledWhenTimeBase;
                }
                else if (EncoderType.Value == ENCODER_TYPE_SINGLE)
                {
                    // A single-channel encoder reports no sign, so any nonzero diff, positive or
                    // negative, counts as moving.
                    encoderDir = (EncoderDiff == 0)
                        ? EncoderDirection.StoppedWhenDistanceBase
                        : EncoderDirection.SingleChannelMoving;
                }
                else if (EncoderDiff > 0)
                {
                    // The setting decides which physical way a rising count means. The negative
                    // branch below maps the same setting to the opposite direction.
                    encoderDir = (PositiveEncoderDirection.Value == POSITIVE_ENCODER_DIRECTION_LASER_TO_IMAGE)
                        ? EncoderDirection.DualChannelLaserToLens
                        : EncoderDirection.DualChannelLensToLaser;
                }
                else if (EncoderDiff < 0)
                {
                    encoderDir = (PositiveEncoderDirection.Value == POSITIVE_ENCODER_DIRECTION_LASER_TO_IMAGE)
                        ? EncoderDirection.DualChannelLensToLaser
                        : EncoderDirection.DualChannelLaserToLens;
                }
                else
                {
                    // Reached when EncoderDiff is zero or null, so a first read with no previous
                    // value also shows as stopped.
                    encoderDir = EncoderDirection.StoppedWhenDistanceBase;
                }

                return encoderDir;
            }
        }

        /// <summary>
        /// Localized label to show encoder information
        /// </summary>
        [DependsOn(nameof(CurrentEncoderDirection))]
        public String DirectionLabel
        {
            get
            {
                // Any direction not matched below leaves an empty label.
                var label = string.Empty;
                var encoderDir = CurrentEncoderDirection;
                switch (encoderDir)
                {
                    case EncoderDirection.StoppedWhenDistanceBase:
                        label = "Encoder is STOPPED.";
                        break;

                    case EncoderDirection.Error:
                        label = "Unknown encoder direction";
                        break;

                    case EncoderDirection.DisabledWhenTimeBase:
                        label = "Encoder is DISABLED.";
                        break;

                    case EncoderDirection.DualChannelLaserToLens:
                        label = "Encoder is set to Laser->Image.";
                        break;

                    case EncoderDirection.DualChannelLensToLaser:
                        label = "Encoder is set to Image->Laser.";
                        break;

                    case EncoderDirection.SingleChannelMoving:
                        label = "Encoder is MOVING in a single direction.";
                        break;
                }

                // The suffix compares the travel direction with the configured positive direction.
                // FORWARD means the count is rising, REVERSE means it is falling.
                if (encoderDir == EncoderDirection.DualChannelLaserToLens)
                {
                    label += (PositiveEncoderDirection.Value == POSITIVE_ENCODER_DIRECTION_LASER_TO_IMAGE)
                        ? " FORWARD"
                        : " REVERSE";
                }
                else if (encoderDir == EncoderDirection.DualChannelLensToLaser)
                {
                    label += (PositiveEncoderDirection.Value != POSITIVE_ENCODER_DIRECTION_LASER_TO_IMAGE)
                        ? " FORWARD"
                        : " REVERSE";
                }

                return label;
            }
        }

        /// <summary>
        /// True if the current encoder error is being shown
        /// </summary>
        public bool ErrorShown
        {
            get
            {
                return m_ErrorShown;
            }
            private set
            {
                if (m_ErrorShown != value)
                {
                    m_ErrorShown = value;
                    OnPropertyChanged(nameof(ErrorShown));
                }
            }
        }


        /// <summary>
        /// True if encoder direction matches acquisition direction
        /// </summary>
        [DependsOn(nameof(CurrentEncoderDirection))]
        public bool IsEncoderAndAcquireSameDirection
        {
            get
            {
                // If encoder direction is matched, only return true
                if (AcquireDirection.Value == ACQUIRE_EVERY_STEP_LASER_TO_IMAGE)
                {
                    return CurrentEncoderDirection == EncoderDirection.DualChannelLaserToLens;
                }
                else if (AcquireDirection.Value == ACQUIRE_EVERY_STEP_IMAGE_TO_LASER)
                {
                    return CurrentEncoderDirection == EncoderDirection.DualChannelLensToLaser;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// True if the current encoder is being monitored
        /// </summary>
        private bool Running
        {
            get
            {
                return m_Running;
            }
            set
            {
                if (m_Running != value)
                {
                    m_Running = value;
                    OnPropertyChanged(nameof(Running));
                }
            }
        }


        /// <summary>
        /// Setting indicating where the positive encoder direction is
        /// </summary>
        public IStringSetting PositiveEncoderDirection
        {
            get { return m_PositiveEncoderDirection; }
            private set
            {
                m_PositiveEncoderDirection = value;
            }
        }


        /// <summary>
        /// Setting indicating if the encoder is disabled
        /// </summary>
        public IStringSetting LineStepMode
        {
            get { return m_LineStepMode; }
            private set
            {
                m_LineStepMode = value;
            }
        }


        /// <summary>
        /// Setting indicating the encoder type
        /// </summary>
        public IStringSetting EncoderType
        {
            get { return m_EncoderType; }
            private set
            {
                m_EncoderType = value;
            }
        }


        /// <summary>
        /// Setting indicating image acquisition direction
        /// </summary>
        public IStringSetting AcquireDirection
        {
            get { return m_AcquireDirection; }
            private set
            {
                m_AcquireDirection = value;
            }
        }


        /// <summary>
        /// Run the encoder watching thread
        /// </summary>
        public void Run()
        {
            lock (m_Lock)
            {
                // Calling Run again while already running does nothing, so it cannot rearm the
                // timer twice.
                if (Running)
                {
                    return;
                }

                Running = true;

                // The first check happens 500 ms after starting, not immediately.
                SetTimerCallback(500);
            }
        }


        /// <summary>
        /// Stop the encoder watching thread
        /// </summary>
        public void Stop()
        {
            lock (m_Lock)
            {
                if (!Running)
                {
                    return;
                }

                Running = false;

                // Disables the timer without disposing it, so Run can rearm it later. This throws
                // if m_Timer is null while Running is true.
                m_Timer.Change(-1, -1);
            }
        }


        /// <summary>
        /// Sets the encoder timer callback
        /// </summary>
        /// <param name="msec">Time in milliseconds between encoder checks</param>
        private void SetTimerCallback(int msec)
        {
            lock (m_Lock)
            {
                if (m_Timer != null)
                {
                    // A period of -1 makes the timer fire once. Nothing happens while m_Timer is
                    // null.
                    m_Timer.Change(msec, -1);
                }
            }
        }


        /// <summary>
        /// Thread callback - periodically checks current encoder count
        /// </summary>
        /// <param name="state">Unused</param>
        private void EncoderTimerCallBack(object state)
        {
            try
            {
                lock (m_Lock)
                {
                    // Stop may have run after this callback was queued. The check keeps a stopped
                    // monitor from reading again.
                    if (!Running)
                    {
                        return;
                    }
                }

                // Blocks the timer thread until the read finishes, so the next check is only
                // scheduled after this one ends. Wait wraps a failure in an AggregateException,
                // which the catch below handles.
                CheckCurrentEncoder().Wait();
            }
            catch (Exception errors)
            {
                lock (m_Lock)
                {
                    // Logs only the first failure, so repeated errors do not flood the log.
                    if (!ErrorShown)
                    {
                        LogErrorException("Could not get encoder", errors);
                    }

                    ErrorShown = true;
                    // Forces a zero diff so that any direction computed without the error check
                    // reads as stopped.
                    EncoderDiff = 0;
                }

                // Stop takes m_Lock again. This call is outside the block above, but the lock is
                // re-entrant, so that would also work.
                Stop();
            }

            // A one-shot rearm after each check, so callbacks never overlap. It also runs after an
            // error or early return; the Running check at the top makes those extra ticks return
            // without reading.
            SetTimerCallback(500);
        }


        /// <summary>
        /// Read the current encoder count and store it as the current value
        /// </summary>
        /// <returns>Task reading the encoder</returns>
        private async Task CheckCurrentEncoder()
        {
            var currCount = await GetEncoderCount();
            if (currCount == null)
            {
                // A null count means the read failed. Throwing sends it to the error path in the
                // timer callback rather than clearing Value.
                throw new InvalidOperationException("Could not get encoder counter");
            }

            Value = currCount.Value;
            ErrorShown = false;
        }


        /// <summary>
        /// Update EncoderDiff when the previous or current value has been updated
        /// </summary>
        /// <param name="previousValue">Previous encoder count</param>
        /// <param name="currentValue">Currently read encoder count</param>
        protected void UpdateDiff(uint? previousValue, uint? currentValue)
        {
            int? diff = null;
            if (currentValue != null && previousValue != null)
            {
                // Unsigned subtraction wraps and the cast reinterprets it, so a counter going
                // backwards gives a negative diff: 5 - 7 wraps to 4294967294, which casts to -2. A
                // move of 2^31 counts or more between reads comes out with the wrong sign.
                diff = (int)(currentValue.Value - previousValue.Value);
            }

            EncoderDiff = diff;
        }


        /// <summary>
        /// Attempt to read the current encoder
        /// </summary>
        /// <returns>Encoder count, 0 if stopped, or null if there is an error</returns>
        protected abstract Task<uint?> GetEncoderCount();


        /// <summary>
        /// When the value of a watched setting changes - refresh the encoder direction information
        /// </summary>
        /// <param name="sender">IStringSetting object</param>
        /// <param name="e">Property changed argument</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Setting_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the setting's Value matters here; other property changes are ignored.
            if (e.PropertyName == "Value")
            {
                // A change to any watched setting can alter the derived direction and its label,
                // so both are raised.
                OnPropertyChanged(nameof(CurrentEncoderDirection));
                OnPropertyChanged("DirectionLabel");
            }
        }


        /// <summary>
        /// When the value of the encoder type changes - refresh the encoder label
        /// </summary>
        /// <param name="sender">IStringSetting object</param>
        /// <param name="e">Property changed argument</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void EncoderType_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Raises the label alone, not CurrentEncoderDirection.
                OnPropertyChanged("DirectionLabel");
            }
        }
    }
}
