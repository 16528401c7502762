/*
 * Splits a byte array into named, typed output values, following an editable list of format
 * descriptions. Assigning DataFormat rebuilds the block's outputs from the descriptions without
 * generating inputs, so each description has an output under its name. On execution, every
 * description's range is checked against Data before any output is written. Each slice is then
 * copied, adjusted by the PLC format settings, and decoded according to its data type.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using System;
using System.Collections;
using Cognex.Designer.Core;
using System.Linq;
using System.Text;

namespace Cognex.Designer.Sequences.Internal.Blocks.Data
{
	[FixedPinConfiguration]
	[TypeName("FormatInputBufferBlock")]
	[Category("Communication.Factory Protocol")]
	[DisplayName("Format PLC Input Data")]
	[Description("Extracting values from a byte array.")]

	public class FormatInputBufferBlock : ConfigurableBlock
	{
		byte[] _data;

		[DisplayName("Data")]
		[BlockProperty(ConfigurationOption.Input, ConfigurationOption.Input)]
		[Category("Common")]
		public byte[] Data
		{
			get { return _data; }
			set
			{
				if (_data != value)
				{					
					_data = value;
					OnPropertyChanged(() => Data);
				}
			}
		}

		FormatBufferDataDescriptionCollection _dataFormat;

		[Saved]
		[Category("Common")]
		[TypeEditor("dataDescriptionCollection", FormatBufferDataDescriptionCollectionEditMode.InputBuffer)]
		[DisplayName("Data Format")]
		[BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
		public FormatBufferDataDescriptionCollection DataFormat
		{
			get { return _dataFormat; }
			set
			{
				if (_dataFormat != value)
				{
					// A null assignment becomes an empty collection, so the outputs are rebuilt
					// from an empty list rather than from null.
					_dataFormat = value ?? new FormatBufferDataDescriptionCollection();
					Outputs.SetFromDataFormat(DataFormat, this, generateInputs: false);
					OnPropertyChanged(() => DataFormat);
				}
			}
		}

		protected override void ExecuteSequence()
		{
			if (Data == null)
			{
				throw new InvalidOperationException("Data is null.");
			}

			// This pass is separate so that one out-of-range description fails the run before any
			// output changes; for example, Offset 6 with Length 4 on 8-byte Data gives 10 > 8 and
			// throws.
			foreach (var formatDescription in DataFormat.InnerList)
			{
				if (formatDescription.Offset + formatDescription.Length > Data.Length)
				{
					throw new InvalidOperationException(string.Format("Data out of range for format '{0}' - check format length", formatDescription.Name));
				}
			}

			foreach (var formatDescription in DataFormat.InnerList)
			{
				var byteArray = GetBytes(Data, formatDescription.Offset, formatDescription.Length);
				Outputs[formatDescription.Name].Value = Decode(byteArray, formatDescription);
			}
		}
		private static byte[] GetBytes(byte[] source, int start, int count)
		{
			var result = new byte[count];
			Buffer.BlockCopy(source, start, result, 0, count);
			return result;
		}

		private object Decode(byte[] byteArray, FormatBufferDataDescription dataDescription)
		{
			// The slice is passed by ref, so the settings may adjust or replace it, and every case
			// below decodes the adjusted array.
			DataFormat.PlcFormatSettings.ApplyDataFormat(ref byteArray, dataDescription.Type);

			//Decode byte array into objects

			switch (dataDescription.Type)
			{
				case DataType.ByteArray:
					{
						return GetBytes(byteArray, 0, byteArray.Length);
					}

				case DataType.Byte:
					{
						// Single throws unless the slice holds exactly one byte.
						return byteArray.Single();
					}

				case DataType.Bit:
					{
						//if Bit, read the addressed bit.
						var bitArray = new BitArray(byteArray);
						// BitArray numbers bits from the least significant bit of the first byte,
						// so BitAddress 9 reads bit 1 of the second byte.
						return bitArray[dataDescription.BitAddress];
					}

				case DataType.Int16:
					return BitConverter.ToInt16(byteArray, 0);

				case DataType.UInt16:
					// Unsigned results widen to a larger type (UInt64 to decimal) so large values
					// keep their sign and magnitude.
					return (int)BitConverter.ToUInt16(byteArray, 0);

				case DataType.Int32:
					return BitConverter.ToInt32(byteArray, 0);

				case DataType.UInt32:
					return (long)BitConverter.ToUInt32(byteArray, 0);

				case DataType.Int64:
					return BitConverter.ToInt64(byteArray, 0);

				case DataType.UInt64:
					return (decimal)BitConverter.ToUInt64(byteArray, 0);

				case DataType.Single:
					// The float is widened to double for the output value.
					return (double)BitConverter.ToSingle(byteArray, 0);

				case DataType.Double:
					return BitConverter.ToDouble(byteArray, 0);

				case DataType.ASCIIText:
					return Encoding.ASCII.GetString(byteArray);

				default:
					throw new NotSupportedException();
			}

		}
	}
}

#pragma warning restore 1591
