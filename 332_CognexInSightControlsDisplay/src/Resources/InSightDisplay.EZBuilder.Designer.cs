namespace Cognex.InSight.Controls.Display.Resources {

    // Piece of the generated InSightDisplay class: the labels the EZ-Builder snippets (acquisition settings, arc and annulus
    // shapes) read by name.
    internal partial class InSightDisplay {
        internal static string AcquisitionAcquisitionDuration => ResourceManager.GetString("AcquisitionAcquisitionDuration", resourceCulture);
        internal static string AcquisitionAutoExposure => ResourceManager.GetString("AcquisitionAutoExposure", resourceCulture);
        internal static string AcquisitionAutofocus => ResourceManager.GetString("AcquisitionAutofocus", resourceCulture);
        internal static string AcquisitionAutofocusOffset => ResourceManager.GetString("AcquisitionAutofocusOffset", resourceCulture);
        internal static string AcquisitionAutofocusOnJobLoad => ResourceManager.GetString("AcquisitionAutofocusOnJobLoad", resourceCulture);
        internal static string AcquisitionBufferOverrunCount => ResourceManager.GetString("AcquisitionBufferOverrunCount", resourceCulture);
        internal static string AcquisitionDate => ResourceManager.GetString("AcquisitionDate", resourceCulture);
        internal static string AcquisitionEncoderCount => ResourceManager.GetString("AcquisitionEncoderCount", resourceCulture);
        internal static string AcquisitionExposureRegion => ResourceManager.GetString("AcquisitionExposureRegion", resourceCulture);
        internal static string AcquisitionExposureTime => ResourceManager.GetString("AcquisitionExposureTime", resourceCulture);
        internal static string AcquisitionFocusControls => ResourceManager.GetString("AcquisitionFocusControls", resourceCulture);
        internal static string AcquisitionFocusPosition => ResourceManager.GetString("AcquisitionFocusPosition", resourceCulture);
        internal static string AcquisitionFocusRegion => ResourceManager.GetString("AcquisitionFocusRegion", resourceCulture);
        internal static string AcquisitionFramesPerSecond => ResourceManager.GetString("AcquisitionFramesPerSecond", resourceCulture);
        internal static string AcquisitionGain => ResourceManager.GetString("AcquisitionGain", resourceCulture);
        internal static string AcquisitionHdrKernelSize => ResourceManager.GetString("AcquisitionHdrKernelSize", resourceCulture);
        internal static string AcquisitionHdrMode => ResourceManager.GetString("AcquisitionHdrMode", resourceCulture);
        internal static string AcquisitionLightControl => ResourceManager.GetString("AcquisitionLightControl", resourceCulture);
        internal static string AcquisitionLightControlMode => ResourceManager.GetString("AcquisitionLightControlMode", resourceCulture);
        internal static string AcquisitionLightIntensity => ResourceManager.GetString("AcquisitionLightIntensity", resourceCulture);
        internal static string AcquisitionLineCount => ResourceManager.GetString("AcquisitionLineCount", resourceCulture);
        internal static string AcquisitionLineDelay => ResourceManager.GetString("AcquisitionLineDelay", resourceCulture);
        internal static string AcquisitionLineOverrunCount => ResourceManager.GetString("AcquisitionLineOverrunCount", resourceCulture);
        internal static string AcquisitionLinePeriod => ResourceManager.GetString("AcquisitionLinePeriod", resourceCulture);
        internal static string AcquisitionLineTriggerType => ResourceManager.GetString("AcquisitionLineTriggerType", resourceCulture);
        internal static string AcquisitionMaxExposure => ResourceManager.GetString("AcquisitionMaxExposure", resourceCulture);
        internal static string AcquisitionNumberOfRows => ResourceManager.GetString("AcquisitionNumberOfRows", resourceCulture);
        internal static string AcquisitionRedLightIntensity => ResourceManager.GetString("AcquisitionRedLightIntensity", resourceCulture);
        internal static string AcquisitionSaveFocusPositionWithJob => ResourceManager.GetString("AcquisitionSaveFocusPositionWithJob", resourceCulture);
        internal static string AcquisitionStartRow => ResourceManager.GetString("AcquisitionStartRow", resourceCulture);
        internal static string AcquisitionStepsPerLine => ResourceManager.GetString("AcquisitionStepsPerLine", resourceCulture);
        internal static string AcquisitionStepsPerSecond => ResourceManager.GetString("AcquisitionStepsPerSecond", resourceCulture);
        internal static string AcquisitionTargetBrightness => ResourceManager.GetString("AcquisitionTargetBrightness", resourceCulture);
        internal static string AcquisitionTargetImageBrightness => ResourceManager.GetString("AcquisitionTargetImageBrightness", resourceCulture);
        internal static string AcquisitionTime => ResourceManager.GetString("AcquisitionTime", resourceCulture);
        internal static string AcquisitionTimeStamp => ResourceManager.GetString("AcquisitionTimeStamp", resourceCulture);
        internal static string AcquisitionTrigger => ResourceManager.GetString("AcquisitionTrigger", resourceCulture);
        internal static string AcquisitionTriggerDelay => ResourceManager.GetString("AcquisitionTriggerDelay", resourceCulture);
        internal static string AcquisitionTriggerInterval => ResourceManager.GetString("AcquisitionTriggerInterval", resourceCulture);
        internal static string AcquisitionWhiteBalance => ResourceManager.GetString("AcquisitionWhiteBalance", resourceCulture);
        internal static string AcquisitionWhiteBalanceRegion => ResourceManager.GetString("AcquisitionWhiteBalanceRegion", resourceCulture);
        internal static string AcquisitionWindowMode => ResourceManager.GetString("AcquisitionWindowMode", resourceCulture);
        internal static string AnnulusArcShape => ResourceManager.GetString("AnnulusArcShape", resourceCulture);
        internal static string AnnulusCellDefaultName => ResourceManager.GetString("AnnulusCellDefaultName", resourceCulture);
        internal static string AnnulusShape => ResourceManager.GetString("AnnulusShape", resourceCulture);
        internal static string ArcColumn => ResourceManager.GetString("ArcColumn", resourceCulture);
        internal static string ArcRadius => ResourceManager.GetString("ArcRadius", resourceCulture);
        internal static string ArcRow => ResourceManager.GetString("ArcRow", resourceCulture);
        internal static string ArcShape => ResourceManager.GetString("ArcShape", resourceCulture);
        internal static string ArcSpan => ResourceManager.GetString("ArcSpan", resourceCulture);
        internal static string ArcStartAngle => ResourceManager.GetString("ArcStartAngle", resourceCulture);
        internal static string ArcX => ResourceManager.GetString("ArcX", resourceCulture);
        internal static string ArcY => ResourceManager.GetString("ArcY", resourceCulture);
    }
}
