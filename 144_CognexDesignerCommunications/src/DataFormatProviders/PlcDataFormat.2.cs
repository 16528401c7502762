/*
 * Base class for formats whose generated pin type differs from their UI type; for example, Single
 * shows a float but generates a double.
 */
using System;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public abstract class PlcDataFormat<TGeneratedPinType, TUiDataType> : SimplePlcDataFormat<TUiDataType>
	{
		protected PlcDataFormat(string id, string plcTypeName) : base(id, plcTypeName)
		{
		}

		public override Type GeneratedPinType
		{
			get
			{
				return typeof(TGeneratedPinType);
			}
		}
	}
}
