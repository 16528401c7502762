/*
 * Sends the display's state to the active sheet of the connected in-sight. It either switches the
 * sheet between custom and normal view, or sets the current and visible cells on the sheet's
 * current view. Unlike other computed values, it validates itself as soon as it is invalidated, so
 * changes are sent eagerly. Suspend returns a disposable that holds sending off, and disposing the
 * last outstanding one validates to send any pending change.
 */
using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed view of the active view within InSight.
	/// </summary>
	[SkipConstructorVerification]
	sealed class DisplayInSightView : DynamicValueComputed
	{
		private readonly DisplayInSight mInSight;
		private readonly DisplayDialogRange mDialogRange;
		private readonly DisplayConnected mConnected;
		private readonly DisplayCurrentCellNow mCurrentCellNow;
		private readonly DisplayVisibleRange mVisibleRange;
		private readonly DisplayShowCustomViewNow mShowCustomViewNow;
		private readonly DisplaySheetIndex mSheetIndex;
		/// <summary>
		/// Count of outstanding Suspend calls; sending happens only while it is zero, so
		/// suspensions can nest.
		/// </summary>
		private int mSuspendSendCurrentView;
		private DisplayStateStack mStateStack;

		public DisplayInSightView( DisplayInSight inSight, 
								DisplayDialogRange dialogRange, 
								DisplayConnected connected,
								DisplayCurrentCellNow currentCellNow,
								DisplayVisibleRange visibleRange,
								DisplayShowCustomViewNow showCustomViewNow, 
								DisplayStateStack stateStack, 
								DisplaySheetIndex sheetIndex )
			: base( inSight, dialogRange, connected, currentCellNow, visibleRange, showCustomViewNow, stateStack, sheetIndex )
		{
			mInSight = inSight;
			mDialogRange = dialogRange;
			mConnected = connected;
			mCurrentCellNow = currentCellNow;
			mVisibleRange = visibleRange;
			mShowCustomViewNow = showCustomViewNow;
			mStateStack = stateStack;
			mSheetIndex = sheetIndex;
		}

		/// <summary>
		/// Meant for a using block, where Dispose calls Resume.
		/// </summary>
		public IDisposable Suspend( )
		{
			mSuspendSendCurrentView++;
			return new SuspendSendCurrentView( this );
		}

		public void Resume( )
		{
			// Only the outermost resume validates, which sends whatever changed while suspended.
			mSuspendSendCurrentView--;
			if( mSuspendSendCurrentView == 0 )
				Validate( );
		}

		/// <summary>
		/// After raising Invalidated as usual, the value validates at once unless suspended, which
		/// turns each input change into an immediate send.
		/// </summary>
		internal override void OnInvalidated( )
		{
			base.OnInvalidated( );

			if( mSuspendSendCurrentView == 0 )
				Validate( );
		}

		private class SuspendSendCurrentView : IDisposable
		{
			private readonly DisplayInSightView mParent;

			public SuspendSendCurrentView( DisplayInSightView parent )
			{
				mParent = parent;
			}

			public void Dispose( )
			{
				mParent.Resume( );
			}
		}

		protected override void Update( )
		{
			try
			{

				// Nothing is sent without a connection, a job, a connected state, or while dialog
				// mode is active.
				if( mConnected != null && 
						mConnected.Value && 
						mInSight.Value != null && 
						mInSight.Value.JobInfo != null && 
						mInSight.Value.State != SolmetorInSightState.NotConnected && 
						!mDialogRange.IsDialogMode )

				{
					bool changed = false;
					ISolmetorSheet sheet = mInSight.Value.JobInfo.GetSheet( mSheetIndex.Value );

					if( null != sheet )
					{
						// A mismatched view mode is handled by switching the view only; the
						// current and visible cells are not set in the same pass.
						if( sheet.IsCustomView != mShowCustomViewNow.Value )
						{
							sheet.SwitchCurrentView( mShowCustomViewNow.Value );
							changed = true;
						}
						else
						{
							SolmetorView view = sheet.CurrentView;
							if( null != view )
							{
								// Both are set together whenever either one differs.
								if( view.CurrentLocation != mCurrentCellNow.Value || view.VisibleCells != mVisibleRange.Value )
								{
									view.SetCurrentAndVisibleCells( mCurrentCellNow.Value, mVisibleRange.Value );
									changed = true;
								}
							}
						}

						// Changed is raised only when something was actually sent.
						if( changed )
							OnChanged( );
					}
				}
			}
			catch( SolmetorCommunicationException )
			{
				// if we're not connected the call fails.
			}
		}
	}
}
