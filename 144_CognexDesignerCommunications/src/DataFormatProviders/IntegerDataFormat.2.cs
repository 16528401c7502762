using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class IntegerDataFormat : SimplePlcDataFormat<int>
	{
		// The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
		public IntegerDataFormat() : base("Integer", "DINT")
		{
		}

		public override byte[] ConvertToByteArray(object value)
		{
			// Strings parse with invariant culture; values outside the Int32 range throw
			// OverflowException.
			return BitConverter.GetBytes(Convert.ToInt32(value, CultureInfo.InvariantCulture));
		}

		public override object ReadFromByteArray(byte[] value)
		{
			return BitConverter.ToInt32(value, 0);
		}
	}
}
