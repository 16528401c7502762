/*
 * Holds a tool, a display text and a single cell location, all set once in the constructor and
 * read-only afterwards.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class ImageItem
	{
		private readonly EasyBuilderTool mTool;
		private readonly string mText;
		private readonly SolmetorCellLocation mCellLocation;

		public ImageItem(EasyBuilderTool tool, string text, SolmetorCellLocation cellLocation)
		{
			this.mTool = tool;
			this.mText = text;
			this.mCellLocation = cellLocation;
		}

		public EasyBuilderTool Tool
		{
			get
			{
				return this.mTool;
			}
		}

		public string Text
		{
			get
			{
				return this.mText;
			}
		}

		public SolmetorCellLocation CellLocation
		{
			get
			{
				return this.mCellLocation;
			}
		}

		/// <summary>
		/// Returning Text means anything that formats the item with ToString shows its label.
		/// </summary>
		public override string ToString()
		{
			return this.Text;
		}
	}
}
