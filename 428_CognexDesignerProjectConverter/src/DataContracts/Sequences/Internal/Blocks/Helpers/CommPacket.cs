using System;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// Collection Type
    /// </summary>
    [DataContractAttribute]
    public enum CollectionType
    {
        /// <summary>
        /// Array
        /// </summary>
        Array,

        /// <summary>
        /// List
        /// </summary>
        List
    }

    /// <summary>
    /// Data Type
    /// </summary>
    [DataContractAttribute]
    public enum DataType
    {
        /// <summary>
        /// 1 bit, 2 Values
        /// </summary>
        Bit,

        /// <summary>
        /// 1 Byte
        /// </summary>
        Byte,

        /// <summary>
        /// 16 Bits, -32768 to 32767
        /// </summary>
        Int16,

        /// <summary>
        /// 16 Bits, 0 to 65535
        /// </summary>
        UInt16,

        /// <summary>
        /// 32 Bits, -2147483648 to 2147483647
        /// </summary>
        Int32,

        /// <summary>
        /// 32 Bits, 0 to 4294967295
        /// </summary>
        UInt32,

        /// <summary>
        /// 64 Bits, -9223372036854775808 to 9223372036854775807
        /// </summary>
        Int64,

        /// <summary>
        /// 64 Bits, 0 to 18446744073709551615
        /// </summary>
        UInt64,

        /// <summary>
        /// Single, 32bit floating point
        /// </summary>
        Single,

        /// <summary>
        /// Double, 64bit floating point
        /// </summary>
        Double,

        /// <summary>
        /// Byte Array
        /// </summary>
        ByteArray,

        /// <summary>
        /// ASCII Text
        /// </summary>
        ASCIIText
    }

    /// <summary>
    /// Element Types for Collections
    /// </summary>
    [DataContractAttribute]
    public enum ElementType
    {
        /// <summary>
        /// Byte
        /// </summary>
        Byte,

        /// <summary>
        /// Char
        /// </summary>
        Char,

        /// <summary>
        /// Short, 16bit
        /// </summary>
        Short,

        /// <summary>
        /// Integer, 32bit
        /// </summary>
        Integer,

        /// <summary>
        /// Long, 64bit
        /// </summary>
        Long,

        /// <summary>
        /// Double, 64bit
        /// </summary>
        Double,

        /// <summary>
        /// String
        /// </summary>
        String,

        /// <summary>
        /// Object
        /// </summary>
        Object,
    }

    /// <summary>
    /// Indicates the relative byte ordering of multi-byte numbers.
    /// </summary>
    [DataContractAttribute]
    public enum Endianness
    {
        /// <summary>
        /// Least Significant Byte first.
        /// </summary>
        Little,

        /// <summary>
        /// Most Significant byte first.
        /// </summary>
        Big,
    }

    /// <summary>
    /// PCCI Pllugin Message Types
    /// </summary>
    [DataContractAttribute]
    public enum MessageType
    {
        /// <summary>
        /// Byte Array
        /// </summary>
        ByteArray,

        /// <summary>
        /// String
        /// </summary>
        String
    }

    /// <summary>
    /// Defines different protocol types, including custom.
    /// </summary>
    [DataContractAttribute]
    public enum ProtocolType
    {
        /// <summary>
        /// EtherNetIP Protocol
        /// </summary>
        EthernetIP,

        /// <summary>
        /// Profinet Protocol (Siemens)
        /// </summary>
        Profinet,

        /// <summary>
        /// SLMP Protocol
        /// </summary>
        Slmp,

        /// <summary>
        /// Custom Protocol defined by user.
        /// </summary>
        Custom
    }

    /// <summary>
    /// Indicates whether this block should block until new data is avilable.
    /// </summary>
    [DataContractAttribute]
    public enum ReceiveBlockRunMode
    {
        /// <summary>
        /// It will run immediately, returing whatever data is available and sending
        /// Comm_NoDataAvailable if no data exists
        /// </summary>
        NoWait,

        /// <summary>
        /// It will wait until it receives data before proceeding.  It may time out
        /// and return Comm_ReceiveTimedOut if there is no data available
        /// </summary>
        WaitUntilDataReceived
    }
}
