/*
 * Event data carrying a snippet; Contains checks a location against the snippet's whole cell
 * range, so every cell of the snippet matches.
 */
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class PreSnippetDeleteEventArgs : EventArgs, IEasyBuilderDeleteArgs
	{
		private readonly EasyBuilderSnippet mSnippet;

		internal PreSnippetDeleteEventArgs(EasyBuilderSnippet snippet)
		{
			this.mSnippet = snippet;
		}

		public EasyBuilderSnippet Snippet
		{
			get
			{
				return this.mSnippet;
			}
		}

		public bool Contains(Cognex.InSight.SolmetorCellLocation loc)
		{
			return this.Snippet.CellRange.Contains(loc);
		}
	}
}
