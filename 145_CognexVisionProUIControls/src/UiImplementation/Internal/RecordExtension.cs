using MivaNix;

namespace Cognex.VisionProUI.Implementation.Internal
{
	/// <summary> Record collection helpers of the tool displays. </summary>
	public static class RecordExtension
	{
		/// <summary>
		/// Stores the record under the key: replaces the record that the key already names (keeping its place), else
		/// adds it at the end.
		/// </summary>
		public static void SetRecord(this RecordCollection records, string key, Record record)
		{
			int index = records.IndexOfKey(key);
			if (index >= 0)
				records.setItem(index, record);
			else
				records.Add(record);
		}

		/// <summary> The record that the key names; throws when the collection holds none under it. </summary>
		public static Record GetRecord(this RecordCollection records, string key)
		{
			return records.GetItemByKey(key);
		}
	}
}
