/*
 * Declares TCP/IP host, port and packet type settings, followed by the MelsecAddressUnits,
 * MelsecDataFormat and MelsecDeviceType enums.
 */
namespace Cognex.InSight.EZBuilderView.Protocols {
    using Cognex.InSight.Controls.Display.EZBuilder;
    
    public interface ITcpIpSettingsProtocol {
        string HostName { get; set; }
        EasyBuilderTcpPacketType PacketType { get; set; }
        int PortNumber { get; set; }
    }
}

namespace Cognex.InSight.EZBuilderView.Protocols {
    /// <summary>
    /// Each of these three enums has None and Unknown members. Here None is the third member, so
    /// default(MelsecAddressUnits) is Hex. In MelsecDeviceType None comes first, so it is that
    /// enum's default.
    /// </summary>
    public enum MelsecAddressUnits {
        Hex,
        Decimal,
        None,
        Unknown,
    }
    public enum MelsecDataFormat {
        Bit,
        Word,
        None,
        Unknown
    }
    public enum MelsecDeviceType {
        None,
        InputRelay,
        OutputRelay,
        InternalRelay,
        LatchRelay,
        Annunciator,
        LinkRelay,
        DataRegister,
        LinkRegister,
        FileBlockRegister,
        FileRegister,
        TimerValue,
        CounterValue,
        Unknown,
    }
}
