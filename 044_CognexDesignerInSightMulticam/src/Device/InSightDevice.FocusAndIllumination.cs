/*
 * Exposes the camera's focus region and illumination settings (mode, light bank enables,
 * intensity) as properties. Each setter checks the value against the cached acquisitionSettings,
 * pushes it to the camera only while connected, stores it locally and then raises change
 * notifications. The tag registration methods publish these settings in tagRegistry, with
 * writability taken from the device's capability flags. The rest supplies script points, a UID
 * built from the camera path, saved project properties and a lock-guarded read of connectionKey.
 */
using System;
using System.Composition;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Notification;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.InSight.Common;
// using Cognex.Designer.InSight.Device; (no part declares it, nothing of it is used; declaring it would hide the base class Device in part 041)
using Cognex.Designer.InSight.Multicam.Multicam;
using Cognex.Designer.InSight.Properties;
using Cognex.Designer.InSight.Utilities.Extensions;
using Cognex.Designer.Scripting;
using Cognex.InSight;
// using Cognex.InSight.Common; (no part declares it, nothing of it is used; declaring it would hide Cognex.Common in other parts)
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Tracing;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class InSightDevice : ScriptableDevice, IEventSource, IDynamicPropertyProvider
    {

        #region Public properties

        public ToolboxAdjustableRegion FocusRegion
        {
            get
            {
                return focusRegion;
            }

            set
            {
                // ForceRefresh is cleared before the equality check, so even a no-op assignment
                // resets it.
                ForceRefresh = false;

                // A different instance with identical values still passes this check and is
                // re-validated and re-sent.
                if (ReferenceEquals(focusRegion, value))//If the previous and the new value are the same, there is nothing to do.
                    return;

                // Without known focus settings the region is accepted unchecked. When settings
                // exist, value must be non-null, because its four adjustable values are read for
                // VerifyFocusRegion.
                if (acquisitionSettings == null || acquisitionSettings.FocusSettings == null ||
                    VerifyFocusRegion(acquisitionSettings.FocusSettings,
                                      value.XRegionAdjustableValue,
                                      value.YRegionAdjustableValue,
                                      value.RColumnAdjustableValue,
                                      value.RRowAdjustableValue))
                {
                    //Updates the settings of the actual camera if it is connected.
                    if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
                        ApplyFocusRegion(value);
                }
                else
                    throw new ArgumentOutOfRangeException(nameof(FocusRegion));

                // Reached only after validation passes. An offline device keeps the region here,
                // and the camera is not updated until something applies it later.
                focusRegion = value;

                OnPropertyChanging(nameof(FocusRegion), focusRegion);
                OnPropertyChanged(nameof(FocusRegion));
            }
        }

        public ToolboxAdjustableRegion FocusRegionBounds
        {
            get
            {
                // Returns null when no focus settings are known. Otherwise each call wraps
                // RegionBounds in a new ToolboxAdjustableRegion instance.
                if (acquisitionSettings!=null && acquisitionSettings.FocusSettings!=null)
                    return new ToolboxAdjustableRegion(acquisitionSettings.FocusSettings.RegionBounds);
                return null;
            }
        }

        public IlluminationMode IlluminationMode
        {
            get
            {
                return illuminationMode;
            }

            set
            {
                ForceRefresh = false;

                if (illuminationMode == value)//If the previous and the new value are the same, there is nothing to do.
                    return;

                // Valid modes are looked up by the enum's integer value as a string key. For
                // example, a mode whose value is 2 must appear as the key "2". With no
                // illumination settings loaded, any mode is accepted.
                if (acquisitionSettings != null && acquisitionSettings.IlluminationSettings != null &&
                    !acquisitionSettings.IlluminationSettings.IlluminationModeValues.ContainsKey(((int)value).ToString()))
                    throw new ArgumentException("not a valid mode for the current camera hardware model.",nameof(IlluminationMode));

                if (this.InSight != null && this.InSight.State != SolmetorInSightState.NotConnected)
                {
                    ((SolmetorCogSocket)InSight.CogSocket).Acq.PutAcqSetting(nameof(IlluminationMode), (int)value);
                }
                // The field is updated whether or not a camera received the setting, so the cached
                // value can lead the hardware while disconnected.
                illuminationMode = value;

                OnPropertyChanging(nameof(IlluminationMode), illuminationMode);
                // The light bank selection is refreshed between the changing and changed
                // notifications, so listeners of PropertyChanged see the updated selection.
                UpdateBankSelection();
                OnPropertyChanged(nameof(IlluminationMode));
            }
        }

        public int LightBankEnables
        {
            get
            {
                return CachedLightBankEnables;
            }

            set
            {
                ForceRefresh = false;

                if (CachedLightBankEnables == value)//If the previous and the new value are the same, there is nothing to do.
                    return;

                // Both bounds are inclusive. If IlluminationModeRange held 0 and 7, then 7 is
                // accepted and 8 throws. Only acquisitionSettings is null-checked here, so
                // IlluminationSettings is expected to be present whenever it is set.
                if (acquisitionSettings != null &&
                    (value < acquisitionSettings.IlluminationSettings.IlluminationModeRange[0] ||  value > acquisitionSettings.IlluminationSettings.IlluminationModeRange[1]))
                    throw new ArgumentOutOfRangeException(nameof(LightBankEnables));

                if (this.InSight != null && this.InSight.State != SolmetorInSightState.NotConnected)
                {
                    ((SolmetorCogSocket)InSight.CogSocket).Acq.PutAcqSetting(nameof(LightBankEnables), value);
                }

                CachedLightBankEnables = value;

                OnPropertyChanging(nameof(LightBankEnables), CachedLightBankEnables);
                OnPropertyChanged(nameof(LightBankEnables));
            }
        }

        public double IlluminationIntensity
        {
            get
            {
                return CachedIlluminationIntensity;
            }

            set
            {
                ForceRefresh = false;

                // Exact double equality, so a value that differs only by rounding is still
                // validated and sent.
                if (CachedIlluminationIntensity == value)//If the previous and the new value are the same, there is nothing to do.
                    return;

                // Inclusive IntensityRange bounds, with the same null-check pattern as
                // LightBankEnables.
                if (acquisitionSettings != null && ( value < acquisitionSettings.IlluminationSettings.IntensityRange[0] ||  value > acquisitionSettings.IlluminationSettings.IntensityRange[1]))
                    throw new ArgumentOutOfRangeException(nameof(IlluminationIntensity));

                if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
                {
                    ((SolmetorCogSocket)InSight.CogSocket).Acq.PutAcqSetting(nameof(IlluminationIntensity), (double)value);
                }

                CachedIlluminationIntensity = value;

                OnPropertyChanging(nameof(IlluminationIntensity), CachedIlluminationIntensity);
                OnPropertyChanged(nameof(IlluminationIntensity));
            }
        }

        /// <summary>
        /// Null when no hardware display model has been set. Only this class can assign it.
        /// </summary>
        public HardwareModel? HardwareDisplayModel
        {
            get
            {
                return hardwareDisplayModel;
            }

            private set
            {
                hardwareDisplayModel = value;
            }
        }

        #endregion

        #region Dynamic properties

        /// <summary>
        /// Registration runs in a fixed order, and ConfigureTagsAndFunctions comes last so it works
        /// on tags already in tagRegistry.
        /// </summary>
        private void RegisterAllTags()
        {
            RegisterIntegerTag();
            RegisterFocusTags();
            RegisterIlluminationTags();
            RegisterFunctions();
            ConfigureTagsAndFunctions(WhiteBalance, tagRegistry);
        }

        /// <summary>
        /// Both registrations share one try block, so if the function fails to register, the image
        /// tag is skipped and only one failure is logged.
        /// </summary>
        private void RegisterFunctions()
        {
            try
            {
                tagRegistry.RegisterFunction(InSightDeviceTagNames.FunctionOnNewResultsReceived);
                tagRegistry.RegisterTag(InSightDeviceTagNames.TagCurrentImage, typeof(object));
            }
            catch (Exception ex)
            {
                tagRegistry.LogRegistrationFailure(ex, InSightDeviceTagNames.TagCurrentImage);
            }
        }

        private void RegisterIntegerTag()
        {
            // The pass count tag is writable only when the device reports no pass/fail LED.
            bool writable = !HasPassFailLed;
            try
            {
                tagRegistry.RegisterTag(InSightDeviceTagNames.TagPassCount, typeof(int), writable);
            }
            catch (Exception ex)
            {
                tagRegistry.LogRegistrationFailure(ex, InSightDeviceTagNames.PropertyProcessingTime);
            }
        }

        private void RegisterFocusTags()
        {
            // Every focus tag except AutoFocusEnabled takes its writability from the negation of
            // HasFocusSettings. AutoFocusEnabled is always writable.
            bool writable = !HasFocusSettings;
            // An exception stops the remaining registrations in this block, including the
            // AutoFocus function.
            try
            {
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyAutoFocusEnabled, typeof(bool), true);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyFocusMotorPosition, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyFocusMotorMaximumRange, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyFocusMotorMinimumRange, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyFocusRegionBottom, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyFocusRegionCenterX, typeof(double), writable);
                tagRegistry.RegisterFunction(InSightDeviceTagNames.FunctionAutoFocus);
            }
            catch (Exception ex)
            {
                tagRegistry.LogRegistrationFailure(ex, InSightDeviceTagNames.PropertyIlluminationMode);
            }
        }

        private void RegisterIlluminationTags()
        {
            // Illumination tags follow the same pattern as the focus tags: IlluminationEnabled is
            // always writable, and the others depend on HasIlluminationSettings.
            bool writable = !HasIlluminationSettings;
            try
            {
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyIlluminationEnabled, typeof(bool), true);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyIlluminationMode, typeof(IlluminationMode), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyLightBankEnables, typeof(int), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyIlluminationIntensity, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyIlluminationIntensityMinimum, typeof(double), writable);
                tagRegistry.RegisterTag(InSightDeviceTagNames.PropertyIlluminationIntensityMaximum, typeof(double), writable);
            }
            catch (Exception ex)
            {
                tagRegistry.LogRegistrationFailure(ex, InSightDeviceTagNames.PropertyIlluminationMode);
            }
        }

        #endregion

        #region Overriden methods

        protected override IEvent[] GetEventTypes()
        {
            return eventTypes;
        }

        /// <summary>
        /// Builds two script points, an event point for new results and a soft-trigger function
        /// point. Both take an int image and an int frameId and return void.
        /// </summary>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            var eventPointProto = new ScriptablePoint(InSightDeviceTagNames.FunctionOnNewResultsReceived,
                                                      "New" + InSightDeviceTagNames.FunctionOnNewResults,
                                                      Cognex.Designer.InSight.Properties.Resources.ScriptCalledWhenANewImageIsReceived,
                                                      new[]
                                                      {
                                                          new ArgumentDescriptor(InSightDeviceTagNames.ParameterImage,typeof(int)),
                                                          new ArgumentDescriptor("frameId",typeof (int))
                                                      }, typeof(void), false);
            // The description of this point is whatever GetAcquisitionErrorScript returns, cast to
            // string.
            var functionPointProto = new ScriptablePoint("StartInspection", InSightDeviceTagNames.FunctionSoftTrigger,
                                                         (string)GetAcquisitionErrorScript(),
                                                         new[]
                                                         {
                                                             new ArgumentDescriptor(InSightDeviceTagNames.ParameterImage,typeof (int)),
                                                             new ArgumentDescriptor("frameId",typeof (int))
                                                         }, typeof(void), false);

            return new ScriptablePoint[] { eventPointProto, functionPointProto };
        }

        protected override string GetUID()
        {
            return GetUID(this.CameraPath);
        }

        /// <summary>
        /// Prefixes the path with a colon. For example, "cam1" becomes ":cam1". A null path gives
        /// ":", because C# string concatenation treats null as empty.
        /// </summary>
        public static string GetUID(string cameraPath)
        {
            return ":" + cameraPath;
        }

        #endregion

        #region Project properties

        /// <summary>
        /// Marked as both published and saved, but only this class can assign it.
        /// </summary>
        [Published, Saved]
        public string ProjectCameraModel
        {
            get { return projectCameraModel; }
            private set { projectCameraModel = value; }
        }

        [Published]
        public string ActualCameraModel
        {
            get { return actualCameraModel; }
            private set { actualCameraModel = value; }
        }
        /// <summary>
        /// Stored in the cameraAddress field. SheetPath below returns the same value.
        /// </summary>
        [Saved]
        public string CameraPath
        {
            get { return cameraAddress; }
            set { cameraAddress = value; }
        }
        public string SheetPath => CameraPath;
        /// <summary>
        /// Port returns this same saved value under a second name.
        /// </summary>
        [Saved]
        public int CameraPort
        {
            get { return cameraPort; }
            set { cameraPort = value; }
        }
        public int Port => CameraPort;
        /// <summary>
        /// Saved under the name Version but stored in statusText.
        /// </summary>
        [Saved]
        public string Version
        {
            get { return statusText; }
            set { statusText = value; }
        }

        /// <summary>
        /// Reads connectionKey while holding syncLock, so the read is serialized with any other
        /// code that locks the same object.
        /// </summary>
        private string GetGuardedValue()
        {
            bool lockTaken = false;
            // Copying the lock object to a local makes the finally block exit the same object that
            // was entered.
            object syncObject = syncLock;
            try
            {
                // The ref flag records whether the lock was actually acquired, so the finally
                // block releases it only in that case.
                Monitor.Enter(syncObject, ref lockTaken);
                return connectionKey;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(syncObject);
            }
        }

        #endregion
    }
}
