using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Stand-ins for native types of the comm card's own library (not rebuilt; the card is a device that is not here):
// opaque where the managed layer only holds pointers, and with the fields that the managed layer reads where it
// reads them (the layout is this stand-in's own). No card is found here, so no native data ever reaches them.

/// <summary>The card's network-configuration event kind, passed by value to the Ethernet callback; its values are in no file.</summary>
public enum ceNetConfigEventType_
{
}

/// <summary>The card's protocol callback message, which the protocol callback receives a pointer to.</summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct csFfpCallbackInfo_
{
    /// <summary>The message's event type (a CogNdmEventConstants value).</summary>
    public int EventType;
    /// <summary>The message's id and its two parameters, which the event arguments expose.</summary>
    public long MessageID;
    public int Param1;
    public int Param2;
}

/// <summary>An IPv4 address of the card's network configuration, in network byte order.</summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct csNetConfigInetAddr_
{
    public uint Address;
}

/// <summary>The card's network configuration, first layout (the default gateway comes separately).</summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public unsafe struct csNetConfigInfo_
{
    public fixed sbyte HostName[64];
    public fixed sbyte DomainName[256];
    public int DhcpEnable;
    public csNetConfigInetAddr_ IpAddress;
    public csNetConfigInetAddr_ SubnetMask;
}

/// <summary>The card's network configuration, second layout (the default gateway included).</summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public unsafe struct csNetConfigInfoV1_
{
    public fixed sbyte HostName[64];
    public fixed sbyte DomainName[256];
    public int DhcpEnable;
    public csNetConfigInetAddr_ IpAddress;
    public csNetConfigInetAddr_ SubnetMask;
    public csNetConfigInetAddr_ DefaultGateway;
}

// Further native types of the card's library that the managed layer only holds pointers to (plain stand-ins: the
// card is a device that is not here, so no pointer to them is ever made).

/// <summary>The card's error-callback data; the card-status callback reads its first int as the status code.</summary>
[StructLayout(LayoutKind.Sequential)]
[NativeCppClass]
public struct csBoardErrorCallbackData_
{
    private int _status;
}

/// <summary>A card of the native library (opaque).</summary>
[NativeCppClass]
public struct ccCommCard { }

/// <summary>The card's precision I/O interface (opaque).</summary>
[NativeCppClass]
public struct ccIBoard_PrecisionIO_v0 { }

/// <summary>The card's protocol (network data model) interface (opaque).</summary>
[NativeCppClass]
public struct ccIBoard_Ffp_v0 { }

/// <summary>A protocol data model of the native library (opaque).</summary>
[NativeCppClass]
public struct ccIFfp_Core_v0 { }

/// <summary>The card's Ethernet interface, first and second version (opaque).</summary>
[NativeCppClass]
public struct ccIBoard_NetConfig_v0 { }
[NativeCppClass]
public struct ccIBoard_NetConfig_v1 { }

/// <summary>An Ethernet port of the native library, first and second version (opaque).</summary>
[NativeCppClass]
public struct ccINetConfig_Core_v0 { }
[NativeCppClass]
public struct ccINetConfig_Core_v1 { }
