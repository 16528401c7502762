using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class IntegerDataFormat : SimplePlcDataFormat<int>
	{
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
