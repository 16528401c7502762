using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
	/// Holds info about the currently displayed sheet.
	/// </summary>
	internal sealed class DisplaySheetInfo : DynamicValueComputed
	{
		private readonly DisplayJobInfo mJobInfo;
		private readonly DisplaySheetIndex mSheetIndex;

		private SolmetorSheetContext mSheetContext;
		private ISolmetorSheet mSheet;

		public DisplaySheetInfo(DisplayJobInfo jobInfo, DisplaySheetIndex sheetIndex)
			: base(jobInfo, sheetIndex)
		{
			mJobInfo = jobInfo;
			mSheetIndex = sheetIndex;
		}

		/// <summary>
		/// Provides access to the current job sheet, which includes imager factors.
		/// </summary>
		public ISolmetorSheet Value
		{
			get
			{
				Validate();
				return mSheet;
			}
		}

		/// <summary>
		/// Gets the sheet context of the currently displayed sheet.
		/// </summary>
		public SolmetorSheetContext SheetContext
		{
			get
			{
				Validate();
				return mSheetContext;
			}
		}

		/// <summary>
		/// Updates the value of this variable.
		/// </summary>
		protected override void Update()
		{
			// With no job loaded, the single-sheet context stands in, so SheetContext is never
			// null.
			if (mJobInfo.Value != null)
			{
				mSheet = mJobInfo.Value.GetSheet(mSheetIndex.Value);
				mSheetContext = new SolmetorSheetContext(mJobInfo.Value.SheetContext, mSheetIndex.Value);
			}
			else
			{
				mSheet = null;
				mSheetContext = SolmetorSheetContext.SingleSheetContext;
			}
			// Changed is raised on every update, even when the sheet is the same, because a new
			// context object is always built.
			OnChanged();
		}
	}
}
