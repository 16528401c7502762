namespace Cognex.InSight.Controls.UI.Internal
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;

	using Telerik.WinControls.UI;

	/// <summary>
	/// Manages the history of "stripping" and "inserting" discrete buttons within a command bar.
	/// This is a "helper" context used exclusively by the CommandBarHelper context helper.
	/// </summary>
	internal class CommandBarMergeHistory
	{
		/// <summary>
		/// One record per tracked action on a button, with the index it went to and the index it
		/// came from.
		/// </summary>
		private class HistoryItem
		{
			public RadCommandBarBaseItem Item     { get; set; }
			public int                   Index    { get; set; }
			public int                   OldIndex { get; set; }
			public ActionType            Type     { get; set; }
		}

		/// <summary>
		/// Entries are only appended, so tracking one button twice makes Fetch throw.
		/// </summary>
		private readonly List<HistoryItem> history = new List<HistoryItem>();

		/// <summary>
		/// Returns the number of actions in the history.
		/// </summary>
		public int Count => history.Count;

		/// <summary>
		/// Tracks an item has having been added from the command bar context.
		/// </summary>
		/// <param name="item">The item being tracked.</param>
		/// <param name="addIndex">The index in the addition collection.</param>
		/// <param name="oldIndex">The original index in the target collection.</param>
		public void Added(RadCommandBarBaseItem item, int addIndex, int oldIndex) { Push(item, addIndex, oldIndex, ActionType.Added); }

		/// <summary>
		/// Tracks an item has having been removed from the command bar context
		/// </summary>
		/// <param name="item">The item being tracked.</param>
		/// <param name="addIndex">The index in the addition collection.</param>
		/// <param name="oldIndex">The original index in the target collection.</param>
		public void Temporary(RadCommandBarBaseItem item, int addIndex, int oldIndex) { Push(item, addIndex, oldIndex, ActionType.Temporary); }

		/// <summary>
		/// Tracks an item has having been inserted from the command bar context.
		/// </summary>
		/// <param name="item">The item being tracked.</param>
		/// <param name="insertIndex">The proper index into the collection.</param>
		/// <param name="oldIndex">The proper index where the collection is being inserted into.</param>
		public void Inserted(RadCommandBarBaseItem item, int insertIndex, int oldIndex) { Push(item, insertIndex, oldIndex, ActionType.Inserted); }

		/// <summary>
		/// Fetches changes that occured to the specified item.
		/// </summary>
		/// <param name="item">The item being queried.</param>
		/// <param name="type">The type of change that occurred (see ActionType).</param>
		/// <param name="index">The index into the collection where the change happened.</param>
		/// <param name="oldIndex">The original index whre the command bar had.</param>
		/// <returns>True if the item was previously tracked in some way.  False if not.</returns>
		public bool Fetch(RadCommandBarBaseItem item, out ActionType type, out int index, out int oldIndex)
		{
			// Precondition
			type = ActionType.None;
			index = -1;
			oldIndex = -1;

			// Evaluate
			HistoryItem info = history.SingleOrDefault(h => h.Item == item);
			// Untracked items report None and -1 for both indexes.
			if (info == null) { return false; }

			type  = info.Type;
			index = info.Index;
			oldIndex= info.OldIndex;
			return true;
		}

		/// <summary>
		/// Clears any history records.
		/// </summary>
		public void Clear() { history.Clear(); }

		/// <summary>
		/// Helper to manage the details of pushing a history item.
		/// </summary>
		/// <param name="item">The item being tracked.</param>
		/// <param name="type">The type of tracking occurring.</param>
		private void Push(RadCommandBarBaseItem item, int index, int oldIndex, ActionType type)
		{
			// No check for duplicates is made here; callers must avoid pushing the same item
			// twice.
			history.Add
			(new HistoryItem
				{
					Index       = index,
					Item        = item,
					OldIndex    = oldIndex,
					Type        = type
				}
			);
		}
	}
}
