namespace Cognex.CogNamer.Client.Attributes
{
    /// <summary>
    /// The device type a device reports in its DeviceType attribute. The low 16 bits are the family (high byte) and
    /// the model within it (low byte); the bits above them mark the groups a device belongs to, so a group's value
    /// works with HasFlag and a family's value (low byte 0) with a 0xFF00 mask.
    /// </summary>
    public enum CogNamerNetworkDeviceType
    {
        Unknown = 0,

        InSightFamily = 0x010000,
        InSightControllerFamily = 0x020000,
        InSightSC2d = 0x040000,
        InSight2dLiger = 0x080000,
        InSight2dFamily = 0x100000,
        InSight3D = 0x200000,
        VisionViewFamily = 0x400000,

        InSight5000Single = InSightFamily | 0x0101,
        InSightSoftwareController = InSightFamily | 0x0102,
        InSightMicro = InSightFamily | 0x0104,
        InSightEZ = InSightFamily | 0x0105,
        InSightAdvantageEngine = InSightFamily | 0x0106,
        InSight7000Single = InSightFamily | 0x0109,
        InSight8400Single = InSightFamily | 0x0112,
        InSight7000HDSingle = InSightFamily | 0x0114,
        InSight9000Single = InSightFamily | 0x0118,

        DM = 0x0500,

        InSight2dController = InSightControllerFamily | 0x0A01,
        InSight3dController = InSightControllerFamily | InSight3D | 0x0A02,
        IS3D_A1000Controller = InSightControllerFamily | InSight3D | 0x0A03,
        IS3DL4000Controller = InSightControllerFamily | InSight3D | 0x0A04,
        EmulatorController = InSightControllerFamily | 0x0A05,
        EmulatorMultiCamController = InSightControllerFamily | 0x0A06,

        InSight7000HDCamera = InSightControllerFamily | InSightSC2d | 0x0B01,
        InSight2dHDControllerCamera = InSightControllerFamily | InSightSC2d | 0x0B02,

        InSight2800 = InSight2dLiger | InSight2dFamily | 0x0C01,
        InSightStarfish = InSight2dFamily | 0x0D01,

        WaferIDFamily = 0x1000,

        SmartSensorsFamily = 0x1100,
        SmartSensors3800 = InSight2dLiger | 0x1101,
        SmartSensorsAT180 = 0x1102,

        VisionViewWeb = 0x1300,
        VisionViewWeb_HDMI = 0x1301,

        CommBridgeSpike = 0x1400,
        Controller = 0x1500,
        DX = 0x1600,

        // The names the launcher's action factory groups devices by.
        InSight = InSightFamily,
        DataMan = DM,

        // The names part 050's remote editor gives the devices without a controller's file system: the micro
        // camera, and a GigE camera (a family whose value the sources do not give: the next free one).
        Micro = InSightMicro,
        Gige = 0x1700,
    }

    /// <summary>
    /// The type of a record in a name-service packet. Generic attributes run from 0x20 to 0x3f, device-specific
    /// ones from 0x40 to 0x7f; a device-specific attribute is asked for by its number.
    /// </summary>
    internal enum CogNamerAttributeType
    {
        Credentials = 0x02,
        DeviceType = 0x20,
        MacAddress = 0x21,
        HostName = 0x22,
        IpAddress = 0x23,
        NetworkSettings = 0x24,
        ModelNumber = 0x25,
        SerialNumber = 0x26,
        SoftwareVersion = 0x27,
        ApplicationId = 0x2e,
        Services = 0x2b,
    }
}
