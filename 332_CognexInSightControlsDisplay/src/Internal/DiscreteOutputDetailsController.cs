using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DiscreteOutputDetailsController
    {
        private static readonly Dictionary<SolmetorStrobeStartPositionType, string> sStrobeStartPositionLookup =
            new Dictionary<SolmetorStrobeStartPositionType, string>()
            {
                { SolmetorStrobeStartPositionType.AcquisitionStart, InSightDisplay.Acquisition_Start },
                { SolmetorStrobeStartPositionType.AllRowsExposed, InSightDisplay.All_Rows_Exposed },
                { SolmetorStrobeStartPositionType.CameraTrigger, InSightDisplay.Camera_Trigger }
            };

        private static readonly Dictionary<SolmetorDioTriColorType, string> sDioTriStateTypeLookup =
            new Dictionary<SolmetorDioTriColorType, string>()
            {
                { SolmetorDioTriColorType.OffGreen, InSightDisplay.OffGreen },
                { SolmetorDioTriColorType.OffRed, InSightDisplay.OffRed },
                { SolmetorDioTriColorType.RedGreen, InSightDisplay.RedGreen },
            };

        static DiscreteOutputDetailsController()
        {
            AssertAll(sStrobeStartPositionLookup);
            AssertAll(sDioTriStateTypeLookup);
        }

        private static void AssertAll<T>(Dictionary<T, string> lookup)
        {
            Type enumType = typeof(T);
#if DEBUG
            foreach (T enumValue in Enum.GetValues(enumType))
            {
                if (!lookup.ContainsKey(enumValue))
                {
                    throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture,
                        "Resource for value {0} does not exist.", enumValue));
                }
            }
#endif
        }
        private const int MaxPulseLength = 1000;

        private readonly IDiscreteOutputDetailsView mView;
        private ISolmetorDiscreteOutputLine mOutputSettings;
        private SolmetorInSight mInSight;
        private SolmetorSettings mSettings;
        private SolmetorStrobeStartPositionType mStrobeStartPosition;
        private bool mIsStrobeStartPositionSupported = true;

        public DiscreteOutputDetailsController(IDiscreteOutputDetailsView iControl)
        {
            mView = iControl;
        }

        public void Initialize(SolmetorInSight inSight, SolmetorSettings settings, ISolmetorDiscreteOutputLine subject)
        {
            mInSight = inSight;
            mIsStrobeStartPositionSupported = mInSight?.Sensor?.IsStrobeStartPositionSupported ?? true;
            SetIsStrobeStartPositionVisible(false);
            mSettings = settings;
            if (mSettings != null)
            {
                InitializeStrobePositionItems();
                mView.SetTriColorItems(sDioTriStateTypeLookup
                    .Select(t => new SolmetorDioTriColorTypeDisplayItem(t.Key, t.Value)));
                mOutputSettings = subject;
                ParseOutputSettings();
            }
        }

        internal void Initialize(ISolmetorDiscreteOutputLine subject)
        {
            Initialize(mInSight, mSettings, subject);
        }

        private void ParseOutputSettings()
        {
            if (mOutputSettings != null)
            {
                SolmetorOutputType safetyMode = mOutputSettings.Type;
                if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode))
                {
                    mView.PulseLengthCheckboxVisible = true;
                    mView.PulseLengthUpDownVisible = true;
                    mView.StrobeTriggerGroupBoxVisible = false;
                    mView.AcquisitionDelayVisible = true;
                    // show the encoder delay when both the sensor and the line support it.

                    if (mSettings.EncoderOutputSupport &&
                        SolmetorDiscreteOutputLineHelper.SupportEncoderAfterTrigger(mSettings.ActiveIOModule, mOutputSettings.Line,
                        safetyMode, mSettings.LedCount))
					{
                        mView.EncoderDelayVisible = true;
						// check the use encoder delay OK
						if (mSettings.EncoderOutputConfigured)
						{
							mView.UseEncoderDelay = true;
						}
						else
						{
							mView.UseEncoderDelay = false;
						}
					}
                    else
                    {
                        mView.UseEncoderDelay = false;
                        mView.EncoderDelayVisible = false;
                    }

                    mView.TimeAfterTriggerVisible = mSettings.DiscreteTriggerDelayTimeSupported;

                    // pulse length checkbox
                    mView.UsePulseLength = mOutputSettings.PulseEnabledOrStrobedEdge;

                    // (new) delay value type
                    mView.DelayIsTimeAfterTrigger = mOutputSettings.DelayNumberIsTimeAfterTrigger;

                    // acquisition delay and time after trigger
                    switch (mOutputSettings.DelayNumberIsTimeAfterTrigger)
                    {
                        case SolmetorOutputDelayTypeFlags.AcquisitionDelayEnabled:
                            try
                            {
                                mView.AcquisitionDelay = mOutputSettings.DelayNumber;
                            }
                            catch (Exception)
                            {
                                mView.AcquisitionDelay = 0;
                            }
                            break;
                        case SolmetorOutputDelayTypeFlags.EncoderDelayEnabled:
                            try
                            {
                                mView.EncoderDelay = mOutputSettings.DelayNumber;
                            }
                            catch (Exception)
                            {
                                mView.EncoderDelay = 0;
                            }
                            break;
                        case SolmetorOutputDelayTypeFlags.TimeAfterTriggerEnabled:
                            try
                            {
                                mView.TimeAfterTrigger = mOutputSettings.DelayNumber;
                            }
                            catch (Exception)
                            {
                                mView.TimeAfterTrigger = 0;
                            }
                            break;
                    }
                    // check if we want to display the pulse length number after
                    // the pulse length checkbox setting
                    mView.PulseLengthEnabled = mOutputSettings.PulseEnabledOrStrobedEdge;

                    // check if we want to display the acquisition delay number after
                    // the acquisition delay checkbox setting,
                    mView.AcquisitionDelayEnabled = mOutputSettings.PulseEnabledOrStrobedEdge;

                    // limits
                    int minPulseLength = GetMinimumPulseLength();
                    int clamped = SolmetorMath.Clamp(mOutputSettings.PulseLength,
                        minPulseLength,
                        MaxPulseLength);
                    mView.SetPulseLengthLimits(minPulseLength, MaxPulseLength);
                    mView.PulseLength = clamped;

                    mView.UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
                }
                else if (SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(safetyMode))
                {
                    mView.PulseLengthCheckboxVisible = false;
                    mView.PulseLengthUpDownVisible = true;
                    mView.StrobeTriggerGroupBoxVisible = false;
                    mView.AcquisitionDelayVisible = false;
                    mView.UsePulseLength = true;

                    mView.TimeAfterTriggerVisible = false;

                    // limits
                    int minPulseLength = GetMinimumPulseLength();
                    int clamped = SolmetorMath.Clamp(mOutputSettings.PulseLength,
                        minPulseLength,
                        MaxPulseLength);
                    mView.SetPulseLengthLimits(minPulseLength, MaxPulseLength);
                    mView.PulseLength = clamped;

                    if (SolmetorDiscreteOutputLineHelper.SupportTimeAfterTrigger(safetyMode))
                    {
                        mView.TimeAfterTriggerVisible = mSettings.DiscreteTriggerDelayTimeSupported;

                        // If current mode is time after trigger and it is supported,
                        //  set TimeAfterTrigger visible & Initialize controls
                        if (mSettings.DiscreteTriggerDelayTimeSupported)
                        {
                            // (new) delay value type
                            mView.DelayIsTimeAfterTrigger = mOutputSettings.DelayNumberIsTimeAfterTrigger;

                            // acquisition delay and time after trigger
                            switch (mOutputSettings.DelayNumberIsTimeAfterTrigger)
                            {
                                case SolmetorOutputDelayTypeFlags.AcquisitionDelayEnabled:
                                    try
                                    {
                                        mView.AcquisitionDelay = mOutputSettings.DelayNumber;
                                    }
                                    catch (Exception)
                                    {
                                        mView.AcquisitionDelay = 0;
                                    }
                                    break;
                                case SolmetorOutputDelayTypeFlags.EncoderDelayEnabled:
                                    try
                                    {
                                        mView.EncoderDelay = mOutputSettings.DelayNumber;
                                    }
                                    catch (Exception)
                                    {
                                        mView.EncoderDelay = 0;
                                    }
                                    break;
                                case SolmetorOutputDelayTypeFlags.TimeAfterTriggerEnabled:
                                    try
                                    {
                                        mView.TimeAfterTrigger = mOutputSettings.DelayNumber;
                                    }
                                    catch (Exception)
                                    {
                                        mView.TimeAfterTrigger = 0;
                                    }
                                    break;
                            }

                            mView.UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
                        }
                    }
                }
                else
                {
                    mView.PulseLengthCheckboxVisible = false;
                    mView.PulseLengthUpDownVisible = false;
                    mView.AcquisitionDelayVisible = false;
                    mView.EncoderDelayVisible = false;
                    mView.UsePulseLength = false;
                    mView.TimeAfterTriggerVisible = false;

                    if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode) ||
                        SolmetorDiscreteOutputLineHelper.SupportsStrobeTriggerSelection(safetyMode))
                    {
                        mView.StrobeTriggerGroupBoxVisible = true;
                        mView.UsingFallingEdge = mOutputSettings.PulseEnabledOrStrobedEdge;
                    }
                    else
                    {
                        mView.StrobeTriggerGroupBoxVisible = false;
                    }

                    if (safetyMode == SolmetorOutputType.Strobe && mSettings.DiscreteTriggerDelayTimeSupported)
                    {
                        SetIsStrobeStartPositionVisible(true);
                        mView.StrobeStartPosition = GetStrobeStartPosition();
                    }
                }

                // Tri-color LED
				bool showTriColor = 
                    mOutputSettings.Type != SolmetorOutputType.Controlled && // Controlled reports incorrect state with FirmwareVersion < 9.6.0-406
                    mOutputSettings.SupportsTriColorLED;
				mView.TriColorTypeVisible = showTriColor;
                if (showTriColor)
                {
                    mView.TriColorType = mOutputSettings.TriColorType;
                }
            }
        }

        public ISolmetorDiscreteOutputLine Subject
        {
            get { return mOutputSettings; }
        }

        private void SetIsStrobeStartPositionVisible(bool desired)
        {
            mView.StrobeStartPositionVisible = desired && mIsStrobeStartPositionSupported;
        }

        private void InitializeStrobePositionItems()
        {
            SolmetorStrobeStartPositionType[] positions = null;

            if (mInSight != null)
            {
                try
                {
                    const string command = "GetSystemConfig(\"SupportedStrobeStartPositions\")";
                    var result = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(command);
                    if (!String.IsNullOrWhiteSpace(result) && !result.Equals("unknown", StringComparison.OrdinalIgnoreCase))
                    {
                        positions = (from t in result.Split(';')
                                     select t.Trim())
                                     .Select(int.Parse)
                                     .Cast<SolmetorStrobeStartPositionType>()
                                     .Where(t => sStrobeStartPositionLookup.ContainsKey(t))
                                     .ToArray();
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.LogAndDebug(ex);  // Something weird going on. Fall back on hardcoded behavior.
                    positions = null;
                }
            }

            if (positions == null || positions.Length == 0)
            {
                positions = SolmetorSettings.Is8405(mSettings.ModelNumber) ?
                    new[] { SolmetorStrobeStartPositionType.AllRowsExposed } :
                    new[] { SolmetorStrobeStartPositionType.AcquisitionStart, SolmetorStrobeStartPositionType.CameraTrigger };
            }

            mView.SetStrobeItems(positions
                .Select(t => new SolmetorStrobeStartPositionTypeDisplayItem(t, sStrobeStartPositionLookup[t])));
        }

        public void OnOK()
        {
            if (mOutputSettings != null)
            {
                SolmetorOutputType safetyMode = mOutputSettings.Type;
                if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode))
                {
                    // (new) delay value type
                    mOutputSettings.DelayNumberIsTimeAfterTrigger = mView.DelayIsTimeAfterTrigger;

                    // acquisition delay and time after trigger
                    switch (mOutputSettings.DelayNumberIsTimeAfterTrigger)
                    {
                        case SolmetorOutputDelayTypeFlags.AcquisitionDelayEnabled:
                            if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode))
                            {
                                mOutputSettings.DelayNumber = mView.AcquisitionDelay;
                            }
                            break;
                        case SolmetorOutputDelayTypeFlags.EncoderDelayEnabled:
                            mOutputSettings.DelayNumber = mView.EncoderDelay;
                            break;
                        case SolmetorOutputDelayTypeFlags.TimeAfterTriggerEnabled:
                            mOutputSettings.DelayNumber = mView.TimeAfterTrigger;
                            break;
                    }

                    // Set the delay to 0 if they disabled both acquisition delay and time after
                    if (!mView.UseAcquisitionDelay && !mView.UseTimeAfterTrigger && !mView.UseEncoderDelay)
                    {
                        mOutputSettings.DelayNumber = 0;
                    }

                    mOutputSettings.PulseEnabledOrStrobedEdge = mView.UsePulseLength;

                    // Don't let the pulse length go below the minimum
                    if (mView.UsePulseLength)
                    {
                        int minPulseLength = GetMinimumPulseLength();
                        int pulseLength = Math.Max(minPulseLength, mView.PulseLength);
                        mOutputSettings.PulseLength = pulseLength;
                    }
                }
                else
                {
                    if (SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(safetyMode))
                    {
                        int minPulseLength = GetMinimumPulseLength();
                        int pulseLength = Math.Max(minPulseLength, mView.PulseLength);
                        mOutputSettings.PulseLength = pulseLength;

                        if (SolmetorDiscreteOutputLineHelper.SupportTimeAfterTrigger(safetyMode) &&
                            mSettings.DiscreteTriggerDelayTimeSupported)
                        {
                            // reset the time after field if not supported
                            if (!SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode) &&
                                (mOutputSettings.DelayNumberIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.TimeAfterTriggerEnabled) &&
                                (mView.DelayIsTimeAfterTrigger == SolmetorOutputDelayTypeFlags.AcquisitionDelayEnabled))
                            {
                                mOutputSettings.DelayNumber = 0;
                            }

                            // (new) delay value type
                            mOutputSettings.DelayNumberIsTimeAfterTrigger = mView.DelayIsTimeAfterTrigger;

                            // acquisition delay and time after trigger
                            switch (mOutputSettings.DelayNumberIsTimeAfterTrigger)
                            {
                                case SolmetorOutputDelayTypeFlags.AcquisitionDelayEnabled:
                                    {
                                        if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode))
                                        {
                                            mOutputSettings.DelayNumber = mView.AcquisitionDelay;
                                        }
                                    }
                                    break;
                                case SolmetorOutputDelayTypeFlags.EncoderDelayEnabled:
                                    mOutputSettings.DelayNumber = mView.EncoderDelay;
                                    break;
                                case SolmetorOutputDelayTypeFlags.TimeAfterTriggerEnabled:
                                    mOutputSettings.DelayNumber = mView.TimeAfterTrigger;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(safetyMode) ||
                            SolmetorDiscreteOutputLineHelper.SupportsStrobeTriggerSelection(safetyMode))
                        {
                            mOutputSettings.PulseEnabledOrStrobedEdge = mView.UsingFallingEdge;
                        }

                        StrobeStartPosition = mView.StrobeStartPosition;
                    }
                }

                // Tri-color LED
                if (mOutputSettings.Type !=  SolmetorOutputType.Controlled && // Controlled reports incorrect state with FirmwareVersion < 9.6.0-406
                    mOutputSettings.SupportsTriColorLED)
                {
                    mOutputSettings.TriColorType = mView.TriColorType;
                }
            }
        }

        public void OnPulseLengthChanged(int pulseLength)
        {
            int minPulseLength = GetMinimumPulseLength();
            string error = String.Empty;
            bool isSupplyOrCurrentMode = true;
            if (mSettings != null)
            {
                var aiom = mSettings.ActiveIOModule;
                isSupplyOrCurrentMode = aiom == SolmetorIOModule.CurrentSourceSafetyOne ||
                                        aiom == SolmetorIOModule.CurrentSinkSafetyOne;
            }
            if (isSupplyOrCurrentMode && pulseLength < minPulseLength && mView.UsePulseLength)
            {
                int rate = mSettings.EthernetIOPollRate;
                error = String.Format(InSightDisplay.PulseLengthTooLowError, minPulseLength, rate);
            }

            mView.PulseLengthError = error;
        }

        public void OnUsePulseLengthChanged(bool usePulseLength)
        {
            mView.PulseLengthEnabled = usePulseLength;
            mView.AcquisitionDelayEnabled = usePulseLength;
            mView.UseEncoderDelay = usePulseLength && mSettings != null && mOutputSettings != null &&
                mSettings.EncoderOutputSupport && mSettings.EncoderOutputConfigured &&
                SolmetorDiscreteOutputLineHelper.SupportEncoderAfterTrigger(mSettings.ActiveIOModule, mOutputSettings.Line,
                    mOutputSettings.Type, mSettings.LedCount);
            mView.UpdateAcquisitionDelayTimeAfterTriggerAndEncoder();
            OnPulseLengthChanged(mView.PulseLength);
        }

        public void OnAcquisitionDelayChanged(int acquisitionDelay)
        {
        }

        public void OnFallingRisingOptionChanged(bool useFallingEdge)
        {
        }

        public int GetAbsoluteMinimumPulseLength()
        {
            // Read the minimum pulse width from the sensor
            int minPulseLength = 10;

            if (mInSight != null)
            {
                string sysConfigToGet = String.Format(
                    "GetSystemConfig(\"MinPulseWidth\", {0})", mOutputSettings.Line);
                string minPulseLengthStr = mInSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(sysConfigToGet);
                if (!Int32.TryParse(minPulseLengthStr, NumberStyles.Integer, CultureInfo.InvariantCulture, out minPulseLength))
                    minPulseLength = 10;  // Something weird going on. Fall back on hardcoded behavior.
            }

            return minPulseLength;
        }

        public int GetMinimumPulseLength()
        {
            // Read the minimum pulse width from the sensor
            int minPulseLength = GetAbsoluteMinimumPulseLength();

            if (mSettings.ActiveIOModule == SolmetorIOModule.CurrentSinkSafetyOne ||
                mSettings.ActiveIOModule == SolmetorIOModule.CurrentSourceSafetyOne ||
                mSettings.ActiveIOModule == SolmetorIOModule.DirectEthernetIOAndFiringLogic)
            {
                if (!SolmetorDiscreteOutputLineHelper.IsHighSpeedLine(mSettings.ActiveIOModule, mOutputSettings.Line,
                    mSettings.LedCount))
                {
                    return Math.Max(minPulseLength,
                        Math.Min(mSettings.EthernetIOPollRate + 20,
                        (int)Math.Ceiling(mSettings.EthernetIOPollRate * 1.5f)));
                }
            }
            return minPulseLength;
        }

        public int GetMinimumEncoderDelay()
        {
            return 0;
        }

        public SolmetorStrobeStartPositionType StrobeStartPosition
        {
            get
            {
                return mStrobeStartPosition;
            }
            set
            {
                if (mStrobeStartPosition != value)
                {
                    try
                    {
                        mInSight.Sensor.SetSystemConfig("StrobeStartPosition", ((int)value).ToString() + ",1");
                        mStrobeStartPosition = value;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.Log(ex);
                    }
                }
            }
        }

        private SolmetorStrobeStartPositionType GetStrobeStartPosition()
        {
            mStrobeStartPosition = SolmetorStrobeStartPositionType.AcquisitionStart;

            try
            {
                if (mInSight != null && mInSight.Sensor != null)
                {
                    mStrobeStartPosition = (SolmetorStrobeStartPositionType)(Convert.ToInt32(mInSight.Sensor.GetSystemConfig("StrobeStartPosition")));
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Log(ex);
            }

            return mStrobeStartPosition;
        }
    }
}
