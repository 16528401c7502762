using System;
using System.Linq;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The image settings panel's presenter: fills the view from the sensor settings (Subject)
    /// and, on accept, writes the view's choices back into them. A maximum rate of 0 means no
    /// limit. The windowed resolution is the sensor's model configuration, written to the sensor
    /// on accept; changing it takes a restart.
    /// </summary>
    internal class ImageSettingsController
    {
        private static readonly SolmetorImageResolution[] sResolutions =
        {
            SolmetorImageResolution.Full, SolmetorImageResolution.Half, SolmetorImageResolution.Quarter
        };

        private readonly IImageSettingsView mView;
        private SolmetorSettings mSubject;
        private SolmetorInSight mInSight;
        private SolmetorModelConfigItem mWindowedResolution;
        private bool mSensorRestartRequired;

        public ImageSettingsController(IImageSettingsView view)
        {
            mView = view;
            mView.SetOverrideDistanceEvent += View_SetOverrideDistanceEvent;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                UpdateModelAndFocus();
            }
        }

        public SolmetorSettings Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                if (mSubject != null)
                    ReadSettings();
            }
        }

        public bool SensorRestartRequired
        {
            get { return mSensorRestartRequired; }
        }

        public static string GetResolutionText(SolmetorImageResolution resolution)
        {
            switch (resolution)
            {
                case SolmetorImageResolution.Full:
                    return InSightDisplay.Full;
                case SolmetorImageResolution.Half:
                    return InSightDisplay.Half;
                case SolmetorImageResolution.Quarter:
                    return InSightDisplay.Quarter;
                case SolmetorImageResolution.Eighth:
                    return InSightDisplay.Eighth;
                default:
                    return InSightDisplay.Default;
            }
        }

        public void OnLiveLimitMaximumRateChanged(bool limit)
        {
            mView.LiveMaxRateEnabled = limit && mView.LiveLimitMaximumRateEnabled;
        }

        public void OnOnlineLimitMaximumRateChanged(bool limit)
        {
            mView.OnlineMaxRateEnabled = limit && mView.OnlineLimitMaximumRateEnabled;
        }

        /// <summary>Writes the view's values into Subject, and a new windowed resolution to the sensor.</summary>
        public void OnAcceptChanges()
        {
            mSubject.LiveAcquisitionResolution = mView.LiveResolution;
            mSubject.LiveAcquisitionMaxImageRate = mView.LiveLimitMaximumRate ? mView.LiveMaxRate : 0;
            if (mSubject.OnlineImageResolutionSupported)
                mSubject.OnlineImageResolution = mView.OnlineResolution;
            if (mSubject.OnlineAcquisitionMaxImageRateSupported)
                mSubject.OnlineAcquisitionMaxImageRate = mView.OnlineLimitMaximumRate ? mView.OnlineMaxRate : 0;
            if (mSubject.ImageBitDepthSupported)
            {
                mSubject.LiveImagesBitDepth = mView.LiveBitDepth;
                mSubject.OnlineImagesBitDepth = mView.OnlineBitDepth;
            }
            SolmetorModelConfigItem windowed = mView.WindowedResolution;
            if (mInSight != null && mView.WindowedResolutionSupported && windowed != null && !windowed.Equals(mWindowedResolution))
            {
                mInSight.Sensor.ModelConfig.UpdateModelConfig(windowed);
                mWindowedResolution = windowed;
                mSensorRestartRequired = true;
            }
        }

        private void ReadSettings()
        {
            mView.PopulateLiveResolutions(sResolutions);
            mView.LiveResolution = mSubject.LiveAcquisitionResolution;
            bool liveLimited = mSubject.LiveAcquisitionMaxImageRate > 0;
            mView.LiveLimitMaximumRateEnabled = true;
            mView.LiveLimitMaximumRate = liveLimited;
            if (liveLimited)
                mView.LiveMaxRate = mSubject.LiveAcquisitionMaxImageRate;
            OnLiveLimitMaximumRateChanged(liveLimited);

            mView.PopulateOnlineResolutions(sResolutions);
            mView.OnlineResolution = mSubject.OnlineImageResolution == SolmetorImageResolution.Default
                ? SolmetorImageResolution.Full : mSubject.OnlineImageResolution;
            bool onlineLimited = mSubject.OnlineAcquisitionMaxImageRate > 0;
            mView.OnlineLimitMaximumRateEnabled = mSubject.OnlineAcquisitionMaxImageRateSupported;
            mView.OnlineLimitMaximumRate = onlineLimited;
            if (onlineLimited)
                mView.OnlineMaxRate = mSubject.OnlineAcquisitionMaxImageRate;
            OnOnlineLimitMaximumRateChanged(onlineLimited);

            mView.BitDepthEnabled = mSubject.ImageBitDepthSupported;
            mView.LiveBitDepth = mSubject.LiveImagesBitDepth;
            mView.OnlineBitDepth = mSubject.OnlineImagesBitDepth;
        }

        /// <summary>The windowed resolutions the model configuration offers, and the focus position the sensor reports.</summary>
        private void UpdateModelAndFocus()
        {
            mWindowedResolution = null;
            if (mInSight == null)
            {
                mView.WindowedResolutionSupported = false;
                mView.FocusDistanceSupported = false;
                return;
            }
            SolmetorLegacyModelConfig modelConfig = mInSight.Sensor.ModelConfig;
            SolmetorModelConfigItem[] items = modelConfig.IsEditable ? modelConfig.Available.ToArray() : new SolmetorModelConfigItem[0];
            mView.WindowedResolutionSupported = items.Length > 0;
            if (items.Length > 0)
            {
                mView.SupportedResolutions = items;
                mWindowedResolution = modelConfig.GetCurrent(items);
                mView.WindowedResolution = mWindowedResolution;
            }

            int focusPosition = mInSight.GetInternalIsp().FocusPosition;
            mView.FocusDistanceSupported = focusPosition >= 0;
            if (focusPosition >= 0)
                mView.CurrentDistance = focusPosition.ToString();
        }

        /// <summary>The override takes the focus position the sensor has now.</summary>
        private void View_SetOverrideDistanceEvent(object sender, EventArgs e)
        {
            mView.CurrentDistanceOverride = mView.CurrentDistance;
        }
    }
}
