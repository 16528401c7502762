/*
 * Selects the view to display, either the custom or the normal view of the current sheet info, and
 * caches it. The value is null while there is no sheet info. Changed is raised when the selected
 * view differs from the cached one by !=.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed view that should be displayed (active normal or custom view)
	/// </summary>
	sealed class DisplayView : DynamicValueComputed
	{
		private readonly DisplayShowCustomViewNow mShowCustomViewNow;
		private readonly DisplaySheetInfo mSheetInfo;
		private SolmetorView mValue;

		public DisplayView( DisplayShowCustomViewNow showCustomViewNow, DisplaySheetInfo sheetInfo )
			: base( showCustomViewNow, sheetInfo )
		{	
			mSheetInfo = sheetInfo;
			mShowCustomViewNow = showCustomViewNow;
		}

		public SolmetorView Value
		{
			get
			{
				Validate( );
				return mValue;
			}
		}

		protected override void Update( )
		{
			SolmetorView newView = null;

			if( null != mSheetInfo.Value )
			{
				if( mShowCustomViewNow.Value )
					newView = mSheetInfo.Value.CustomView;
				else
					newView = mSheetInfo.Value.NormalView;
			}
			
			if( mValue != newView )
			{
				mValue = newView;
				OnChanged( );
			}
		}
	}
}
