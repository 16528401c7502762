using System;
using System.Globalization;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The line scan settings dialog's controller: the encoder settings and the diagnostics that
    /// every line scan sensor has. Derived controllers read and write the model settings
    /// (ReadLineScanSettings/WriteLineScanSettings).
    /// </summary>
    public abstract class BaseLineScanSettingsController : IDisposable
    {
        private readonly ILineScanView mView;
        private SolmetorInSight mInSight;
        private ISolmetorLineScanStatisticsProvider mStatisticsProvider;
        private SolmetorLineScanEncoderConfig mEncoderConfig;
        private int? mLastLineOverrunCount;
        private int? mLastBufferOverrunCount;

        protected BaseLineScanSettingsController(ILineScanView view)
        {
            mView = view;
        }

        /// <summary>Raised when the settings written on OK take effect only after a restart.</summary>
        public event Action SensorRestartRequired;

        protected ILineScanView View
        {
            get { return mView; }
        }

        /// <summary>Setting it reads the sensor's settings into the view and starts the diagnostics.</summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                StopStatistics();
                mInSight = value;
                if (mInSight != null)
                {
                    ReadEncoderSettings();
                    ReadLineScanSettings();
                    StartStatistics();
                }
            }
        }

        /// <summary>True on an emulator, whose model (and so its line scan settings) can be chosen.</summary>
        protected bool IsOffline
        {
            get { return mInSight != null && mInSight.Sensor.SystemType.IsEmulator(); }
        }

        protected abstract void ReadLineScanSettings();

        protected abstract void WriteLineScanSettings(out bool restartRequired);

        public virtual void OnMaxImageHeightChanged()
        {
        }

        public virtual void OnEncoderTypeChanged()
        {
            // A single line encoder counts in one direction only.
            mView.EncoderDirectionEnabled = mView.CanEditEncoderSettings && mView.EncoderType != SolmetorLineScanEncoderType.SingleLine;
        }

        public void OnReset()
        {
            if (mStatisticsProvider != null)
                mStatisticsProvider.ResetStatistics();
        }

        /// <summary>Writes the encoder settings the user changed, then the derived controller's settings.</summary>
        public void OnOk()
        {
            if (mInSight == null)
                return;
            if (mEncoderConfig != null && mView.CanEditEncoderSettings &&
                (mView.EncoderType != mEncoderConfig.EncoderType || mView.EncoderDirection != mEncoderConfig.EncoderDir))
            {
                SolmetorLineScanEncoderConfig config = new SolmetorLineScanEncoderConfig();
                config.EncoderType = mView.EncoderType;
                config.EncoderDir = mView.EncoderDirection;
                mInSight.GetInternalIsp().LineScan.SetEncoderConfig(config);
            }
            bool restartRequired;
            WriteLineScanSettings(out restartRequired);
            if (restartRequired && SensorRestartRequired != null)
                SensorRestartRequired();
        }

        /// <summary>Stops the diagnostics when the dialog closes.</summary>
        public void HandleClosed()
        {
            StopStatistics();
        }

        public void Dispose()
        {
            StopStatistics();
            mInSight = null;
        }

        private void ReadEncoderSettings()
        {
            SolmetorIspClient isp = mInSight.GetInternalIsp();
            bool supported = mInSight.Sensor.ProcessorConstants.IsLineScan && !mInSight.Sensor.SystemType.IsEmulator();
            mView.EncoderSupported = supported;
            if (!supported)
            {
                mView.EncoderTypeEnabled = false;
                mView.EncoderDirectionEnabled = false;
                return;
            }
            mView.SetEncoderTypes(new[]
            {
                new SolmetorLineScanEncoderTypeDisplayItem(SolmetorLineScanEncoderType.SingleLine, InSightDisplay.Single),
                new SolmetorLineScanEncoderTypeDisplayItem(SolmetorLineScanEncoderType.Quadrature, InSightDisplay.Quadrature),
                new SolmetorLineScanEncoderTypeDisplayItem(SolmetorLineScanEncoderType.DiffQuadrature, InSightDisplay.Differential_Quadrature)
            });
            // No text of the display names the two directions: they are shown by their names.
            mView.SetEncoderDirections(new[]
            {
                new SolmetorLineScanEncoderDirectionDisplayItem(SolmetorLineScanEncoderDirection.Standard, SolmetorLineScanEncoderDirection.Standard.ToString()),
                new SolmetorLineScanEncoderDirectionDisplayItem(SolmetorLineScanEncoderDirection.Alternate, SolmetorLineScanEncoderDirection.Alternate.ToString())
            });
            mView.ShowWaitCursor = true;
            try
            {
                isp.LineScan.RequestEncoderConfig();
            }
            finally
            {
                mView.ShowWaitCursor = false;
            }
            mEncoderConfig = isp.LineScan.EncoderConfig;
            mView.EncoderType = mEncoderConfig.EncoderType;
            mView.EncoderDirection = mEncoderConfig.EncoderDir;
            mView.EncoderTypeEnabled = mView.CanEditEncoderSettings;
            OnEncoderTypeChanged();
        }

        private void StartStatistics()
        {
            mLastLineOverrunCount = null;
            mLastBufferOverrunCount = null;
            mStatisticsProvider = mInSight.GetInternalIsp().LineScan.CreateStatisticsProvider();
            if (mStatisticsProvider != null)
                mStatisticsProvider.StatisticsChanged += StatisticsProvider_StatisticsChanged;
        }

        private void StopStatistics()
        {
            if (mStatisticsProvider != null)
            {
                mStatisticsProvider.StatisticsChanged -= StatisticsProvider_StatisticsChanged;
                mStatisticsProvider.Dispose();
                mStatisticsProvider = null;
            }
        }

        private void StatisticsProvider_StatisticsChanged(object sender, EventArgs e)
        {
            ISolmetorLineScanStatisticsProvider provider = (ISolmetorLineScanStatisticsProvider)sender;
            if (!provider.Statistics.HasValue || !mView.Visible)
                return;
            SolmetorLineScanStatistics stats = provider.Statistics.Value;
            int lineOverrun = stats.LineOverrunCount ?? 0;
            int bufferOverrun = stats.BufferOverrunCount ?? 0;
            bool lineOverrunIncreasing = mLastLineOverrunCount.HasValue && lineOverrun > mLastLineOverrunCount.Value;
            bool bufferOverrunIncreasing = mLastBufferOverrunCount.HasValue && bufferOverrun > mLastBufferOverrunCount.Value;
            mLastLineOverrunCount = lineOverrun;
            mLastBufferOverrunCount = bufferOverrun;

            // The acquisition time and the time between acquisitions are in milliseconds.
            string stepsPerSecond = stats.AcqEncoderSteps.HasValue && stats.AcqTime.HasValue && stats.AcqTime.Value > 0
                ? (stats.AcqEncoderSteps.Value * 1000 / stats.AcqTime.Value).ToString("F1", CultureInfo.CurrentCulture)
                : string.Empty;
            string framesPerSecond = provider.TimeBetweenAcquisitions.HasValue && provider.TimeBetweenAcquisitions.Value > 0
                ? (1000 / provider.TimeBetweenAcquisitions.Value).ToString("F1", CultureInfo.CurrentCulture)
                : string.Empty;
            mView.UpdateDiagnostics((long)(stats.EncoderSteps ?? 0), stats.LineCount ?? 0, lineOverrun, lineOverrunIncreasing,
                bufferOverrun, bufferOverrunIncreasing, stepsPerSecond, framesPerSecond);
        }
    }

    /// <summary>
    /// Makes the line scan settings dialog's controller for a sensor: the model choice comes from
    /// the sensor's model configuration (none read gives an empty one, so no heights are offered).
    /// </summary>
    public static class LineScanSettingsControllerFactory
    {
        public static BaseLineScanSettingsController Create(ILineScanView view, SolmetorInSight insight)
        {
            SolmetorModelConfig config;
            if (!SolmetorModelConfig.TryGet(insight.GetInternalIsp(), out config) || config == null)
                config = new SolmetorModelConfig();
            BaseLineScanSettingsController controller = new LineScanSettingsController(view, config);
            controller.InSight = insight;
            return controller;
        }
    }
}
