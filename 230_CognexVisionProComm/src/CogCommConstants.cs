namespace Cognex.VisionPro.Comm
{
    // The comm card's managed constants that its callers name and no file defines. Where a caller or a member's
    // name gives a value it is used; the rest are only names in the order the callers list them (their protocol
    // values are in no file), and enums whose members no file names stay empty.

    /// <summary>The card's error bits as the accessors test them: bit 1 incompatible firmware, bit 2 in use.</summary>
    public enum CogHardwareErrors
    {
        IncompatibleFirmware = 1,
        InUse = 2,
    }

    /// <summary>The protocol message's event type, as the data models' callbacks switch on it.</summary>
    public enum CogNdmEventConstants
    {
        Trigger,
        TriggerStop,
        TriggerSoft,
        TriggerSoftOff,
        NewData,
        ClearError,
        ProtocolStatusChanged,
        ChangeJob,
        Offline,
        TriggerAcquisitionDisabledError,
        UnreachableRemoteStationErrorAfterConnectionEstablished,
        UnreachableRemoteStationErrorAfterConnectionDown,
        TriggerAcquisitionNotReadyError,
        GSDMLConfigChangeRequest,
    }

    /// <summary>A soft event's response code, which a handler sets on the event's arguments.</summary>
    public enum CogNdmSoftEventResponseCodeConstants
    {
    }

    /// <summary>An acquisition trigger's response code, which a handler sets on the event's arguments.</summary>
    public enum CogNdmTriggerAcquisitionResponseCodeConstants
    {
    }

    /// <summary>The data model's signal blocks that an SLMP block mapping places; None maps no block.</summary>
    public enum CogNdmSlmpSignalBlockConstants
    {
        None,
        ControlBit,
        StatusBit,
        StatusWord,
        ControlWord,
        InputBlock1,
    }

    /// <summary>The PLC device that an SLMP block mapping reads or writes.</summary>
    public enum CogSlmpDeviceConstants
    {
        InternalRelay,
        DataRegister,
        InputDeviceD,
    }

    /// <summary>The SLMP message frame.</summary>
    public enum CogSlmpMessageFormatConstants
    {
        QLSeries_3E,
        FXSeries_1E,
    }

    /// <summary>The SLMP destination module; each value is the module number its name ends in.</summary>
    public enum CogSlmpRemoteStationDestModuleConstants
    {
        ConttrolSystemCPU_0x3d0 = 0x3d0,
        StandbySystemCPU_0x3d1 = 0x3d1,
        SystemACPU_0x3d2 = 0x3d2,
        SystemBCPU_0x3d3 = 0x3d3,
        Cpu1_0x3e0 = 0x3e0,
        Cpu2_0x3e1 = 0x3e1,
        Cpu3_0x3e2 = 0x3e2,
        Cpu4_0x3e3 = 0x3e3,
        LocalStation_0x3ff = 0x3ff,
    }

    public delegate void CogNdmTriggerAcquisitionEventHandler(object sender, CogNdmTriggerAcquisitionEventArgs e);
    public delegate void CogNdmTriggerAcquisitionStopEventHandler(object sender, CogNdmTriggerAcquisitionStopEventArgs e);
    public delegate void CogNdmTriggerSoftEventEventHandler(object sender, CogNdmTriggerSoftEventEventArgs e);
    public delegate void CogNdmTriggerSoftEventOffEventHandler(object sender, CogNdmTriggerSoftEventOffEventArgs e);
    public delegate void CogNdmProtocolStatusChangedEventHandler(object sender, CogNdmProtocolStatusChangedEventArgs e);
    public delegate void CogNdmTriggerAcquisitionDisabledErrorEventHandler(object sender, CogNdmTriggerAcquisitionDisabledErrorEventArgs e);
    public delegate void CogNdmTriggerAcquisitionNotReadyErrorEventHandler(object sender, CogNdmTriggerAcquisitionNotReadyErrorEventArgs e);
}
