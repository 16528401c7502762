/*
 * Declares public enumerations for property access mode, visibility level and caching policy. It
 * also declares an internal enumeration of I/O support kinds, ranging from discrete and serial
 * devices through fieldbus and network protocols to custom I/O.
 */
using System.Runtime.Serialization.Formatters.Soap;
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public enum AccessMode
    {
        RO,
        RW,
        WO
    }

    public enum Visibility
    {
        Beginner,
        Immediate,
        Advanced,
        Invisible
    }

    public enum Cachable
    {
        WriteThrough
    }

    internal enum CogIOSupportType
    {
        DiscreteIODevice,
        SerialDevice,
        TCPIPDevice,
        MODBUS,
        Profibus,
        OPC,
        FTP,
        HTTP,
        CustomIO,
        CommonFormat,
        VirtualProperties
    }
}
