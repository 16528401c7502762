/*
 * Holds a tool, a display text and a cell range, all set once in the constructor and read-only
 * afterwards.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class FixtureItem
	{
		private readonly EasyBuilderTool mTool;
		private readonly string mText;
		private readonly SolmetorCellRange mCellRange;

		public FixtureItem(EasyBuilderTool tool, string text, SolmetorCellRange cellRange)
		{
			this.mTool = tool;
			this.mText = text;
			this.mCellRange = cellRange;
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

		public SolmetorCellRange CellRange
		{
			get
			{
				return this.mCellRange;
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
