using System;
using System.Globalization;
using Cognex.InSight.Controls.Display.Resources ;
using Cognex.InSight.Internal ;
using Cognex.InSight.Controls.Internal ;


namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Used to take InSight Profiler parameters and translate them into things that the UI
	/// can take and display.
	/// </summary>
	public class ProfilerController
	{		
		#region private members

		private SolmetorProfile mProfile = null ;
		private SolmetorJobAvailableCellsInfo mJobAvailableCells = null;
		private SolmetorCellLocation mCurrentCell = SolmetorCellLocation.Invalid ;
		private SolmetorInSight mInSight = null ;
		private readonly IProfilerView mView = null ;

		#endregion
		
		#region constructors

		public ProfilerController(IProfilerView iControl)
		{
			mView = iControl;
		}

		#endregion
		#region properties
		/// <summary>
		/// SolmetorInSight object to get the profiler data out of.
		/// </summary>
		public SolmetorInSight InSight
		{
			get {return mInSight ;}
			set 
			{ 
				mInSight = value ;

				if (null != mInSight)
				{
					// The first cell is chosen only when none was set, so a cell picked before
					// connecting survives reconnection.
					if (CurrentCell == SolmetorCellLocation.Invalid)
					{
						CurrentCell = new SolmetorCellLocation(0, 0);
					}

					// A new sensor loads only the structure; timings are fetched later by the
					// acquire and execute buttons.
					GetNewProfileData(SolmetorProfile.ProfileFlags.REQINIT);
				}
			}
		}

		public SolmetorCellLocation CurrentCell
		{
			get { return mCurrentCell; }
			set 
			{
                if (mCurrentCell != value)
                {
                    mCurrentCell = value;
                    mView.CurrentCell = value;

                    // Recomputed here because switching cells can move to a cell the loaded
                    // profile has no entry for.
                    mView.EnableControls = ((null != mProfile) && (null != mProfile[mCurrentCell]));					
				}                
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Gets data and present it.
		/// </summary>
		/// <param name="profileFlags"></param>
		private void GetNewProfileData(SolmetorProfile.ProfileFlags profileFlags)
		{
			mView.CurrentCursor = System.Windows.Forms.Cursors.WaitCursor ;
			// Exceptions propagate past the view updates below, so the finally block still
			// restores the default cursor on network or not-connected failures.
			try
			{
				mInSight.GetInternalIsp().SendGetProfile(profileFlags, mCurrentCell);
				// The freshly constructed profile is replaced by the Isp's Profile on the next
				// line, so mProfile can still end up null.
				mProfile = new SolmetorProfile();
				mProfile = mInSight.GetInternalIsp().Profile ;
				mJobAvailableCells = mInSight.GetInternalIsp().JobAvailableCells;
				// ProfileData must be set before EnableControls, since the view's setter for the
				// data may reset control state.
				mView.ProfileData = mProfile ;  // has to come before the disable mods because they're in a setter...
				mView.RefreshListBox();
   
				// Controls are enabled only when a profile exists and holds an entry for the
				// current cell.
				mView.EnableControls = ((null != mProfile) && (null != mProfile[mCurrentCell]));

                // set the available cells
                if (mJobAvailableCells != null)
                {
                    mView.AvailableCells = mJobAvailableCells.AvailableCells.ToString( System.Globalization.CultureInfo.CurrentCulture);
                }
			}
			catch (SolmetorNetworkException ex)
			{
				mView.EnableControls = false;
				SolmetorMessageBox.Show(ex.Message, InSightDisplay.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
			}
            catch (SolmetorNotConnectedException )
            {
                // this really isn't a problem, we can just ignore it.
                // The display is pinging off of the profiler, and since we are clearly not connected in this state we
                // we really don't need to bother with this message box
            }
            finally
			{
				mView.CurrentCursor = System.Windows.Forms.Cursors.Default ;
			}
		}

		private void UpdateTotalTime()
		{
			// Nothing to show when GetNewProfileData did not store a profile.
			if (null == mProfile)
			{
				return;
			}
			mView.TotalTime = mProfile.Time.ToString("N2",System.Globalization.CultureInfo.CurrentCulture)
                + InSightDisplay.ProfilerMilliseconds;
		}

		#endregion

		#region UI delegates
		public void OnAcquireButtonClick()
		{
			GetNewProfileData(SolmetorProfile.ProfileFlags.REFRESH | SolmetorProfile.ProfileFlags.INCLUDE_ACQ);
			UpdateTotalTime();
		}

		public void OnExecuteFromClick()
		{
			GetNewProfileData(SolmetorProfile.ProfileFlags.REFRESH | SolmetorProfile.ProfileFlags.EXECFROM);
			UpdateTotalTime();
		}

		public void OnStructureOnlyChanged()
		{
			mView.RefreshListBox();
		}

		public void OnDependenciesChanged(bool useDependencies)
		{
			//If the user has clicked Use Dependencies, we are going to re-get the timing info
			//from the IN-Sight. If they have selected to stop using it, all we have to do
			//is retreive the existing timing info and re-display it.
			if (useDependencies)
			{
				GetNewProfileData(SolmetorProfile.ProfileFlags.DEPENDENCY);
			}
			else
			{
				mView.RefreshListBox();
			}			
		}

		public void OnSelectedIndexChanged(int selectedItemsCount, string cellName, SolmetorSheetContext sheetContext)
		{
			// A count of zero means the selection was cleared, and the current cell is then kept.
			if (selectedItemsCount > 0)
			{
				CurrentCell = new SolmetorCellLocation(cellName, sheetContext);
			}
		}

		public void OnColumnClick( int column )
		{
			mView.Sort();
			mView.EnsureSelectedItemVisible();
		}
		#endregion
	}
}
