namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Numbered by position from Unknown, which is 0. Inserting a member shifts every later number.
    /// </summary>
    public enum EasyBuilderProtocolEnum
    {
        Unknown,
        DeviceNet,
        EthernetIP,
        EthernetNative,
        PROFINET,
        SerialKuka,
        SerialMotoman,
        SerialNative,
        SerialText,
        TCPIP,
        ModbusTCP,
        CCLink,
        PROFIBUS,
        // the serial ASCII and fixed-format protocols that part 140's device pane sets up (added at the end, so the values above stay)
        SerialAscii,
        SerialFixed
    }
}
