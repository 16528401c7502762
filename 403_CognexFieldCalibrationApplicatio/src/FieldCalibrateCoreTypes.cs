namespace Cognex.FieldCalibration.Core
{
    /// <summary>
    /// Which way the scene moves under a sensor, as the field calibration core records it for a
    /// sensor's acquire direction and positive encoder direction. StartToStop is recorded for the
    /// sensors that report no positive encoder direction.
    /// </summary>
    public enum CogFieldCalibrateCameraDirection
    {
        LensToLaser,
        LaserToLens,
        StartToStop
    }

    /// <summary>
    /// Where a scan's motion is measured: by the encoder, by a simulated encoder, or outside the
    /// sensors. Stored by name in the compatibility file.
    /// </summary>
    public enum CogFieldCalibrateEncoderType
    {
        Motion,
        SimulatedMotion,
        ExternalMotion
    }

    /// <summary>
    /// The identity and scan directions of one sensor, as stored with a calibration. Two entries
    /// are the same sensor setup when all their fields are equal.
    /// </summary>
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
