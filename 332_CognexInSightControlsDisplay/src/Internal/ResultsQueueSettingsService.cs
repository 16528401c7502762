namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using Cognex.InSight;
    using Cognex.InSight.Controls.Filmstrip;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Bridges the results queue settings view model to a connected sensor and to a working copy
    /// of the filmstrip's results queue options (the caller copies Options back when it commits).
    /// </summary>
    public class ResultsQueueSettingsService : IResultsQueueSettingsService, IDisposable
    {
        // The settings class accepts queue sizes 1 to 20 only.
        private const int SettingsMinQueueSize = 1;
        private const int SettingsMaxQueueSize = 20;

        private readonly SolmetorInSight mInSight;
        private readonly SolmetorFilmstripResultsQueueOptions mOptions = new SolmetorFilmstripResultsQueueOptions();

        public ResultsQueueSettingsService(SolmetorInSight inSight, SolmetorFilmstripResultsQueueOptions options)
        {
            mInSight = inSight;
            if (options != null)
            {
                mOptions.DisplayAction = options.DisplayAction;
                mOptions.PauseDelay = options.PauseDelay;
                mOptions.SavePath = options.SavePath;
                mOptions.ShowFilmstrip = options.ShowFilmstrip;
                mOptions.LedStyle = options.LedStyle;
                mOptions.UseSystemColors = options.UseSystemColors;
            }

            if (mInSight != null)
            {
                mInSight.StateChanged += InSight_StateChanged;
                mInSight.LiveAcquisitionChanged += InSight_LiveAcquisitionChanged;
            }
        }

        public event SolmetorStateChangedEventHandler StateChanged;

        public event EventHandler InLiveModeChanged;

        public SolmetorInSightState State
        {
            get { return mInSight != null ? mInSight.State : SolmetorInSightState.Disconnected; }
        }

        public bool InLiveMode
        {
            get { return mInSight != null && mInSight.LiveAcquisition; }
        }

        /// <summary>
        /// The first cell of the sheet (row 0, column 0).
        /// </summary>
        public SolmetorCellLocation FirstCellLocation
        {
            get { return new SolmetorCellLocation(0, 0); }
        }

        public ISolmetorResultsQueue ResultsQueue
        {
            get { return IsConnected ? mInSight.ResultsQueue : null; }
        }

        public int MinQueueSize
        {
            get { return ResultsQueue != null ? SettingsMinQueueSize : 0; }
        }

        public int MaxQueueSize
        {
            get { return ResultsQueue != null ? SettingsMaxQueueSize : 0; }
        }

        public bool PassesSupported
        {
            get { return IsConnected && mInSight.Sensor != null && mInSight.Sensor.ResultsQueuePassesSupported; }
        }

        public bool SeparateQueueSupported
        {
            get { return IsConnected && mInSight.GetInternalIsp().ResultsQueueInfo.Supported; }
        }

        public SolmetorFilmstripResultsQueueOptions Options
        {
            get { return mOptions; }
        }

        public int GetPassQueueSize()
        {
            return IsConnected ? mInSight.GetInternalIsp().ResultsQueueInfo.PassSize : 0;
        }

        public int GetFailQueueSize()
        {
            return IsConnected ? mInSight.GetInternalIsp().ResultsQueueInfo.FailSize : 0;
        }

        public SolmetorQueueSizeResult? SetSeparateQueueSize(int passSize, int failSize)
        {
            if (!SeparateQueueSupported)
            {
                return null;
            }

            // The client sanitizes the pair and may apply less than asked; the sizes read back
            // are the ones the sensor holds.
            mInSight.GetInternalIsp().SendSeparateResultsQueueSize(passSize, failSize);
            return new SolmetorQueueSizeResult { PassSize = GetPassQueueSize(), FailSize = GetFailQueueSize() };
        }

        public void Dispose()
        {
            if (mInSight != null)
            {
                mInSight.StateChanged -= InSight_StateChanged;
                mInSight.LiveAcquisitionChanged -= InSight_LiveAcquisitionChanged;
            }
        }

        private bool IsConnected
        {
            get { return mInSight != null && mInSight.State != SolmetorInSightState.Disconnected; }
        }

        private void InSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            StateChanged?.Invoke(this, e);
        }

        private void InSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            InLiveModeChanged?.Invoke(this, e);
        }
    }
}
