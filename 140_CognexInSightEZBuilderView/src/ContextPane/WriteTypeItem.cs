/*
 * Fixed set of two write-type choices, Overwrite with value 0 and Append with value 1, each paired
 * with a localized display string and indexed by value in a static dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	class WriteTypeItem : Cognex.Controls.ViewModel.ValueDisplayItem<int>
	{
		WriteTypeItem(int value, string display) :
			base(value, display)
		{
		}
		static readonly Dictionary<int, WriteTypeItem> sWriteTypes;
		static WriteTypeItem()
		{
			Overwrite = new WriteTypeItem(0, Resources.EZBuilderView.WriteTypeOverwrite);
			Append = new WriteTypeItem(1, Resources.EZBuilderView.WriteTypeAppend);
			sWriteTypes = new[]{Overwrite, Append}.ToDictionary(t => t.Value);
		}
		public static WriteTypeItem Overwrite { get; }
		public static WriteTypeItem Append { get; }
		public static IEnumerable<WriteTypeItem> All
		{
			get { return sWriteTypes.Values; }
		}
		public static WriteTypeItem GetWriteType(int value)
		{
			WriteTypeItem result;
			// Unknown values fall back to Append; for example, GetWriteType(5) returns Append.
			if (!sWriteTypes.TryGetValue(value, out result))
			{
				result = Append;
			}
			return result;
		}
	}
}
