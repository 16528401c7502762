/*
 * Declares option enums for blocks: collection and consume kinds, data and element types, byte
 * order, buffer edit modes, message and protocol kinds, and receive run modes. Most members carry
 * a DisplayName string that gives a readable label, and ProtocolType members also carry Order
 * values 0 through 3.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    public enum CollectionType { Array, List }
    public enum ConsumeType
    {
        [DisplayName("One Buffer")]
        OneBuffer,
        [DisplayName("All Buffers")]
        AllBuffers
    }

    /// <summary>
    /// Covers single bits, 8- to 64-bit integers of both signs, two floating-point widths, raw
    /// bytes and ASCII text, and the labels spell out width and signedness.
    /// </summary>
    public enum DataType
    {
        [DisplayName("Single Bit")]
        Bit,
        [DisplayName("Single Byte")]
        Byte,
        [DisplayName("16-bit signed integer")]
        Int16,
        [DisplayName("16-bit unsigned integer")]
        UInt16,
        [DisplayName("32-bit signed integer")]
        Int32,
        [DisplayName("32-bit unsigned integer")]
        UInt32,
        [DisplayName("64-bit signed integer")]
        Int64,
        [DisplayName("64-bit unsigned integer")]
        UInt64,
        [DisplayName("32-bit floating point")]
        Single,
        [DisplayName("64-bit floating point")]
        Double,
        [DisplayName("Byte Array")]
        ByteArray,
        [DisplayName("ASCII Text")]
        ASCIIText,
    }

    /// <summary>
    /// The labels use C# keyword spellings, so Integer is labeled int and Long is labeled long even
    /// though the member names differ.
    /// </summary>
    public enum ElementType
    {
        [DisplayName("byte")]
        Byte,
        [DisplayName("char")]
        Char,
        [DisplayName("short")]
        Short,
        [DisplayName("int")]
        Integer,
        [DisplayName("long")]
        Long,
        [DisplayName("double")]
        Double,
        [DisplayName("string")]
        String,
        [DisplayName("object")]
        Object,
    }

    public enum Endianness
    {
        [DisplayName("Little Endian")]
        Little,
        [DisplayName("Big Endian")]
        Big
    }

    public enum FormatBufferDataDescriptionCollectionEditMode { InputBuffer, OutputBuffer }

    public enum MessageType
    {
        [DisplayName("byte[]")]
        ByteArray,
        [DisplayName("string")]
        String
    }
	/// <summary>
	/// The Order values 0 to 3 follow declaration order, and Custom is the only member with no
	/// DisplayName.
	/// </summary>
	public enum ProtocolType { [Order(0)][DisplayName("EtherNet/IP")]EthernetIP, [DisplayName("PROFINET")][Order(1)]Profinet, [DisplayName("SLMP")][Order(2)]Slmp, [Order(3)]Custom }
    public enum ReceiveBlockRunMode
    {
        [DisplayName("Don't wait")]
        NoWait,
        [DisplayName("Wait until Data received")]
        WaitUntilDataReceived
    }
}
