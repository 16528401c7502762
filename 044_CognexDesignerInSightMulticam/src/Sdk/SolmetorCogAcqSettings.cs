using System.Collections.Generic;
using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// The sensor's acquisition settings as its web socket reports them: each setting's value, its
    /// inclusive [minimum, maximum] range or its allowed values (keyed by the decimal text of the
    /// value), and whether the sensor supports and lets one edit it. The focus, white balance and
    /// illumination groups are null on sensors without them.
    /// </summary>
    public class SolmetorCogAcqSettings
    {
        [JsonProperty("isDelaySupported")] public bool IsDelaySupported { get; set; }
        [JsonProperty("delay")] public int Delay { get; set; }
        [JsonProperty("delayRange")] public int[] DelayRange { get; set; }

        [JsonProperty("isExposureSupported")] public bool IsExposureSupported { get; set; }
        [JsonProperty("exposure")] public double Exposure { get; set; }
        [JsonProperty("exposureRange")] public double[] ExposureRange { get; set; }

        [JsonProperty("isGainSupported")] public bool IsGainSupported { get; set; }
        [JsonProperty("gain")] public int Gain { get; set; }
        [JsonProperty("gainRange")] public int[] GainRange { get; set; }

        [JsonProperty("isOffsetSupported")] public bool IsOffsetSupported { get; set; }
        [JsonProperty("offset")] public int Offset { get; set; }
        [JsonProperty("offsetRange")] public int[] OffsetRange { get; set; }

        [JsonProperty("isOrientationSupported")] public bool IsOrientationSupported { get; set; }
        [JsonProperty("orientation")] public int Orientation { get; set; }
        [JsonProperty("orientationValues")] public Dictionary<string, string> OrientationValues { get; set; } = new Dictionary<string, string>();

        [JsonProperty("isStrobeStartSupported")] public bool IsStrobeStartSupported { get; set; }
        [JsonProperty("strobeStart")] public int StrobeStart { get; set; }
        [JsonProperty("strobeStartValues")] public Dictionary<string, string> StrobeStartValues { get; set; } = new Dictionary<string, string>();

        [JsonProperty("isStrobePolaritySupported")] public bool IsStrobePolaritySupported { get; set; }
        [JsonProperty("strobePolarity")] public int StrobePolarity { get; set; }

        [JsonProperty("isStartRowSupported")] public bool IsStartRowSupported { get; set; }
        [JsonProperty("isStartRowEditable")] public bool IsStartRowEditable { get; set; }
        [JsonProperty("startRow")] public int StartRow { get; set; }
        [JsonProperty("startRowRange")] public int[] StartRowRange { get; set; }

        [JsonProperty("isNumberOfRowsSupported")] public bool IsNumberOfRowsSupported { get; set; }
        [JsonProperty("isNumberOfRowsEditable")] public bool IsNumberOfRowsEditable { get; set; }
        [JsonProperty("numberOfRows")] public int NumberOfRows { get; set; }
        [JsonProperty("numberOfRowsRange")] public int[] NumberOfRowsRange { get; set; }

        [JsonProperty("isStartColumnSupported")] public bool IsStartColumnSupported { get; set; }
        [JsonProperty("isStartColumnEditable")] public bool IsStartColumnEditable { get; set; }
        [JsonProperty("startColumn")] public int StartColumn { get; set; }
        [JsonProperty("startColumnRange")] public int[] StartColumnRange { get; set; }

        [JsonProperty("isNumberOfColumnsSupported")] public bool IsNumberOfColumnsSupported { get; set; }
        [JsonProperty("isNumberOfColumnsEditable")] public bool IsNumberOfColumnsEditable { get; set; }
        [JsonProperty("numberOfColumns")] public int NumberOfColumns { get; set; }
        [JsonProperty("numberOfColumnsRange")] public int[] NumberOfColumnsRange { get; set; }

        [JsonProperty("isTriggerDebounceSupported")] public bool IsTriggerDebounceSupported { get; set; }
        [JsonProperty("triggerDebounce")] public double TriggerDebounce { get; set; }
        [JsonProperty("triggerDebounceRange")] public double[] TriggerDebounceRange { get; set; }

        [JsonProperty("isFocusSettingsSupported")] public bool IsFocusSettingsSupported { get; set; }
        [JsonProperty("focus")] public SolmetorCogFocusSettings Focus { get; set; }

        /// <summary>The focus group under the name the newer callers use.</summary>
        [JsonIgnore] public SolmetorCogFocusSettings FocusSettings => Focus;

        [JsonProperty("whiteBalance")] public SolmetorCogWhiteBalanceSettings WhiteBalance { get; set; }

        [JsonProperty("isIlluminationSettingsSupported")] public bool IsIlluminationSettingsSupported { get; set; }
        [JsonProperty("illumination")] public SolmetorCogIlluminationSettings Illumination { get; set; }

        /// <summary>The illumination group under the name the newer callers use.</summary>
        [JsonIgnore] public SolmetorCogIlluminationSettings IlluminationSettings => Illumination;
    }

    /// <summary>The focus group of the acquisition settings.</summary>
    public class SolmetorCogFocusSettings
    {
        [JsonProperty("isRegionSupported")] public bool IsRegionSupported { get; set; }
        [JsonProperty("region")] public SolmetorCogRegion Region { get; set; }
        [JsonProperty("regionBounds")] public SolmetorCogRegion RegionBounds { get; set; }
        [JsonProperty("isPositionSupported")] public bool IsPositionSupported { get; set; }
        [JsonProperty("position")] public double Position { get; set; }
        [JsonProperty("positionRange")] public double[] PositionRange { get; set; }

        /// <summary>
        /// True when the rectangle (x, y, width, height) lies inside the region bounds; without
        /// bounds every rectangle with a positive size passes.
        /// </summary>
        public bool Verify(double x, double y, double width, double height)
        {
            if (width <= 0 || height <= 0)
                return false;
            if (RegionBounds == null)
                return true;
            return x >= RegionBounds.X && y >= RegionBounds.Y &&
                   x + width <= RegionBounds.X + RegionBounds.Width &&
                   y + height <= RegionBounds.Y + RegionBounds.Height;
        }
    }

    /// <summary>The white balance group of the acquisition settings.</summary>
    public class SolmetorCogWhiteBalanceSettings
    {
        [JsonProperty("isRegionSupported")] public bool IsRegionSupported { get; set; }
        [JsonProperty("region")] public SolmetorCogRegion Region { get; set; }
        [JsonProperty("regionBounds")] public SolmetorCogRegion RegionBounds { get; set; }
        [JsonProperty("red")] public double Red { get; set; }
        [JsonProperty("green")] public double Green { get; set; }
        [JsonProperty("blue")] public double Blue { get; set; }
    }

    /// <summary>The illumination group of the acquisition settings.</summary>
    public class SolmetorCogIlluminationSettings
    {
        [JsonProperty("isIlluminationModeSupported")] public bool IsIlluminationModeSupported { get; set; }
        [JsonProperty("mode")] public int IlluminationMode { get; set; }
        [JsonProperty("modeValues")] public Dictionary<string, string> IlluminationModeValues { get; set; } = new Dictionary<string, string>();
        [JsonProperty("modeRange")] public int[] IlluminationModeRange { get; set; }

        /// <summary>The allowed modes under the name the HMI converters use.</summary>
        [JsonIgnore] public Dictionary<string, string> ModeValues => IlluminationModeValues;

        [JsonProperty("isBankEnablesSupported")] public bool IsBankEnablesSupported { get; set; }
        [JsonProperty("bankEnables")] public int BankEnables { get; set; }
        [JsonProperty("bankEnablesRange")] public int[] BankEnablesRange { get; set; }
        [JsonProperty("intensity")] public double Intensity { get; set; }
        [JsonProperty("intensityRange")] public double[] IntensityRange { get; set; }
    }

    /// <summary>The sensor's I/O settings; PassFailLed is null on sensors without a pass/fail LED.</summary>
    public class SolmetorCogIoSettings
    {
        [JsonProperty("passFailLed")] public object PassFailLed { get; set; }
    }

    /// <summary>What the sensor reports about itself.</summary>
    public class SolmetorCogCamInfo
    {
        [JsonProperty("modelName")] public string ModelName { get; set; }
        [JsonProperty("productFamily")] public string ProductFamily { get; set; }
        [JsonProperty("version")] public string VersionString { get; set; }
    }
}
