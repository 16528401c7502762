using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class SingleDataFromat : PlcDataFormat<double, float>
	{
		// The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
		public SingleDataFromat() : base("Single", "REAL")
		{
		}

		public override byte[] ConvertToByteArray(object value)
		{
			// Doubles outside float range become infinity, and extra precision is rounded away.
			return BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture));
		}

		public override object ReadFromByteArray(byte[] value)
		{
			// The four bytes are read as float and widened to double to match the double pin type;
			// widening loses nothing.
			return (double)BitConverter.ToSingle(value, 0);
		}

		public override string TypeEditorId
		{
			get
			{
				return "d505695b-c040-4083-8ba6-a8b4fb37a9bc";
			}
		}
	}
}
