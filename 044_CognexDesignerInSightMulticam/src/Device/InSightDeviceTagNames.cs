namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// The short names of the tags, functions and script parameters a camera device registers
    /// (each registered name is qualified by the camera's path, see
    /// <see cref="TagFunctionRegistrationInterface.InSightDeviceTagNameFormat"/>). The names are
    /// those of the members, without their Property/Function/Tag/Parameter prefix.
    /// </summary>
    public static class InSightDeviceTagNames
    {
        public const string FunctionAutoFocus = "AutoFocus";
        public const string FunctionAutoWhiteBalance = "AutoWhiteBalance";
        public const string FunctionOnNewResults = "Results";
        public const string FunctionOnNewResultsReceived = "OnNewResultsReceived";
        public const string FunctionSoftTrigger = "SoftTrigger";
        public const string ParameterImage = "image";
        public const string PropertyAutoFocusEnabled = "AutoFocusEnabled";
        public const string PropertyFocusMotorMaximumRange = "FocusMotorMaximumRange";
        public const string PropertyFocusMotorMinimumRange = "FocusMotorMinimumRange";
        public const string PropertyFocusMotorPosition = "FocusMotorPosition";
        public const string PropertyFocusRegionBottom = "FocusRegionBottom";
        public const string PropertyFocusRegionCenterX = "FocusRegionCenterX";
        public const string PropertyIlluminationEnabled = "IlluminationEnabled";
        public const string PropertyIlluminationIntensity = "IlluminationIntensity";
        public const string PropertyIlluminationIntensityMaximum = "IlluminationIntensityMaximum";
        public const string PropertyIlluminationIntensityMinimum = "IlluminationIntensityMinimum";
        public const string PropertyIlluminationMode = "IlluminationMode";
        public const string PropertyLightBankEnables = "LightBankEnables";
        public const string PropertyProcessingTime = "ProcessingTime";
        public const string TagCurrentImage = "CurrentImage";
        public const string TagPassCount = "PassCount";
    }

    /// <summary>
    /// How a camera device's tags and functions are named in the designer.
    /// </summary>
    public static class TagFunctionRegistrationInterface
    {
        /// <summary>A registered tag name: {0} the camera's path, {1} the tag's short name.</summary>
        public const string InSightDeviceTagNameFormat = "{0}.{1}";
    }
}
