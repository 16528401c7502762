/*
 * Maps the device's acquisition settings to and from a string-keyed dictionary marked [Saved], and
 * defines the range-checked Delay, Exposure, StartRow and StartColumn properties. Reading Settings
 * asks a connected camera for its current acquisition settings and stores them in
 * acquisitionSettings. It then reports only the values the camera flags as supported. If the
 * camera is disconnected or the query throws, it reports the locally cached property values
 * instead. Writing Settings assigns each key present back through the matching property setter, so
 * each value is range-checked against the last fetched acquisitionSettings, pushed to a connected
 * device, mirrored into its custom property and announced by a property-changed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO.Internal;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider
    {
        /// <summary>
        /// Gets the device settings.
        /// </summary>
        [Saved]
        public Dictionary<string, object> Settings
        {
            // Each read has a side effect: on success it replaces the acquisitionSettings field,
            // which the property setters below use for their range checks, so reading Settings
            // also refreshes those limits.
            get
            {
                var isSettingsRetrieveFail = false;
                var settings = new Dictionary<string, object>();

                // A missing or disconnected device is handled the same way as a failed query, and
                // the getter falls through to the cached values.
                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    try
                    {
                        // The field is assigned only when the call returns, so if it throws,
                        // acquisitionSettings keeps its previous value (possibly null) and the
                        // setters go on checking against that.
                        acquisitionSettings = InSight.CogSocket.Acq.GetAcqSettings();
                    }
                    catch (Exception ex)
                    {
                        InSightLogger.LogDebugException(string.Format(SecureResourceLoader.DecryptString(4850), ex.Message), ex);
                        isSettingsRetrieveFail = true;
                    }
                }
                else
                {
                    isSettingsRetrieveFail = true;
                }

                // Fallback path: every basic key is written unconditionally from the cached
                // property values, and enum-typed values are stored as int so the setter's
                // Convert.ToInt32 casts can restore them.
                if (isSettingsRetrieveFail)
                {
                    settings.Add(SecureResourceLoader.DecryptString(3424), Delay);
                    settings.Add(SecureResourceLoader.DecryptString(3568), Exposure);
                    settings.Add(SecureResourceLoader.DecryptString(3656), Gain);
                    settings.Add(SecureResourceLoader.DecryptString(3772), NumberOfRows);
                    settings.Add(SecureResourceLoader.DecryptString(3864), NumberOfColumns);
                    settings.Add(SecureResourceLoader.DecryptString(3624), Offset);
                    settings.Add(SecureResourceLoader.DecryptString(3680), (int) Orientation);
                    settings.Add(SecureResourceLoader.DecryptString(3732), StartRow);
                    settings.Add(SecureResourceLoader.DecryptString(3818), StartColumn);
                    settings.Add(SecureResourceLoader.DecryptString(3504), (int) StrobePolarity);
                    settings.Add(SecureResourceLoader.DecryptString(3452), (int) StrobeStart);
                    settings.Add(SecureResourceLoader.DecryptString(3916), TriggerDebounce);

                    // The focus, white balance and illumination entries are optional here, and
                    // each is emitted only when this object holds data for it. For example,
                    // illumination appears only after the setter has loaded it and set
                    // hasIlluminationSettings.
                    if (FocusRegion != null)
                    {
                        var focusSettings = new FocusSettings(FocusPosition, FocusRegion.ToSolmetorCogRegion());
                        settings.Add(SecureResourceLoader.DecryptString(4888), focusSettings);
                    }

                    if (WhiteBalance.DidLoadSettingsFromProjectFile)
                    {
                        settings.Add(SecureResourceLoader.DecryptString(4902), WhiteBalance.GetSettings());
                    }

                    if (hasIlluminationSettings)
                    {
                        var newSettings = new IlluminationSettings((int)IlluminationMode, LightBankEnables, IlluminationIntensity);
                        settings.Add(SecureResourceLoader.DecryptString(4930), newSettings);
                    }
                }
                else
                {
                    // Live path: a key appears only when the camera reports that setting as
                    // supported, and its value is the one just read from the device rather than
                    // the cached property. An unsupported setting is simply absent from the saved
                    // dictionary.
                    AddIfSupported(settings, acquisitionSettings.IsDelaySupported, SecureResourceLoader.DecryptString(3424), acquisitionSettings.Delay);
                    AddIfSupported(settings, acquisitionSettings.IsExposureSupported, SecureResourceLoader.DecryptString(3568), acquisitionSettings.Exposure);
                    AddIfSupported(settings, acquisitionSettings.IsGainSupported, SecureResourceLoader.DecryptString(3656), acquisitionSettings.Gain);
                    AddIfSupported(settings, acquisitionSettings.IsNumberOfRowsSupported, SecureResourceLoader.DecryptString(3772), acquisitionSettings.NumberOfRows);
                    AddIfSupported(settings, acquisitionSettings.IsNumberOfColumnsSupported, SecureResourceLoader.DecryptString(3864), acquisitionSettings.NumberOfColumns);
                    AddIfSupported(settings, acquisitionSettings.IsOffsetSupported, SecureResourceLoader.DecryptString(3624), acquisitionSettings.Offset);
                    AddIfSupported(settings, acquisitionSettings.IsOrientationSupported, SecureResourceLoader.DecryptString(3680), acquisitionSettings.Orientation);
                    AddIfSupported(settings, acquisitionSettings.IsStartRowSupported, SecureResourceLoader.DecryptString(3732), acquisitionSettings.StartRow);
                    AddIfSupported(settings, acquisitionSettings.IsStartColumnSupported, SecureResourceLoader.DecryptString(3818), acquisitionSettings.StartColumn);
                    AddIfSupported(settings, acquisitionSettings.IsStrobePolaritySupported, SecureResourceLoader.DecryptString(3504), acquisitionSettings.StrobePolarity);
                    AddIfSupported(settings, acquisitionSettings.IsStrobeStartSupported, SecureResourceLoader.DecryptString(3452), acquisitionSettings.StrobeStart);
                    AddIfSupported(settings, acquisitionSettings.IsTriggerDebounceSupported, SecureResourceLoader.DecryptString(3916), acquisitionSettings.TriggerDebounce);

                    // The focus entry still uses this object's FocusPosition and FocusRegion, not
                    // device values. It is added only when the device supports both focus region
                    // and focus position and FocusRegion is non-null.
                    if (acquisitionSettings.Focus != null && acquisitionSettings.Focus.IsRegionSupported && FocusRegion != null)
                    {
                        AddIfSupported(settings, acquisitionSettings.Focus.IsPositionSupported, SecureResourceLoader.DecryptString(4888), new FocusSettings(FocusPosition, FocusRegion.ToSolmetorCogRegion()));
                    }

                    if (acquisitionSettings.WhiteBalance != null && acquisitionSettings.WhiteBalance.IsRegionSupported)
                    {
                        // White balance is the one compound entry built from the device's own data
                        // rather than from local properties.
                        AddIfSupported(settings, acquisitionSettings.WhiteBalance.IsRegionSupported, SecureResourceLoader.DecryptString(4902), new WhiteBalanceSettings(acquisitionSettings.WhiteBalance));
                    }

                    if (acquisitionSettings.Illumination != null)
                    {
                        // Illumination uses the locally held mode, bank enables and intensity, and
                        // is added only when the device supports an illumination mode.
                        AddIfSupported(settings, acquisitionSettings.Illumination.IsIlluminationModeSupported, SecureResourceLoader.DecryptString(4930), new IlluminationSettings((int)IlluminationMode, LightBankEnables, IlluminationIntensity));
                    }
                }

                return settings;
            }

            set
            {
                // A null assignment becomes an empty dictionary, so nothing changes and nothing
                // throws; likewise, any missing key leaves its property untouched.
                var settings = value ?? new Dictionary<string, object>();

                // Each present value goes through the public property setter, so it may throw
                // ArgumentOutOfRangeException, is pushed to a connected device and raises a change
                // notification. Convert.ToInt32 accepts boxed numbers of other types and numeric
                // strings, and rounds a double to even, so 2.5 gives 2.
                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3424)))
                {
                    Delay = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3424)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3568)))
                {
                    Exposure = Convert.ToDouble(settings[SecureResourceLoader.DecryptString(3568)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3656)))
                {
                    Gain = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3656)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3772)))
                {
                    NumberOfRows = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3772)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3864)))
                {
                    NumberOfColumns = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3864)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3624)))
                {
                    Offset = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3624)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3680)))
                {
                    // Enum values are restored from their int form, which is how the getter's
                    // fallback path writes them.
                    Orientation = (Orientation) Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3680)]);
                }

                // StartRow is applied after NumberOfRows, so its setter may then shrink the row
                // count just restored if the two together exceed the device maximum. StartColumn
                // behaves the same way against NumberOfColumns.
                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3732)))
                {
                    StartRow = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3732)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3818)))
                {
                    StartColumn = Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3818)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3504)))
                {
                    StrobePolarity = (StrobePolarity) Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3504)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3452)))
                {
                    StrobeStart = (StrobeStart) Convert.ToInt32(settings[SecureResourceLoader.DecryptString(3452)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(3916)))
                {
                    TriggerDebounce = Convert.ToDouble(settings[SecureResourceLoader.DecryptString(3916)]);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(4888)))
                {
                    // This is a hard cast: a value of any other type under this key throws
                    // InvalidCastException, unlike the white balance entry below.
                    var focusSettings = (FocusSettings) settings[SecureResourceLoader.DecryptString(4888)];

                    FocusPosition = Convert.ToDouble(focusSettings.Position);
                    FocusRegion = new ToolboxAdjustableRegion(focusSettings.Region);
                }

                if (settings.Keys.Contains(SecureResourceLoader.DecryptString(4930)))
                {
                    var newSettings = (IlluminationSettings) settings[SecureResourceLoader.DecryptString(4930)];

                    IlluminationMode = (IlluminationMode) Convert.ToInt32(newSettings.IlluminationMode);
                    LightBankEnables = Convert.ToInt32(newSettings.BankEnables);
                    IlluminationIntensity = Convert.ToDouble(newSettings.Intensity);

                    // Marks that illumination data now exists, which makes the getter's fallback
                    // path include the illumination entry.
                    hasIlluminationSettings = true;
                }

                object whiteBalance;
                if (settings.TryGetValue(SecureResourceLoader.DecryptString(4902), out whiteBalance))
                {
                    // Uses as, so a value of any other type is skipped without error.
                    var balanceSettings = whiteBalance as WhiteBalanceSettings;
                    if (balanceSettings != null)
                    {
                        WhiteBalance.LoadSettings(balanceSettings);
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing when the flag is false; Dictionary.Add throws ArgumentException if the key
        /// is already present.
        /// </summary>
        private static void AddIfSupported(Dictionary<string, object> settings, bool isSettingSupported, string settingKey, object settingValue)
        {
            if (isSettingSupported)
            {
                settings.Add(settingKey, settingValue);
            }
        }

        #region Custom Properties

        /// <summary>
        /// Sets the property value of a custom property.
        /// </summary>
        /// <param name="propertyName">Name of the property whose value is to be set.</param>
        /// <param name="value">Value to set.</param>
        internal void SetPropertyValue(string propertyName, object value)
        {
            // Looks the name up in customPropertiesTable; an unknown name, or a property that is
            // not an ICustomProperty, makes the call a silent no-op.
            var property = GetDynamicProperty(customPropertiesTable, propertyName) as ICustomProperty;
            if (property != null)
            {
                SetCustomPropertyValue(property, value);
            }
        }

        /// <summary>
        /// Sets the property value of a custom property.
        /// </summary>
        /// <param name="propertyName">Name of the property whose value is to be set.</param>
        /// <param name="value">Value to set.</param>
        /// <typeparam name="T">Object type</typeparam>
        internal void SetValueAndNotify<T>(T value, string propertyName)
        {
            // The change event is raised even when SetPropertyValue found no matching custom
            // property.
            SetPropertyValue(propertyName, value);
            RaisePropertyChanged(propertyName);
        }

        #endregion Custom Properties

        /// <summary>
        /// Gets or sets the Delay of the device.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [Published]
        public int Delay
        {
            get
            {
                return CachedDelay;
            }
            set
            {
                // Cleared on every assignment, including one that returns early because the value
                // is unchanged.
                ForceRefresh = false;

                // An unchanged value skips the range check, the device write and the notification.
                if (CachedDelay == value)
                {
                    return;
                }

                // The bounds are inclusive and come from the last successfully fetched settings:
                // with DelayRange {0, 1000}, 1000 is accepted and 1001 throws. When
                // acquisitionSettings is null, no check is made.
                if (acquisitionSettings != null &&
                    (value < acquisitionSettings.DelayRange[0] || value > acquisitionSettings.DelayRange[1]))
                {
                    throw new ArgumentOutOfRangeException(SecureResourceLoader.DecryptString(3438));
                }

                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    // The device key is the same lookup the Settings dictionary uses, while the
                    // custom property and notification use a separate name lookup. The write comes
                    // before the cache update, so if it throws, CachedDelay keeps its old value.
                    InSight.CogSocket.Acq.PutAcqSetting(SecureResourceLoader.DecryptString(3424), value);
                }

                CachedDelay = value;
                SetPropertyValue(SecureResourceLoader.DecryptString(3438), CachedDelay);
                RaisePropertyChanged(SecureResourceLoader.DecryptString(3438));
            }
        }

        /// <summary>
        /// Gets or sets the exposure of the device.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [Published]
        public double Exposure
        {
            get
            {
                return CachedExposure;
            }
            set
            {
                ForceRefresh = false;

                // Exposure is compared exactly as a double, so any differing value, however small,
                // goes on to the range check.
                if (CachedExposure == value)
                {
                    return;
                }

                // Uses the same inclusive-bounds rule as Delay, and is skipped when no settings
                // have been fetched yet.
                if (acquisitionSettings != null &&
                    (value < acquisitionSettings.ExposureRange[0] || value > acquisitionSettings.ExposureRange[1]))
                {
                    throw new ArgumentOutOfRangeException(SecureResourceLoader.DecryptString(3588));
                }

                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    InSight.CogSocket.Acq.PutAcqSetting(SecureResourceLoader.DecryptString(3568), value);
                }

                CachedExposure = value;
                SetPropertyValue(SecureResourceLoader.DecryptString(3588), CachedExposure);
                RaisePropertyChanged(SecureResourceLoader.DecryptString(3588));
            }
        }

        /// <summary>
        /// Gets or sets the start row of the acquisition area used by the device.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [Published]
        public int StartRow
        {
            get
            {
                return CachedStartRow;
            }
            set
            {
                ForceRefresh = false;

                if (CachedStartRow == value)
                {
                    return;
                }

                if (acquisitionSettings != null &&
                    (value < acquisitionSettings.StartRowRange[0] || value > acquisitionSettings.StartRowRange[1]))
                {
                    throw new ArgumentOutOfRangeException(SecureResourceLoader.DecryptString(3752));
                }

                // The new start row is stored before the clamp below, which reads it, and before
                // the device write.
                CachedStartRow = value;

                // Keeps the acquisition area inside the device limit by shrinking NumberOfRows.
                // With NumberOfRowsRange[1] = 480, NumberOfRows = 400 and a new start row of 100,
                // 100 + 400 = 500 exceeds 480, so NumberOfRows becomes 380. The row count is
                // adjusted before the start row is sent to the device.
                if (acquisitionSettings != null && CachedStartRow + NumberOfRows > acquisitionSettings.NumberOfRowsRange[1])
                {
                    NumberOfRows = acquisitionSettings.NumberOfRowsRange[1] - CachedStartRow;
                }

                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    InSight.CogSocket.Acq.PutAcqSetting(SecureResourceLoader.DecryptString(3732), CachedStartRow);
                }

                SetPropertyValue(SecureResourceLoader.DecryptString(3752), CachedStartRow);
                RaisePropertyChanged(SecureResourceLoader.DecryptString(3752));
            }
        }

        /// <summary>
        /// Gets or sets the starting column of the acquisition area used by the device.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        [Published]
        public int StartColumn
        {
            get
            {
                return CachedStartColumn;
            }
            set
            {
                ForceRefresh = false;

                if (CachedStartColumn == value)
                {
                    return;
                }

                if (acquisitionSettings != null &&
                    (value < acquisitionSettings.StartColumnRange[0] || value > acquisitionSettings.StartColumnRange[1]))
                {
                    throw new ArgumentOutOfRangeException(SecureResourceLoader.DecryptString(3838));
                }

                CachedStartColumn = value;

                // Applies the same clamp to columns: with NumberOfColumnsRange[1] = 640,
                // NumberOfColumns = 600 and a new start column of 100, 100 + 600 = 700 exceeds
                // 640, so NumberOfColumns becomes 540.
                if (acquisitionSettings != null && CachedStartColumn + NumberOfColumns > acquisitionSettings.NumberOfColumnsRange[1])
                {
                    NumberOfColumns = acquisitionSettings.NumberOfColumnsRange[1] - CachedStartColumn;
                }

                if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
                {
                    InSight.CogSocket.Acq.PutAcqSetting(SecureResourceLoader.DecryptString(3818), CachedStartColumn);
                }

                // The custom property and the notification use the clamped-area start column
                // already sent to a connected device, under the property-name lookup rather than
                // the device key.
                SetPropertyValue(SecureResourceLoader.DecryptString(3838), CachedStartColumn);
                RaisePropertyChanged(SecureResourceLoader.DecryptString(3838));
            }
        }
    }
}
