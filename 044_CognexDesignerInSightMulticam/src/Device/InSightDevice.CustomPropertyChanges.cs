/*
 * Copies edits made through custom property objects into the device's matching acquisition
 * settings, and keeps the illumination properties' editability in step with the illumination mode.
 * ApplyCustomProperty is an event handler: it takes the changed property from sender, assigns its
 * value to the same-named device property through an explicit cast, and records for most settings
 * whether the stored value actually changed. When a change occurred and busyCounter is zero, it
 * invalidates the fingerprint list. A name with no case is passed to white balance handling only
 * when that property belongs to the WhiteBalance object. UpdateBankSelection sets the light bank
 * and intensity properties read-only whenever IlluminationMode is not its default value.
 */
using System;
using Cognex.Common;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight;
using Cognex.InSight;
using Cognex.Tracing;
using Designer.CustomProperties;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider, IAcquisitionDevice
    {
        /// <summary>
        /// Each cast assumes Value holds exactly the target type, so a boxed int arriving for a
        /// double setting throws InvalidCastException instead of converting.
        /// </summary>
        private void ApplyCustomProperty(object sender, EventArgs e)
        {
            using (BeginTraceScope("OnConnectedPropertyChanged"))
            {
                // A sender that is not an ICustomProperty makes the handler return without tracing
                // or applying anything.
                ICustomProperty custProp = sender as ICustomProperty;

                if (custProp == null)
                    return;

                InSightLogger.TraceInfo(string.Format("InSightDevice::OnPropertyChanged {0}={1}", custProp.Name, custProp.Value));

                // changed stays false for TriggerMode, TriggerDebounce, Autofocus and white
                // balance names, so those cases never invalidate the fingerprint list from this
                // handler.
                bool changed = false;

                switch (custProp.Name)
                {
                    case "StartRow":
                        {
                            // The comparison reads StartRow back after the setter runs, so changed
                            // is true only when the value now held differs from the value before
                            // the assignment.
                            int oldStartRow = StartRow;
                            StartRow = (int)custProp.Value;
                            changed = StartRow != oldStartRow;
                            break;
                        }

                    case "StartColumn":
                        {
                            int oldStartColumn = StartColumn;
                            StartColumn = (int)custProp.Value;
                            changed = StartColumn != oldStartColumn;
                            break;
                        }

                    case "NumberOfRows":
                        {
                            int oldNumberOfRows = NumberOfRows;
                            NumberOfRows = (int)custProp.Value;
                            changed = NumberOfRows != oldNumberOfRows;
                            break;
                        }

                    case "NumberOfColumns":
                        {
                            int oldNumberOfColumns = NumberOfColumns;
                            NumberOfColumns = (int)custProp.Value;
                            changed = NumberOfColumns != oldNumberOfColumns;
                            break;
                        }

                    case "TriggerMode":
                        TriggerMode = (string)custProp.Value;
                        break;

                    case "TriggerDebounce":
                        TriggerDebounce = (double)custProp.Value;
                        break;

                    case "FocusPosition":
                        {
                            double oldFocusPosition = FocusPosition;
                            FocusPosition = (double)custProp.Value;
                            changed = FocusPosition != oldFocusPosition;
                            break;
                        }

                    case "Autofocus":
                        // The property's value is not read here; any notification with this name
                        // starts an autofocus run.
                        Autofocus();
                        break;

                    case "FocusRegion":
                        {
                            // The old region is cloned before assignment, and the object casts on
                            // the next comparison make it a reference test. changed is therefore
                            // true unless the FocusRegion getter returns the very instance held in
                            // oldFocusRegion.
                            ToolboxAdjustableRegion oldFocusRegion = (ToolboxAdjustableRegion)CloneRegion(FocusRegion);
                            FocusRegion = (ToolboxAdjustableRegion)custProp.Value;
                            changed = (object)FocusRegion != (object)oldFocusRegion;
                            break;
                        }

                    case "Exposure":
                        {
                            double oldExposure = Exposure;
                            Exposure = (double)custProp.Value;
                            changed = Exposure != oldExposure;
                            break;
                        }

                    case "Gain":
                        {
                            int oldGain = Gain;
                            Gain = (int)custProp.Value;
                            changed = Gain != oldGain;
                            break;
                        }

                    case "Offset":
                        {
                            int oldOffset = Offset;
                            Offset = (int)custProp.Value;
                            changed = Offset != oldOffset;
                            break;
                        }

                    case "Delay":
                        {
                            int oldDelay = Delay;
                            Delay = (int)custProp.Value;
                            changed = Delay != oldDelay;
                            break;
                        }

                    case "Orientation":
                        {
                            Orientation oldOrientation = Orientation;
                            Orientation = (Orientation)custProp.Value;
                            changed = Orientation != oldOrientation;
                            break;
                        }

                    case "IlluminationMode":
                        {
                            IlluminationMode oldMode = IlluminationMode;
                            IlluminationMode = (IlluminationMode)custProp.Value;
                            changed = IlluminationMode != oldMode;
                            break;
                        }

                    case "LightBankEnables":
                        {
                            int oldLightEnable = LightBankEnables;
                            LightBankEnables = (int)custProp.Value;
                            changed = LightBankEnables != oldLightEnable;
                            break;
                        }

                    case "IlluminationIntensity":
                        {
                            double oldLightIntensity = IlluminationIntensity;
                            IlluminationIntensity = (double)custProp.Value;
                            changed = IlluminationIntensity != oldLightIntensity;
                            break;
                        }

                    case "StrobeStart":
                        {
                            StrobeStart oldStart = StrobeStart;
                            StrobeStart = (StrobeStart)custProp.Value;
                            changed = StrobeStart != oldStart;
                            break;
                        }

                    case "StrobePolarity":
                        {
                            StrobePolarity oldPolarity = StrobePolarity;
                            StrobePolarity = (StrobePolarity)custProp.Value;
                            changed = StrobePolarity != oldPolarity;
                            break;
                        }

                    default:
                        // An unnamed property is applied only when GetPropertyOwner returns the
                        // same instance as WhiteBalance; any other name is ignored, and a null
                        // WhiteBalance skips the owner lookup entirely.
                        if (WhiteBalance != null && GetPropertyOwner(custProp) == (object)WhiteBalance)
                        {
                            ApplyWhiteBalanceProperty(WhiteBalance, custProp);
                        }
                        break;
                }

                // While busyCounter is nonzero, changes made here do not invalidate the
                // fingerprint list, even when changed is true.
                if (busyCounter.IsZero && changed)
                {
                    InvalidateFingerprintList();
                }
            }
        }

        /// <summary>
        /// Keeps the LightBankEnables and IlluminationIntensity properties editable only under the
        /// default illumination mode.
        /// </summary>
        private void UpdateBankSelection()
        {
            // default(IlluminationMode) is the enum's zero value, so every other mode makes both
            // properties read-only.
            bool isReadOnly = IlluminationMode != default(IlluminationMode);

            // If the entry is not a BankSelectionProperty, the as cast yields null and the bank's
            // read-only flag is left unchanged, but intensity handling still runs.
            BankSelectionProperty bankSelectionProperty = customPropertiesTable["LightBankEnables"] as BankSelectionProperty;
            if (bankSelectionProperty != null)
            {
                bankSelectionProperty.ReadOnly = isReadOnly;
            }

            CustomProperty<double> intensityProperty = customPropertiesTable["IlluminationIntensity"] as CustomProperty<double>;
            // Without a double-typed intensity property the method stops here, so intensity is
            // never forced.
            if (intensityProperty == null)
                return;

            // The update runs only when IsValidValue's result differs from the wanted flag, so
            // repeated calls with an unchanged mode do nothing further.
            if (IsValidValue(intensityProperty) != isReadOnly)
            {
                intensityProperty.SetIsReadOnly(isReadOnly);

                if (isReadOnly)
                {
                    // When intensity becomes read-only it is pinned to 100; switching back to the
                    // default mode clears the flag but leaves the value at 100.
                    IlluminationIntensity = 100d;
                }
            }
        }
    }
}
