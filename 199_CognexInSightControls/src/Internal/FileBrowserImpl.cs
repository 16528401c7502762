/*
 * Support types for file browsing: FileFilter turns a semicolon-separated wildcard list into one
 * regular expression when it is built and keeps its name and raw pattern beside it, FileNodeSorter
 * puts directories ahead of files, and ThreadCompleteArgs carries an exception to event handlers.
 */
namespace Cognex.InSight.Controls.Internal
{
	using System;
	using System.Collections.Generic;
	using Cognex.InSight.Controls.Resources;
	using System.Globalization;
	using System.Windows.Forms;
	using Cognex.Explorer;
	using System.Text.RegularExpressions;
	using Cognex.InSight.Controls.FileBrowsing;
	using TreeNode = Telerik.WinControls.UI.RadTreeNode;
	using RadMenu = Telerik.WinControls.UI.RadMenu;
	using RadMenuItem = Cognex.InSight.Controls.FileBrowsing.FileViewRightClickMenuItem;
	using Cognex.Controls;
	using Telerik.WinControls.UI;

	/// <summary>
	/// Stores a named file filter together with the regular expression
	/// built from its file patterns.
	/// </summary>
	public class FileFilter
	{
		internal FileFilter(string name, string filter)
		{
			m_Name = name;
			m_Filter = filter;

			// The pattern is lowercased here and the Regex is built without IgnoreCase, so it
			// matches only lowercase text.
			string regex = filter.ToLower(CultureInfo.CurrentCulture);

			// Dots are escaped before '*' becomes '.*', or the new dot would be bracketed too; for
			// example '*.TXT;*.bmp' becomes '.*[.]txt$|.*[.]bmp$', anchored at the end of each
			// alternative but not at the start.
			regex = regex.Replace(".", "[.]");
			regex = regex.Replace("*", ".*");
			regex = regex.Replace(";", "$|");
			regex += "$";
			m_RegExp = new Regex(regex);
		}

		public override string ToString()
		{
			return m_Name;
		}

		public string FilterString
		{
			get { return m_Filter; }
		}
		public Regex RegularExpression
		{
			get { return m_RegExp; }
		}

		#region Members

		private readonly string m_Name;
		private readonly string m_Filter;
		private readonly Regex m_RegExp;

		#endregion


	}

	// used to place directories first, then sorts by text ignoring case.
	internal class FileNodeSorter : IComparer<IFileNode>
	{
		int IComparer<IFileNode>.Compare(IFileNode x, IFileNode y)
		{
			int ret = 0;

			// Any directory sorts before any file; two nodes of the same kind compare their Text
			// case-insensitively under the current culture.
			if (x.IsDirectory)
			{
				if (y.IsDirectory)
				{
					ret = m_ObjectCompare.Compare(x.Text, y.Text);
				}
				else
				{
					ret = -1;
				}
			}
			else
			{
				if (y.IsDirectory)
				{
					ret = 1;
				}
				else
				{
					ret = m_ObjectCompare.Compare(x.Text, y.Text);
				}
			}
			
			return ret;
		}
		private readonly System.Collections.CaseInsensitiveComparer
			m_ObjectCompare = new System.Collections.CaseInsensitiveComparer(CultureInfo.CurrentCulture);
	}
	public class ThreadCompleteArgs : EventArgs
	{
		internal ThreadCompleteArgs(Exception ex)
		{
			this.ThreadCompleteException = ex;
		}

		public Exception ThreadCompleteException { get; }
	}
}
