using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class DoubleDataFromat : SimplePlcDataFormat<double>
	{
		// The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
		public DoubleDataFromat() : base("Double", "LREAL")
		{
		}

		public override byte[] ConvertToByteArray(object value)
		{
			// Uses machine byte order from BitConverter, little-endian on usual hardware;
			// invariant culture keeps string parsing independent of locale.
			return BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}

		public override object ReadFromByteArray(byte[] value)
		{
			return BitConverter.ToDouble(value, 0);
		}
	}
}
