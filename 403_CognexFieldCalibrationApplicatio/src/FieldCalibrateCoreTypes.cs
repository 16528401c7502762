namespace Cognex.FieldCalibration.Core
{
    // Value types of the field calibration core that 403 and 290 name and no part holds. The
    // members are the ones the callers name; they are stored and read back by name (XML texts,
    // Enum.Parse), so the numbers only order them.

    /// <summary>
    /// Calibration accuracy. Two releases name the same three levels: Minimum/Typical/Maximum (403)
    /// and Fast/Balanced/Thorough (290, whose SystemConfig maps Minimum to Fast, Typical to Balanced
    /// and Maximum to Thorough), so each pair is one value.
    /// </summary>
    public enum CogFieldCalibrateAccuracyMode
    {
        Minimum,
        Typical,
        Maximum,
        PELVILIA_mode,
        Fast = Minimum,
        Balanced = Typical,
        Thorough = Maximum
    }

    /// <summary>Which way a sensor travels or counts, relative to its laser and lens.</summary>
    public enum CogFieldCalibrateCameraDirection
    {
        LensToLaser,
        LaserToLens,
        StartToStop,
        TowardHeadEnd
    }

    /// <summary>Where the motion (encoder) signal of a scan comes from.</summary>
    public enum CogFieldCalibrateEncoderType
    {
        Motion,
        SimulatedMotion,
        ExternalMotion,
        SingleChannel
    }

    /// <summary>
    /// How rendered images are melded; the values are those of 403's ImageMeldMode, which
    /// ImageGenerationTool casts to this type.
    /// </summary>
    public enum CogFieldCalibrateImageMeldMode
    {
        MaxZ,
        MinZ,
        NearestImageCenter,
        Priority
    }

    /// <summary>The identity and acquisition settings of one sensor, as stored with a calibration.</summary>
    public struct CogFieldCalibrateSensorParams
    {
        public string model;
        public string serialNumber;
        public string macAddress;
        public string firmwareVersion;
        public CogFieldCalibrateCameraDirection encoderDirection;
        public CogFieldCalibrateCameraDirection acquireDirectionStartToStop;
        public int strobeOffset;
        public bool isValidStrobeOffset;
    }
}
