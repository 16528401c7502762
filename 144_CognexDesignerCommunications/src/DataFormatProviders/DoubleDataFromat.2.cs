using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class DoubleDataFromat : SimplePlcDataFormat<double>
	{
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
