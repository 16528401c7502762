using System;
using System.ComponentModel;
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.Acquisition
{
  /// <summary>
  /// Defines property names for the Acquire component"s property bag (whose underlying store is .submit files).
  /// </summary>
  public static class AcquirePropertyNames
  {
        /// <summary>
        /// Name for acquisition delay.
        /// </summary>
        public const string DelayName = "Delay";

        /// <summary>
        /// Name for exposure.
        /// </summary>
        public const string ExposureName = "Exposure";

        /// <summary>
        /// Name for gain.
        /// </summary>
        public const string GainName = "Gain";

        /// <summary>
        /// Name for number of image buffers.
        /// </summary>
        public const string NumberOfImageBuffersName = "NumberOfImageBuffers";

        /// <summary>
        /// Name for number of columns.
        /// </summary>
        public const string NumberOfColumnsName = "NumberOfColumns";

        /// <summary>
        /// Name for number of rows.
        /// </summary>
        public const string NumberOfRowsName = "NumberOfRows";

        /// <summary>
        /// Name for offset.
        /// </summary>
        public const string OffsetName = "Offset";

        /// <summary>
        /// Name for orientation.
        /// </summary>
        public const string OrientationName = "Orientation";

        /// <summary>
        /// Name for start row.
        /// </summary>
        public const string StartRowName = "StartRow";

        /// <summary>
        /// Name for start column.
        /// </summary>
        public const string StartColumnName = "StartColumn";

        /// <summary>
        /// Name for strobe polarity.
        /// </summary>
        public const string StrobePolarityName = "StrobePolarity";

        /// <summary>
        /// Name for strobe start.
        /// </summary>
        public const string StrobeStartName = "StrobeStart";

        /// <summary>
        /// Name for trigger mode.
        /// </summary>
        public const string TriggerModeName = "TriggerMode";

        /// <summary>
        /// Name for trigger debounce.
        /// </summary>
        public const string TriggerDebounceName = "TriggerDebounce";

        /// <summary>
        /// Name for autofocus.
        /// </summary>
        public const string AutofocusName = "Autofocus";

        /// <summary>
        /// Name for focus.
        /// </summary>
        public const string FocusName = "focus";

        /// <summary>
        /// Name for focus position.
        /// </summary>
        public const string FocusPositionName = "FocusPosition";

        /// <summary>
        /// Name for focus region.
        /// </summary>
        public const string FocusRegionName = "FocusRegion";

        /// <summary>
        /// Name for illumination.
        /// </summary>
        public const string IlluminationName = "illumination";

        /// <summary>
        /// Name for illumination mode.
        /// </summary>
        public const string IlluminationModeName = "IlluminationMode";

        /// <summary>
        /// Name for light bank enables.
        /// </summary>
        public const string LightBankEnablesName = "LightBankEnables";

        /// <summary>
        /// Name for illumination intensity.
        /// </summary>
        public const string IlluminationIntensityName = "IlluminationIntensity";

        /// <summary>
        /// Name for white balance settings.
        /// </summary>
        public const string WhiteBalanceSettingsName = "whiteBalance";

        /// <summary>
        /// Name for hdr mode.
        /// </summary>
        public const string HdrMode = "hdrMode";

        /// <summary>
        /// Name for hdr kernel size.
        /// </summary>
        public const string HdrKernelSize = "hdrKernelSize";

        /// <summary>
        /// Name for "camera" trigger mode.
        /// </summary>
        public const string TriggerModeCamera = "Camera";

        /// <summary>
        /// "For firmware not supporting "Camera" trigger mode.
        /// </summary>
        public const string TriggerModeInternal = "Internal"; // for firmware not supporting "Camera" trigger mode

        /// <summary>
        /// Name for factory floor protocol trigger mode.
        /// </summary>
        public const string TriggerModeFactory_Floor_Protocol = "Factory Floor Protocol";

        /// <summary>
        /// Name for factory floor protocol trigger mode.
        /// </summary>
        public const string TriggerModeFactoryFloorProtocol = "FactoryFloorProtocol";

        /// <summary>
        /// Name for factory floor protocol trigger mode.
        /// </summary>
        public const string TriggerModeFFP = "FFP";

        /// <summary>
        /// Name for image acquired event.
        /// </summary>
        public const string ImageAcquiredEventName = "ImageAcquired";
  }

    /// <summary>
    /// Defines an application component's interface for querying and setting the "TriggerMode" property.
    /// </summary>
    public interface ITriggerModeComponent : IApplicationComponent
    {
      /// <summary>
      /// The trigger mode property.
      /// </summary>
      String TriggerMode { get; set; }

      /// <summary>
      /// Whether the component's image source is live.
      /// </summary>
      bool IsLiveAcquisition { get; set; }
    }
}
