/*
 * Converts a PLC boolean to and from a single bit of a byte buffer. The single-argument overloads
 * throw, so callers must use the overloads that take a bit address.
 */
using Cognex.Designer.Communications.Properties;
using Cognex.Designer.Core;
using System;
using System.Collections;

namespace Cognex.Designer.Communications.DataFormatProviders
{	
	public partial class BitDataFromat : SimplePlcDataFormat<bool>
	{
		// The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
		public BitDataFromat() : base("Bit", "BOOL")
		{
		}

		public override bool BitAddressEditable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// A one-byte value has no byte order, so neither swapping nor endianness is applied.
		/// </summary>
		public override bool ByteSwappingApplied
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// One byte, instead of the 4 that the base class's Marshal.SizeOf reports for bool.
		/// </summary>
		public override int DefaultByteLengthInPlc
		{
			get
			{
				return 1;
			}
		}

		public override bool EndiannessApplied
		{
			get
			{
				return false;
			}
		}

		public override string TypeEditorId
		{
			get
			{
				return "65e944cc-0db7-4d5c-9084-bbdde87f835f";
			}
		}

		public override byte[] ConvertToByteArray(object value)
		{
			throw new InvalidOperationException("Must use overloaded method to properly write bit value");
		}

		public override byte[] ConvertToByteArray(object value, int bitAddress)
		{
			if ((bool)value)
			{
				byte[] value2 = new byte[]
				{
					1
				};
				// Example: bitAddress 3 turns 0x01 into 0x08. All other bits of the returned byte
				// are zero, and false returns an all-zero byte.
				value2[0] <<= bitAddress;
				return value2;
			}
			return new byte[1];
		}

		public override object ReadFromByteArray(byte[] value, int bitAddress)
		{
			// BitArray numbers bits least-significant first within each byte, then byte by byte,
			// so address 3 reads mask 0x08 of byte 0, the same bit the writer sets.
			return new BitArray(value)[bitAddress];
		}

		public override object ReadFromByteArray(byte[] value)
		{
			throw new InvalidOperationException("Must use overloaded method to properly read bit value");
		}
	}
}
