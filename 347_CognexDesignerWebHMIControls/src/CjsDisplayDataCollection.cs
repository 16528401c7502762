/*
 * Maps names to editable numbers. ToString renders only the values, comma-separated, in the
 * dictionary's enumeration order; the keys are left out.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
	[DataContract(Name = "CjsDisplayDataCollection")]
	[TypeName("CjsDisplayDataCollection")]
	[TypeConverter(typeof(CjsDisplayDataCollectionTypeConverter))]
	[ExcludeFromIntellisense]
	public class CjsDisplayDataCollection : Dictionary<string, CjsEditableNumber>
	{
		[ExcludeFromIntellisense]
		public CjsDisplayDataCollection()
		{
		}

		[ExcludeFromIntellisense]
		public override string ToString()
		{
			string result = "";
			foreach (string key in Keys)
			{
				// The comma is added only between items, so an empty collection yields "" and a
				// single value has no comma.
				if (result.Length > 0)
				{
					result += ",";
				}

				result += this[key].ToString();
			}

			return result;
		}
	}
}
