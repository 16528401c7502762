using System;
using System.Collections.Generic;
using System.ComponentModel;

using Cognex.InSight.Controls.Internal;

using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Sorts the custom way we want the files and directories to show up
	/// </summary>
	internal class FileListViewCustomComparer : IComparer<ListViewDataItem>
	{
		/// <summary>
		/// Used to be able to derive ascending or descending.
		/// </summary>
		private readonly RadListViewElement list;

		/// <summary>
		/// Initializes a new instance of the <see cref="FileListViewCustomComparer"/> class.
		/// </summary>
		/// <param name="listViewElement">list being compared</param>
		public FileListViewCustomComparer(RadListViewElement listViewElement)
		{
			this.list = listViewElement;
		}

		/// <summary>
		/// Orders directories before files when only one of the two items is a directory.
		/// </summary>
		/// <param name="item1">Item to compare</param>
		/// <param name="item2">Item to compare against</param>
		/// <param name="comparison">Results of the comparison</param>
		/// <returns>
		/// Has the directory compare been handled
		/// </returns>
		private static bool IsDirectoryCompareHandled(FileListViewItem item1, FileListViewItem item2, out int comparison)
		{
			// Returns false with 0 when both items are folders or both are files. The caller then
			// compares the column values.
			if (item1.IsDirectory && !item2.IsDirectory)
			{
				comparison = -1;
				return true;
			}

			if (!item1.IsDirectory && item2.IsDirectory)
			{
				comparison = 1;
				return true;
			}

			comparison = 0;
			return false;
		}

		/// <summary>
		/// Compares 2 strings 
		/// </summary>
		/// <param name="a">string to compare.</param>
		/// <param name="b">strings to compare against.</param>
		/// <returns>comparison value.</returns>
		private static int StringCompare(string a, string b)
		{
			// A null value is treated as empty, so it sorts before any non-empty value. The
			// comparison is culture-sensitive and case-sensitive.
			return string.Compare(a ?? string.Empty, b ?? string.Empty);
		}

		/// <summary>
		/// To sort we need a way to compare two items
		/// </summary>
		/// <param name="x">First item to compare</param>
		/// <param name="y">Second item to compare</param>
		/// <returns>
		/// Which item should come first
		/// -1 means x should come before y
		/// 1 means y should come before x
		/// 0 means the order does not matter
		/// </returns>
		public int Compare(ListViewDataItem x, ListViewDataItem y)
		{
			// If DataBoundItem is not a FileListViewItem, these casts give null and the
			// comparisons below throw.
			FileListViewItem item1 = x.DataBoundItem as FileListViewItem;
			FileListViewItem item2 = y.DataBoundItem as FileListViewItem;
			var descriptors = this.list.SortDescriptors;
			int desc = 0;
			int comparison = 0;
			int size1 = 0;
			int size2 = 0;
			DateTime time1;
			DateTime time2;

			ListSortDirection direction;
			bool foundComparison = false;
			// Sort descriptors are applied in order, and each one only breaks ties left by the
			// ones before it. With no descriptors the result is 0.
			while (!foundComparison && desc < descriptors.Count)
			{
				SortDescriptor d = descriptors[desc++];
				// Descending order negates the whole result, including the folder-first rule.
				// Folders therefore sort last when a column is descending.
				direction = d.Direction;
				// An unknown property name leaves the comparison at 0, so that descriptor adds no
				// ordering.
				switch (d.PropertyName)
				{
					case "Name":
						// In every column, a folder sorts before a file. Column values are only
						// compared when both items are folders or both are files.
						if (IsDirectoryCompareHandled(item1, item2, out comparison))
						{
							break;
						}

						comparison = StringCompare(item1.Name, item2.Name);
						break;

					case "Type":
						if (IsDirectoryCompareHandled(item1, item2, out comparison))
						{
							break;
						}

						comparison = StringCompare(item1.Type, item2.Type);
						break;

					case "Size":
						if (IsDirectoryCompareHandled(item1, item2, out comparison))
						{
							break;
						}

						// Sizes are compared as numbers only when both parse as int. For example,
						// "9" sorts before "10". If either value is not a number, both are
						// compared as strings.
						if (int.TryParse(item1.Size, out size1) && int.TryParse(item2.Size, out size2))
						{
							comparison = size1.CompareTo(size2);
							break;
						}

						// Handle if not a number
						comparison = StringCompare(item1.Size, item2.Size);
						break;

					case "DateModified":
						if (IsDirectoryCompareHandled(item1, item2, out comparison))
						{
							break;
						}

						// Dates are compared as dates only when both parse with the current
						// culture. Otherwise the text is compared, which may not follow date
						// order.
						if (DateTime.TryParse(item1.DateModified, out time1) && DateTime.TryParse(item2.DateModified, out time2))
						{
							comparison = time1.CompareTo(time2);
							break;
						}

						// Handle if item can not be parsed to a date, do a string comparision instead.
						comparison = StringCompare(item1.DateModified, item2.DateModified);
						break;
				}

				if (direction == ListSortDirection.Descending)
				{
					comparison = -1 * comparison;
				}

				if (comparison != 0)
				{
					foundComparison = true;
				}
			}

			return comparison;
		}
	}
}
