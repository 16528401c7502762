/*
 * Keeps an editable copy of the sensor's symbolic tag collection and shows it as list view rows
 * through IEditSymbolsView. BeginEdit must run first, after InSight is set: it snapshots the tags
 * into mOriginalTags and a working copy mNewTags. Each rename, add, auto-tag or delete changes
 * mNewTags and mItems together, then SendUpdatedTags sends old and new collections as one undo
 * action and rebases the copy. Rows find their tag by name (row text), so names must stay unique.
 * The SelectedIndex setter keeps the view's cell display and Rename/Delete buttons in step with
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation.Resources;

namespace Cognex.InSight.Validation.Wizard
{
	public class EditSymbolsController
	{
		private readonly IEditSymbolsView mView;
		private SolmetorInSight mInSight;
		/// <summary>
		/// Collection last sent to the sensor; it is the "before" side of the next undo action.
		/// </summary>
		private SolmetorSymbolicTagCollection mOriginalTags;
		private SolmetorSymbolicTagCollection mNewTags;
		private int mSelectedIndex;
		/// <summary>
		/// One row per tag in mNewTags, with the name as text and the location string as the second
		/// subitem.
		/// </summary>
		private readonly List<ListViewItem> mItems = new List<ListViewItem>();
		private readonly ListViewItemCellSorter mCellSorter = new ListViewItemCellSorter();

		#region ListViewItemSorter

		/// <summary>
		/// Orders rows by the cell location parsed from their second column, comparing column first
		/// and then row.
		/// </summary>
		private class ListViewItemCellSorter : IComparer<ListViewItem>
		{
			public SortOrder Sorting;

			public int Compare(ListViewItem xitem, ListViewItem yitem)
			{
				var locationX = SolmetorCellLocation.TryParse(xitem.SubItems[1].Text);
				var locationY = SolmetorCellLocation.TryParse(yitem.SubItems[1].Text);
				var cmp = 0;

				// Column decides first, so column 0 row 5 sorts before column 1 row 0; equal
				// locations compare as 0.
				if(locationX.Column < locationY.Column)
					cmp = -1;
				else if(locationX.Column > locationY.Column)
					cmp = 1;
				else if(locationX.Row < locationY.Row)
					cmp = -1;
				else if(locationX.Row > locationY.Row)
					cmp = 1;

				// None is not negated, so it sorts the same as Ascending.
				if(Sorting == SortOrder.Descending)
					cmp = -cmp;
				return cmp;
			}
		}

		private class ListItemSorter : IComparer<ListViewItem>
		{
			public SortOrder Sorting;

			public int Compare(ListViewItem xitem, ListViewItem yitem)
			{
				// Culture-sensitive name comparison, matching the culture comparison OnLabelEdit
				// uses for unchanged text.
				var cmp = String.Compare(xitem.Text, yitem.Text);
				if(Sorting == SortOrder.Descending)
					cmp = -cmp;
				return cmp;
			}
		}

		#endregion

		private readonly ListItemSorter mSorter = new ListItemSorter();

		public EditSymbolsController(IEditSymbolsView view)
		{
			mView = view;
		}

		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set { mInSight = value; }
		}

		public void BeginEdit()
		{
			mView.ShowEntireSheet = true;
			mOriginalTags = InSight.GetSymbolicTagCollection();
			// Edits go to this copy so mOriginalTags still holds the sent state for the undo
			// action.
			mNewTags = new SolmetorSymbolicTagCollection(mOriginalTags);
			UpdateItems();
		}

		public void EndEdit()
		{
			mView.SetItems(null, -1);
			mView.ShowEntireSheet = false;
		}

		private void SendUpdatedTags()
		{
			// After sending, the new set becomes the original and a fresh copy becomes the working
			// set, so later edits go to a separate collection object.
			new UndoOpcTagEditorAction(InSight.GetInternalIsp(), mOriginalTags, mNewTags).Do();
			mOriginalTags = mNewTags;
			mNewTags = new SolmetorSymbolicTagCollection(mOriginalTags);
		}

		private void UpdateItems()
		{
			mItems.Clear();
			foreach(SolmetorSymbolicTag tag in mNewTags)
				mItems.Add(CreateItem(tag));
			// mSorter starts at SortOrder.None, which sorts ascending by name.
			mItems.Sort(mSorter);
			mView.SetItems(mItems, -1);
			// -1 clears the selection, which disables Rename and Delete.
			SelectedIndex = -1;
		}

		private ListViewItem CreateItem(SolmetorSymbolicTag tag)
		{
			var item = new ListViewItem(tag.Name);
			item.SubItems.Add(new ListViewItem.ListViewSubItem(item, tag.Location.ToString()));
			return item;
		}

		/// <summary>
		/// Perform actual item editing here.
		/// </summary>
		/// <returns>Return true to cancel edit.</returns>
		public bool OnLabelEdit(int itemIndex, string newText)
		{
			if(itemIndex < 0 || itemIndex >= mItems.Count)
				return false;

			var item = mItems[itemIndex];
			var tag = mNewTags[item.Text];
			if(tag == null)
				return false;

			// no change is not an error
			if(String.Equals(item.Text, newText, StringComparison.CurrentCulture))
				return false;

			// duplicate (set)
			if(mNewTags[newText] != null)
				return true;

			// invalid
			try
			{
				// Invalid names are reported as ArgumentException; returning true cancels the
				// edit.
				EvMessageHandler.ValidateCellName(tag.Location, newText, mNewTags, InSight.Sensor);
			}
			catch(ArgumentException)
			{
				return true;
			}

			try
			{
				var loc = tag.Location;
				// The tag is replaced at the same location, so only its name changes.
				mNewTags.Remove(loc);
				mNewTags.Add(new SolmetorSymbolicTag(loc, newText));
				SendUpdatedTags();
				// The item text changes only after the send succeeds; if it throws, the exception
				// is logged, the tags are restored and the label edit is cancelled.
				item.Text = newText;
			}
			catch(Exception ex)
			{
				Common.ExceptionHelper.Log(ex);
				mNewTags = new SolmetorSymbolicTagCollection(mOriginalTags);
				return true;
			}
			return false;
		}

		public void OnSelectedIndexChanged(int index)
		{
			SelectedIndex = index;
		}

		private int SelectedIndex
		{
			get { return mSelectedIndex; }
			set
			{
				mSelectedIndex = value;
				// Any index outside 0..Count-1, such as -1, counts as no selection; Rename also
				// needs exactly one row selected in the view, while Delete does not.
				var oneSelected = (mSelectedIndex >= 0 && mSelectedIndex < mItems.Count);
				if(oneSelected)
				{
					var tag = mNewTags[mItems[mSelectedIndex].Text];
					if(tag != null)
						mView.ShowCell(tag.Location);
				}
				mView.RenameEnabled = oneSelected && (mView.GetSelectedIndices().Length == 1);
				mView.DeleteEnabled = oneSelected;
			}
		}

		public void OnAdd()
		{
			// Asks the view to pick cell references, starting from a fixed range.
			var refRange = new SolmetorReferenceRange(new SolmetorCellRange(0, 0, 1, 1), System.Drawing.Color.Red, false, false, false, false, false);
			mView.EditCellReferences(refRange);
		}

		public void OnEditCellReferencesCompleted(SolmetorReferenceRange refRange)
		{
			// An already tagged location just selects its row (i stays -1 if no row matches). An
			// untagged location with a cell gets the resource name plus a suffix if taken: base
			// taken, base_01 free, gives base_01. After 100 taken names, or for an empty cell,
			// nothing is added.
			var location = refRange.Range.Location;
			var tag = mNewTags[location];
			if(tag != null)
			{
				// duplicate - select it
				var i = -1;
				foreach(var item in mItems)
				{
					if(item.Text.Equals(tag.Name))
					{
						i = mItems.IndexOf(item);
						break;
					}
				}
				mView.SetItems(mItems, i);
				SelectedIndex = i;
			}
			else if(InSight.Results.Cells[location] != null)
			{
				var baseName = String.Format(Resources.Validation.Cell, location);
				for(var i = 0; i < 100; i++)
				{
					var name = baseName;
					if(i > 0)
						name = String.Format("{0}_{1:00}", name, i);
					if(mNewTags[name] == null)
					{
						var newTag = new SolmetorSymbolicTag(location, name);
						var item = CreateItem(newTag);
						mItems.Add(item);
						mNewTags.Add(newTag);
						SendUpdatedTags();
						mItems.Sort(mSorter);
						var selectedIndex = mItems.IndexOf(item);
						mView.SetItems(mItems, selectedIndex);
						SelectedIndex = selectedIndex;
						mView.PrepareForShowingDialogAgain();
						break;
					}
				}
			}
		}

		public void OnAutoTag()
		{
			var ranges = new List<SolmetorCellRange>();
			var textOfRange = new List<String>();
			ListViewItem selectedItem = null;
			if(SelectedIndex >= 0 && SelectedIndex < mItems.Count)
				selectedItem = mItems[SelectedIndex];
			// Dialog cells with a non-empty range and the sheet's custom view supply name prefixes
			// for the cells inside them.
			foreach(SolmetorCell cell in InSight.Results.Cells)
			{
				if(cell is SolmetorCellDialog)
				{
					if(!(cell as SolmetorCellDialog).DialogRange.IsEmpty)
					{
						ranges.Add((cell as SolmetorCellDialog).DialogRange);
						textOfRange.Add(cell.Text);
					}
				}
			}
			try
			{
				var sheet = InSight.JobInfo.GetSheet(0);
				if(sheet != null && sheet.CustomView.IsDefined)
				{
					ranges.Add(sheet.CustomView.ActiveRange);
					textOfRange.Add(Resources.Validation.CustomView);
				}
			}
			catch(Exception exception)
			{
				// A failure here is only logged; auto-tagging goes on without the custom-view
				// prefix.
				Common.ExceptionHelper.LogAndDebug(exception, null);
			}

			var loc = new SolmetorCellLocation(0, 0);
			// Scans every row and column; only untagged cells of the listed control types get a
			// name.
			for(var row = 0; row < InSight.Sensor.ProcessorConstants.SpreadsheetTotalRows; row++)
			{
				loc.Row = row;
				for(var col = 0; col < InSight.Sensor.ProcessorConstants.SpreadsheetColumns; col++)
				{
					loc.Column = col;
					var cell = InSight.Results.Cells[loc];
					if(cell != null && String.IsNullOrEmpty(cell.SymbolicTag))
					{
						string name = null;
						if(cell is SolmetorCellButton)
						{
							name = cell.Text;
							if(String.IsNullOrEmpty(name))
								name = Resources.Validation.Button;
						}
						else if(cell is SolmetorCellCheckBox)
						{
							name = cell.Text;
							if(String.IsNullOrEmpty(name))
								name = Resources.Validation.Checkbox;
						}
						else if(cell is SolmetorCellListBox)
						{
							name = Resources.Validation.Listbox;
						}
						else if(cell is SolmetorCellEditInt)
						{
							name = Resources.Validation.Editint;
						}
						else if(cell is SolmetorCellEditFloat)
						{
							name = Resources.Validation.Editfloat;
						}
						else if(cell is SolmetorCellEditString)
						{
							name = Resources.Validation.Editstring;
						}
						
						if(name != null)
						{
							// The first range containing the cell wins, giving a name such as
							// DialogText.Button.
							for(var i = 0; i < ranges.Count; i++)
							{
								if(ranges[i].Contains(cell.Location))
								{
									name = String.Format("{0}.{1}", textOfRange[i], name);
									break;
								}
							}
							name = name.Replace('(', '_');
							name = name.Replace(')', '_');
							name = name.Replace('-', '_');
							name = name.Replace(':', '_');
							name = name.Replace(' ', '_');
							name = name.Replace('/', '_');
							// Suffixes here have no underscore: if Button is taken and Button01 is
							// free, Button01 is used; after 100 tries the cell stays untagged.
							for(var i = 0; i < 100; i++)
							{
								var name2 = name;
								if(i > 0)
									name2 = String.Format("{0}{1:00}", name2, i);
								if(mNewTags[name2] == null)
								{
									var newTag = new SolmetorSymbolicTag(cell.Location, name2);
									mNewTags.Add(newTag);
									mItems.Add(CreateItem(newTag));
									break;
								}
							}
						}
					}
				}
			}
			// All new tags go out in one send, and the previously selected row is found again by
			// reference after sorting.
			SendUpdatedTags();
			mItems.Sort(mSorter);
			var selectedIndex = -1;
			if(selectedItem != null)
				selectedIndex = mItems.IndexOf(selectedItem);
			mView.SetItems(mItems, selectedIndex);
			SelectedIndex = selectedIndex;
		}

		public List<ListViewItem> Items
		{
			get { return mItems; }
		}

		public void OnDelete()
		{
			var indices = mView.GetSelectedIndices();
			var items = new List<ListViewItem>();
			// Rows are collected by reference first, because removing by index would shift the
			// later indices.
			foreach(var index in indices)
			{
				if(index >= 0 && index < mItems.Count)
					items.Add(mItems[index]);
			}

			foreach(var item in items)
			{
				if(mItems.Contains(item))
				{
					var tag = mNewTags[item.Text];
					if(tag != null)
					{
						mItems.Remove(item);
						mNewTags.Remove(tag.Location);
					}
				}
			}
			SendUpdatedTags();

			// The old index is kept if still in range, otherwise the last row is selected; an
			// emptied list gives Count-1 = -1 and clears the selection. Reassigning SelectedIndex
			// reruns the setter to refresh the view.
			if(SelectedIndex < mItems.Count)
			{
				mView.SetItems(mItems, SelectedIndex);
				SelectedIndex = SelectedIndex;
			}
			else
			{
				mView.SetItems(mItems, mItems.Count - 1);
				SelectedIndex = mItems.Count - 1;
			}
		}

		public void OnRename()
		{
			if(mView.GetSelectedIndices().Length != 1)
				return;
			var index = SelectedIndex;
			if(index < 0 || index >= mItems.Count)
				return;
			mView.BeginRenameItem(index);
		}

		public void OnShowingDialogAgain()
		{
			// Starts a rename of the current selection, such as a row just added by
			// OnEditCellReferencesCompleted.
			OnRename();
		}

		public void OnColumnClick(int column)
		{
			var selectedIndex = -1;
			ListViewItem selectedItem = null;
			if(SelectedIndex >= 0 && SelectedIndex < mItems.Count)
				selectedItem = mItems[SelectedIndex];

			// Column 0 sorts by name and column 1 by location. Clicking one resets the other
			// sorter to None. The first click sorts ascending, and later clicks toggle. Other
			// handlers sort only with mSorter.
			switch(column)
			{
				case 0:
					mCellSorter.Sorting = SortOrder.None;
					switch (mSorter.Sorting)
					{
						case SortOrder.None:
							mSorter.Sorting = SortOrder.Ascending;
							break;
						case SortOrder.Ascending:
							mSorter.Sorting = SortOrder.Descending;
							break;
						case SortOrder.Descending:
							mSorter.Sorting = SortOrder.Ascending;
							break;
					}
					mItems.Sort(mSorter);
					break;
				case 1:
					mSorter.Sorting = SortOrder.None;
					switch (mCellSorter.Sorting)
					{
						case SortOrder.None:
							mCellSorter.Sorting = SortOrder.Ascending;
							break;
						case SortOrder.Ascending:
							mCellSorter.Sorting = SortOrder.Descending;
							break;
						case SortOrder.Descending:
							mCellSorter.Sorting = SortOrder.Ascending;
							break;
					}
					mItems.Sort(mCellSorter);
					break;
			}

			if(selectedItem != null)
				selectedIndex = mItems.IndexOf(selectedItem);

			mView.SetItems(mItems, selectedIndex);
			SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Delete and F2 are consumed only while a row is selected; the result says whether the key
		/// was handled.
		/// </summary>
		public bool OnKeyDown(Keys keyCode)
		{
			var handled = false;
			switch(keyCode)
			{
				case Keys.Delete:
					if(SelectedIndex >= 0)
					{
						OnDelete();
						handled = true;
					}
					break;
				case Keys.F2:
					if(SelectedIndex >= 0)
					{
						OnRename();
						handled = true;
					}
					break;
			}
			return handled;
		}
	}
}
