namespace MivaNix.Acquisition
{
    /// <summary>
    /// Identifiers for per-setting range and presence queries; numbers fall into blocks of
    /// thousands and must stay fixed.
    /// </summary>
    public enum ScalarPropertyConstants
    {
        /// <summary>
        /// 1000 block: exposure, strobe, clipping, colour and gain.
        /// </summary>
        Exposure = 1000,
        CameraPort = 1001,
        SettlingTime = 1002,
        TimeOut = 1003,
        StrobeEnable = 1004,
        StrobePulseDuration = 1005,
        StrobeHigh = 1006,
        StrobeDelay = 1007,
        TriggerLowToHigh = 1008,
        CtiOffset = 1009,
        AlphaSource = 1010,
        HorizAdjust = 1011,
        AlphaEnable = 1012,
        AlphaByte = 1013,
        ClippingEnable = 1014,
        ClippingLowerLimit = 1015,
        ClippingUpperLimit = 1016,
        SyncModel = 1017,
        CameraBandwidth = 1018,
        Contrast = 1019,
        Brightness = 1020,
        UGain = 1021,
        VGain = 1022,
        AutoWhiteBalance = 1023,
        /// <summary>
        /// 2000 block: lighting.
        /// </summary>
        BrightFieldPowerRatio = 2000, // 0x000007D0
        DarkLevel = 2001, // 0x000007D1
        LightPower = 2002, // 0x000007D2
        LightDelay = 2003, // 0x000007D3
        AuxLightPort = 2004, // 0x000007D4
        AuxBrightFieldPowerRatio = 2005, // 0x000007D5
        AuxDarkLevel = 2006, // 0x000007D6
        AuxLightPower = 2007, // 0x000007D7
        LightEnable = 2008, // 0x000007D8
        /// <summary>
        /// 3000 block starts at 3001: gain, clock, test pattern, readout and outlier correction.
        /// </summary>
        SelectHighGain = 3001, // 0x00000BB9
        MasterClockFrequency = 3002, // 0x00000BBA
        TestPatternEnable = 3003, // 0x00000BBB
        TestPatternMode = 3004, // 0x00000BBC
        TestPatternFlatFieldValue = 3005, // 0x00000BBD
        ReverseHorizReadout = 3006, // 0x00000BBE
        ReverseVertReadout = 3007, // 0x00000BBF
        OutlierPelCorrection = 3008, // 0x00000BC0
        OutlierPelMaxEdge = 3009, // 0x00000BC1
        OutlierPelMaxNoise = 3010, // 0x00000BC2
        CameraCalibration = 3011, // 0x00000BC3
        /// <summary>
        /// 5000 block: encoder and laser direction.
        /// </summary>
        ZeroCounterWhenTriggered = 5000, // 0x00001388
        UseTestEncoder = 5001, // 0x00001389
        PositiveTestEncoderDirection = 5002, // 0x0000138A
        EncoderPort = 5003, // 0x0000138B
        PositiveAcquireDirection = 5004, // 0x0000138C
        EncoderOffset = 5005, // 0x0000138D
        FirstPelOffset = 5006, // 0x0000138E
        UseSingleChannelEncoder = 5007, // 0x0000138F
        EncoderResolution = 5008, // 0x00001390
        StartAcqOnEncoderCount = 5009, // 0x00001391
        IgnoreEncoderBetweenAcquires = 5010, // 0x00001392
        IgnoreTooFastEncoder = 5011, // 0x00001393
        DistancePerTick = 5012, // 0x00001394
        LaserPositiveEncoderDirection = 5013, // 0x00001395
        LaserAcquireDirection = 5014, // 0x00001396
        /// <summary>
        /// 6000 block: trigger timing, transport latency and ROI mode.
        /// </summary>
        TriggerWidth = 6000, // 0x00001770
        TriggerPeriod = 6001, // 0x00001771
        TriggerDelay = 6002, // 0x00001772
        OffsetClamp = 6003, // 0x00001773
        ColorPlaneOrder = 6004, // 0x00001774
        LatencyLevel = 6005, // 0x00001775
        RoiMode = 6006, // 0x00001776
        RoiWidth = 6007, // 0x00001777
        /// <summary>
        /// 7000 block starts at 7001 with gaps at 7000, 7002 and 7005: scaling, transport and laser
        /// settings.
        /// </summary>
        XScale = 7001, // 0x00001B59
        FirstPelLocation = 7003, // 0x00001B5B
        YScale = 7004, // 0x00001B5C
        ZScale = 7006, // 0x00001B5E
        ZOffset = 7007, // 0x00001B5F
        TransportBufferPreQueue = 7008, // 0x00001B60
        TransportPacketSize = 7009, // 0x00001B61
        LaserZBase = 7010, // 0x00001B62
        LaserZHeight = 7011, // 0x00001B63
        LaserDecimation = 7012, // 0x00001B64
        LaserCameraMode = 7013, // 0x00001B65
        LaserLaserMode = 7014, // 0x00001B66
        TransportRequestTimeout = 7015, // 0x00001B67
        TransportUseRequestTimeout = 7016, // 0x00001B68
        LaserHighDynamicRange = 7017, // 0x00001B69
        LaserDetectionThreshold = 7018, // 0x00001B6A
        RangeAutoCorrectRowOrder = 7019, // 0x00001B6B
        LaserDetectionMode = 7020, // 0x00001B6C
        LaserTriggerType = 7021, // 0x00001B6D
        LaserZBase2 = 7022, // 0x00001B6E
        LaserZHeight2 = 7023, // 0x00001B6F
        LaserZDecimation2 = 7024, // 0x00001B70
        EncoderClockRate = 7025, // 0x00001B71
        MaxLineRate = 7026, // 0x00001B72
        MaxLineRateReset = 7027, // 0x00001B73
        ScanHeightSensorRow = 7028, // 0x00001B74
        DistancePerLine = 7029, // 0x00001B75
        ZContinuityThreshold = 7030, // 0x00001B76
        PeakDetectionMode = 7031, // 0x00001B77
        ZContinuityThresholdEnable = 7032, // 0x00001B78
        LaserDetectionBinarizationThreshold = 7033, // 0x00001B79
        LaserDetectionMinimumBinarizationLineWidth = 7034, // 0x00001B7A
        DS900FieldCalLock = 7035, // 0x00001B7B
        DS900DistancePerCycle = 7036, // 0x00001B7C
        /// <summary>
        /// 8000 block starts at 8001: Disable and Enable flags, register-based timings, triggers
        /// and GenTL settings.
        /// </summary>
        DisableZeroCounterWhenTriggered = 8001, // 0x00001F41
        DisableZeroCounter = 8002, // 0x00001F42
        DisableCurrentEncoderCount = 8003, // 0x00001F43
        DisableUseTestEncoder = 8004, // 0x00001F44
        DisablePositiveTestEncoderDirection = 8005, // 0x00001F45
        DisableEncoderTriggerEnabled = 8006, // 0x00001F46
        DisableXEncoderTriggerEnabled = 8007, // 0x00001F47
        DisableYEncoderTriggerEnabled = 8008, // 0x00001F48
        DisableStepsPerLine = 8009, // 0x00001F49
        DisableStep16thsPerLine = 8010, // 0x00001F4A
        DisableEncoderPort = 8011, // 0x00001F4B
        DisableNumEncoderPort = 8012, // 0x00001F4C
        DisableEncoderOffset = 8013, // 0x00001F4D
        DisablePositiveAcquireDirection = 8014, // 0x00001F4E
        DisableEncoderTriggerLatency = 8015, // 0x00001F4F
        ExposureViaRegister = 8016, // 0x00001F50
        StrobeDelayViaRegister = 8017, // 0x00001F51
        StrobeDurationViaRegister = 8018, // 0x00001F52
        EnableUseSingleChannelEncoder = 8019, // 0x00001F53
        DisableUsesInputLine = 8020, // 0x00001F54
        DisableTriggerPolarity = 8021, // 0x00001F55
        IgnoreMissedTrigger = 8022, // 0x00001F56
        DisableTriggerDelay = 8023, // 0x00001F57
        StepsPerLine = 8024, // 0x00001F58
        TriggerSignal = 8025, // 0x00001F59
        DSLineFrequency = 8026, // 0x00001F5A
        GenTLBuffers = 8027, // 0x00001F5B
        GenTLProducer = 8028, // 0x00001F5C
        GenTLPixelFormat = 8029, // 0x00001F5D
        UnsupportedTypes = 8030, // 0x00001F5E
        /// <summary>
        /// 9000 block: ROI coordinates, then trigger and sampling controls; 9000 to 9002 and 9010
        /// are unassigned.
        /// </summary>
        RoiX = 9003, // 0x0000232B
        RoiY = 9004, // 0x0000232C
        /// <summary>
        /// RoiW and RoiH are separate from RoiWidth, which is 6007.
        /// </summary>
        RoiW = 9005, // 0x0000232D
        RoiH = 9006, // 0x0000232E
        DetectMissed = 9007, // 0x0000232F
        MasterSlave = 9008, // 0x00002330
        BufferedTrigger = 9009, // 0x00002331
        SampleX = 9011, // 0x00002333
        SampleY = 9012, // 0x00002334
        OutlierCorrectionEnableDefault = 9013, // 0x00002335
        InjectTrigger = 9014, // 0x00002336
        StartStopTrigger = 9015, // 0x00002337
        TriggerOnHigh = 9016, // 0x00002338
        RestartAcq = 9017, // 0x00002339
    }
}
