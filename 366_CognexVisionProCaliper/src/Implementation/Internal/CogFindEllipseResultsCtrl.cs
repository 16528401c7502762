using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Caliper.Implementation.Resources;

namespace Cognex.VisionPro.Caliper.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogFindEllipseResultsCtrl.
	/// </summary>
	/// 
	[ToolboxItem(false)]
	public class CogFindEllipseResultsCtrl : UserControl
	{
		#region Construction/destruction

		public CogFindEllipseResultsCtrl()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();
			// Tooltips start inactive, matching the DefaultValue of false on ShowToolTips.
			toolTip1.Active = false;
			// Both flags start false, so the first non-empty results always build their columns.
			mPreviousResultsWereSingleEdge = false;
			mPreviousResultsWereTwoEdge = false;
			mPreviousResultsScorerCount = 0;
			mSelectedIDUpdatingFlag = new CogInUseFlag();

			lblRMSError.Text = GetLocalText("RkFindLineResultsRMSError");
			this.toolTip1.SetToolTip(this.lblRMSError, GetLocalText("RkFindLineResultsTipRMSError"));
			this.toolTip1.SetToolTip(this.txtRMSError, GetLocalText("RkFindLineResultsTipRMSError"));

			mResultsSingle = GetLocalText("RkCaliperResultsSingle");
			mResultsPlural = GetLocalText("RkCaliperTabCaptionResults");
			mRMSError = GetLocalText("RkFindLineResultsRMSError");
			mColumnHeadID = GetLocalText("RkCaliperResultsColumnHeadID");
			mColumnHeadUsed = GetLocalText("RkFindLineResultsColumnHeadUsed");
			mColumnHeadDistance = GetLocalText("RkFindLineResultsColumnHeadDistance");
			mColumnHeadX = GetLocalText("RkCaliperResultsColumnHeadX");
			mColumnHeadY = GetLocalText("RkCaliperResultsColumnHeadY");
			mColumnHeadFound = GetLocalText("RkFindLineResultsColumnHeadFound");
			mColumnHeadScore = GetLocalText("RkCaliperResultsColumnHeadScore");
			mColumnHeadEdge0 = GetLocalText("RkCaliperResultsColumnHeadEdge0");
			mColumnHeadEdge1 = GetLocalText("RkCaliperResultsColumnHeadEdge1");
			mColumnHeadMeasuredWidth = GetLocalText("RkCaliperResultsColumnHeadMeasuredWidth");
			mColumnHeadPosition = GetLocalText("RkCaliperScorerNamePosition");
			mColumnHeadScoringFunction = GetLocalText("RkCaliperResultsColumnHeadScoringFunction");
			mColumnHeadContrastE0 = GetLocalText("RkCaliperResultsColumnHeadContrastE0");
			mColumnHeadContrastE1 = GetLocalText("RkCaliperResultsColumnHeadContrastE1");
			mColumnHeadDistanceE0 = GetLocalText("RkCaliperResultsColumnHeadDistanceE0");
			mColumnHeadDistanceE1 = GetLocalText("RkCaliperResultsColumnHeadDistanceE1");
			mColumnHeadXE0 = GetLocalText("RkCaliperResultsColumnHeadXE0");
			mColumnHeadXE1 = GetLocalText("RkCaliperResultsColumnHeadXE1");
			mColumnHeadYE0 = GetLocalText("RkCaliperResultsColumnHeadYE0");
			mColumnHeadYE1 = GetLocalText("RkCaliperResultsColumnHeadYE1");

			mDgvResultsFacade = new CogResultsGridFacade(this.dgvResults, false);
			mIDCol = mDgvResultsFacade.CreateIDColumn(mColumnHeadID);
			mUsedCol = mDgvResultsFacade.CreateColumn(mColumnHeadUsed, typeof(Boolean));
			mDistanceCol = mDgvResultsFacade.CreateColumn(mColumnHeadDistance);
			mXCol = mDgvResultsFacade.CreateColumn(mColumnHeadX, 75);
			mYCol = mDgvResultsFacade.CreateColumn(mColumnHeadY, 75);
			mFoundCol = mDgvResultsFacade.CreateColumn(mColumnHeadFound);
			mScoreCol = mDgvResultsFacade.CreateColumn(mColumnHeadScore);
			mEdge0Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge0, typeof(Int32));
			mEdge1Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge1, typeof(Int32));
			mMeasuredWidthCol = mDgvResultsFacade.CreateColumn(mColumnHeadMeasuredWidth);
			mPositionCol = mDgvResultsFacade.CreateColumn(mColumnHeadPosition);
			mContrastE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadContrastE0);
			mDistanceE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadDistanceE0);
			mXE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadXE0);
			mYE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadYE0);
			mContrastE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadContrastE1);
			mDistanceE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadDistanceE1);
			mXE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadXE1);
			mYE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadYE1);
		}
		#endregion


		#region Public definitions

		public delegate void SelectedIDChangedDelegate(object sender, int newSelectedID);
		public event SelectedIDChangedDelegate SelectedIDChanged;

		#endregion


		#region Private definitions

		private readonly CogResultsGridFacade mDgvResultsFacade;
		private readonly DataGridViewColumn mIDCol;
		private readonly DataGridViewColumn mUsedCol;
		private readonly DataGridViewColumn mDistanceCol;
		private readonly DataGridViewColumn mXCol;
		private readonly DataGridViewColumn mYCol;
		private readonly DataGridViewColumn mFoundCol;
		private readonly DataGridViewColumn mScoreCol;
		private readonly DataGridViewColumn mEdge0Col;
		private readonly DataGridViewColumn mEdge1Col;
		private readonly DataGridViewColumn mMeasuredWidthCol;
		private readonly DataGridViewColumn mPositionCol;
		private readonly DataGridViewColumn mContrastE0Col;
		private readonly DataGridViewColumn mDistanceE0Col;
		private readonly DataGridViewColumn mXE0Col;
		private readonly DataGridViewColumn mYE0Col;
		private readonly DataGridViewColumn mContrastE1Col;
		private readonly DataGridViewColumn mDistanceE1Col;
		private readonly DataGridViewColumn mXE1Col;
		private readonly DataGridViewColumn mYE1Col;

		private CogFindEllipseResults mResults;
		private CogInUseFlag mSelectedIDUpdatingFlag;

		private bool mPreviousResultsWereSingleEdge;
		private bool mPreviousResultsWereTwoEdge;
		private int mPreviousResultsScorerCount;

		private readonly List<DataGridViewColumn> mScorerColumns = new List<DataGridViewColumn>();

		private readonly string mResultsSingle;
		private readonly string mResultsPlural;
		private readonly string mRMSError;

		private readonly string mColumnHeadID; 
		private readonly string mColumnHeadUsed;
		private readonly string mColumnHeadDistance;
		private readonly string mColumnHeadX;
		private readonly string mColumnHeadY;
		private readonly string mColumnHeadFound;
		private readonly string mColumnHeadScore;
		private readonly string mColumnHeadEdge0;
		private readonly string mColumnHeadEdge1;
		private readonly string mColumnHeadMeasuredWidth;
		private readonly string mColumnHeadPosition;
		private readonly string mColumnHeadScoringFunction;
		private readonly string mColumnHeadContrastE0;
		private readonly string mColumnHeadContrastE1;
		private readonly string mColumnHeadDistanceE0;
		private readonly string mColumnHeadDistanceE1;
		private readonly string mColumnHeadXE0;
		private readonly string mColumnHeadXE1;
		private readonly string mColumnHeadYE0;
		private readonly string mColumnHeadYE1;

		#endregion


		#region Support fxns

		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), sKeyString);
		}


		/// <summary>
		/// Nothing is raised when there are no subscribers.
		/// </summary>
		protected void OnSelectedIDChanged(int val)
		{
			if (this.SelectedIDChanged != null)
				this.SelectedIDChanged(this, val);
		}

		#endregion


		#region Properties

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CogFindEllipseResults Subject
		{
			get
			{
				return this.mResults;
			}
			set
			{
				this.mResults = value;
				FillControl();
				// This clears the selection once the grid is filled. The setter returns without
				// raising SelectedIDChanged when the grid has no rows.
				this.SelectedID = -1;
				// This must run after FillControl. FillControl compares the new results against
				// these stored values to decide whether to rebuild the columns, so storing them
				// first would make every layout look unchanged and skip the rebuild.
				CharacterizeResults(value, out this.mPreviousResultsWereSingleEdge, 
					out this.mPreviousResultsWereTwoEdge, out this.mPreviousResultsScorerCount);
			}
		}

		[DefaultValue(false)]
		public bool ShowToolTips
		{
			get { return this.toolTip1.Active; }
			set { this.toolTip1.Active = value; }
		}

		public int SelectedID
		{
			get
			{
				return mDgvResultsFacade.SelectedResultID;
			}

			set
			{
				using (mSelectedIDUpdatingFlag.StartUsing())
				{
					// An empty grid leaves the selection untouched and raises no event.
					if (dgvResults.Rows.Count < 1)
						return;

					int prevID = this.SelectedID;

					// Setting the current ID again raises no event.
					if (value == prevID)
						return; // no change

					mDgvResultsFacade.SelectedResultID = value;

					OnSelectedIDChanged(value);
				}


			}
		}
		#endregion

		#region Event handlers
		private void dgvResults_SelectionChanged(Object sender, EventArgs e)
		{
			// SelectedID's setter holds this flag while it changes the selection and raises the
			// event itself, so returning here keeps SelectedIDChanged from firing twice for one
			// change.
			if (mSelectedIDUpdatingFlag.InUse)
			{
				return; // Prevent unwanted updating from OnSelectedIDChanged and SelectedID set, above
			}

			if(mResults == null)
			{
				return;
			}
			
			int id = this.SelectedID;
			OnSelectedIDChanged(id);
		}
		#endregion

		#region Private helper fxns

		// Now (after the addition of dual edges to the Ellipse algorithm) we're expecting
		// that the CaliperResults Edge0/1 fields will have been tagged with an int
		// that assigned a "fake position" index to each edge (ie: 0,1,2,...N) in a fxn
		// called CogFindEllipseTool.TagCaliperEdges().  For backwards compatibility, we'll 
		// assume that edges without tags are old-style edges whose position is the caliper
		// region measurement coordinate.  This fn is the place to deal with that backwards
		// compatibility.
		// int iEdge = 0 for Edge0, 1 for Edge1.
		// If we're returning an index into CogCaliperResult.Edges (because it shows up
		// as edge data in this tool), then we will return values in the range -1..N.
		private int EdgeIndexFromPosition(CogFindEllipseResult aFR, int iEdge)
		{
			if(aFR == null) return -1; // error
			CogCaliperResults cResults = aFR.CaliperResults;
			if(cResults == null) return -1; // error
			if(cResults.Count < 1) return -1; // error
			// Only the first caliper result is inspected.
			CogCaliperResult cResult = cResults[0];
			if(cResult == null) return -1; // error

			// If we haven't failed yet we should be all set to:
			double pos = (iEdge == 0) ? cResult.Edge0.Position : cResult.Edge1.Position;
			CogCaliperEdges cEdges = cResults.Edges;
			if(cEdges == null) return -1; // error
			int numEdges = cEdges.Count;
			// Matching uses exact equality, so when several edges share a position the lowest
			// index is returned.
			for(int i = 0; i < numEdges; i++)
			{
				if(cEdges[i].Position == pos)
				{
					return i; // found it
				}
			}
			return -1; // signal "not found".
		} // EdgeIndexFromPosition


		private int NumberOfScorers()
		{
			if(mResults == null) return 0;
			if(mResults.Count < 1) return 0;
			// Find a non-null CogCaliperResults in mResults[...].CaliperResults
			// Find the first non-null CogCaliperResult in that CogCaliperResults
			// get the contributing scores from that.
			int nRetVal = 0;
			int mResCount = this.mResults.Count;
			int currResultVar;
			// Unlike CharacterizeResults, this takes the count from the first result that has any
			// caliper results, whether or not it was found. Setting the loop variable to the count
			// ends the loop after the first match.
			for(currResultVar = 0; currResultVar < mResCount; currResultVar++)
			{
				CogFindEllipseResult fl = this.mResults[currResultVar];
				if( (fl.CaliperResults != null) && (fl.CaliperResults.Count > 0))
				{
					nRetVal = fl.CaliperResults[0].GetContributingScores().Length;
					currResultVar = mResCount; // signal "done"
				}
			}
			return nRetVal;
		}

		private void ResetCachedColumnIndices()
		{
			this.mIDCol.DisplayIndex = -1;
			this.mUsedCol.DisplayIndex = -1;
			this.mDistanceCol.DisplayIndex = -1;
			this.mXCol.DisplayIndex = -1;
			this.mYCol.DisplayIndex = -1;
			this.mFoundCol.DisplayIndex = -1;
			this.mScoreCol.DisplayIndex = -1;
			this.mEdge0Col.DisplayIndex = -1;
			this.mEdge1Col.DisplayIndex = -1;
			this.mMeasuredWidthCol.DisplayIndex = -1;
			this.mPositionCol.DisplayIndex = -1;
			this.mContrastE0Col.DisplayIndex = -1;
			this.mDistanceE0Col.DisplayIndex = -1;
			this.mXE0Col.DisplayIndex = -1;
			this.mYE0Col.DisplayIndex = -1;
			this.mContrastE1Col.DisplayIndex = -1;
			this.mDistanceE1Col.DisplayIndex = -1;
			this.mXE1Col.DisplayIndex = -1;
			this.mYE1Col.DisplayIndex = -1;

			foreach(DataGridViewColumn dgvc in this.mScorerColumns)
			{
				dgvc.DisplayIndex = -1;
			}
		}

		private void AddSingleEdgeColumns()
		{
			// We need to determine how many scorer columns we will use.
			// We can do this by reaching into the first non-null
			// CogCaliperResults in each of our results.
			int nScorers = NumberOfScorers();
			// With no scorers, the grid keeps whatever columns it had, and the populate step
			// returns before writing rows.
			if(nScorers < 1) return;
			// Scorer columns are only ever added, never removed, so the list can hold more than
			// this layout uses. Each header takes the current count as its suffix, giving 0, 1, 2
			// and so on.
			while(this.mScorerColumns.Count < nScorers)
			{
				DataGridViewColumn dgvc =  mDgvResultsFacade.CreateColumn(this.mColumnHeadScoringFunction +" " + mScorerColumns.Count.ToString());
				this.mScorerColumns.Add(dgvc);
			}

			// The Add order below must match the cellVals indices in PopulateSingleEdgeRows: ID at
			// 0 through Position at 8, scorers from 9, and Edge0 contrast at 9 + nScorers. With 3
			// scorers that is 13 columns.
			DataGridViewColumnCollection dgvcc = this.dgvResults.Columns;
			dgvcc.Clear();
			// The column objects are reused across both layouts, so each keeps its old
			// DisplayIndex; resetting to -1 lets the Add order below decide the position. This has
			// to follow Clear, because a column still in a grid cannot take -1.
			this.ResetCachedColumnIndices();
			dgvcc.Add(this.mIDCol);
			dgvcc.Add(this.mUsedCol);
			dgvcc.Add(this.mDistanceCol);
			dgvcc.Add(this.mXCol);
			dgvcc.Add(this.mYCol);
			dgvcc.Add(this.mFoundCol);
			dgvcc.Add(this.mScoreCol);
			dgvcc.Add(this.mEdge0Col);
			dgvcc.Add(this.mPositionCol);
			for(int i = 0; i < nScorers; i++)
			{
				dgvcc.Add(this.mScorerColumns[i]);
			}
			dgvcc.Add(this.mContrastE0Col);
		} // AddSingleEdgeColumns

		private string FetchRMSErrorText()
		{
			string result = "";
			if(this.mResults != null)
			{
				try
				{
					// "g6" keeps at most six significant digits, so 0.123456789 shows as 0.123457.
					// Any exception while reading RMSError leaves the box empty.
					result = this.mResults.RMSError.ToString("g6");
				}
				catch(Exception)
				{
					result = ""; // Failed.
				}
			}
			return result;
		}

		private void PopulateSingleEdgeRows()
		{
			if (this.mResults == null)
				return;

			this.txtRMSError.Text = this.FetchRMSErrorText();

			int numRes = this.mResults.Count;
			// Only a count of exactly 1 takes the singular text; 0 and 2 both take the plural.
			this.txtResultsCount.Text = numRes.ToString() +" "+ ((numRes != 1)? mResultsPlural : mResultsSingle);
			if(numRes < 1) return;

			int nScorers = this.NumberOfScorers();
			if(nScorers < 1) return;

			bool foundEllipse = this.mResults.GetEllipse() != null;
			object[,] cellVals = new object[this.mResults.Count, this.dgvResults.Columns.Count];
			for(int i = 0; i < numRes; i++)
			{
				CogFindEllipseResult fl = this.mResults[i];
				CogCaliperResult cr = null;
				if( (fl.CaliperResults != null) && (fl.CaliperResults.Count > 0) )
					cr = fl.CaliperResults[0];
				// Fill in column by column:
				cellVals[i,0] = fl.ID;
				cellVals[i,1] = fl.Used.ToString();
				// The distance is shown only when an ellipse was fitted and this point was found;
				// otherwise the cell is empty.
				cellVals[i,2] = (foundEllipse && fl.Found) ? fl.DistanceToEllipse.ToString("g6") : "";
				cellVals[i,3] = (fl.Found) ? fl.X.ToString("g6") : "";
				cellVals[i,4] = (fl.Found) ? fl.Y.ToString("g6") : "";
				cellVals[i,5] = fl.Found.ToString();
				cellVals[i,6] = (cr != null) ? cr.Score.ToString("g6") : "";
				int iEdge = this.EdgeIndexFromPosition(fl, 0);
				// "d1" prints at least one digit, so edge 3 shows as "3". An edge that is not
				// matched (-1) shows as an empty cell.
				cellVals[i,7] = (iEdge >= 0)? iEdge.ToString("d1") : "";
				cellVals[i,8] = (cr != null) ? cr.Position.ToString("g6") : "";

				// Next, ALL the scores (but we're showing only (nScorers+1)*numRes values)
				double[] contribScores = ((cr != null) ? cr.GetContributingScores() : null);
				for(int iScorer = 0; iScorer < nScorers; iScorer++)
				{
					cellVals[i, 9 + iScorer] = (contribScores != null ? contribScores[iScorer].ToString("g6") : "");
				}

				// finally, the last thing on the row:
				cellVals[i, (9 + nScorers)] = (cr != null) ? cr.Edge0.Contrast.ToString("g6") : "";
				// And we're done with this row. Loop around for the next one.
			}
			this.mDgvResultsFacade.PopulateGrid(cellVals);
		} // PopulateSingleEdgeRows

		private void AddTwoEdgeColumns()
		{
			// We need to determine how many scorer columns we will use.
			// We can do this by reaching into the first non-null
			// CogCaliperResults in each of our results.
			int nScorers = NumberOfScorers();
			if(nScorers < 1) return;
			while(this.mScorerColumns.Count < nScorers)
			{
				DataGridViewColumn dgvc =  mDgvResultsFacade.CreateColumn(this.mColumnHeadScoringFunction +" " + mScorerColumns.Count.ToString());
				this.mScorerColumns.Add(dgvc);
			}

			// The Add order must match PopulateTwoEdgeRows: 11 fixed columns (0 to 10), scorers
			// from 11, then eight edge columns from 11 + nScorers. With 2 scorers that is 21
			// columns, the last at index 20.
			DataGridViewColumnCollection dgvcc = this.dgvResults.Columns;
			dgvcc.Clear();
			this.ResetCachedColumnIndices();
			dgvcc.Add(this.mIDCol);
			dgvcc.Add(this.mUsedCol);
			dgvcc.Add(this.mDistanceCol);
			dgvcc.Add(this.mXCol);
			dgvcc.Add(this.mYCol);
			dgvcc.Add(this.mFoundCol);
			dgvcc.Add(this.mScoreCol);
			dgvcc.Add(this.mEdge0Col);
			dgvcc.Add(this.mEdge1Col);
			dgvcc.Add(this.mMeasuredWidthCol);
			dgvcc.Add(this.mPositionCol);
			for(int i = 0; i < nScorers; i++)
			{
				dgvcc.Add(this.mScorerColumns[i]);
			}
			dgvcc.Add(this.mContrastE0Col);
			dgvcc.Add(this.mDistanceE0Col);
			dgvcc.Add(this.mXE0Col);
			dgvcc.Add(this.mYE0Col);
			dgvcc.Add(this.mContrastE1Col);
			dgvcc.Add(this.mDistanceE1Col);
			dgvcc.Add(this.mXE1Col);
			dgvcc.Add(this.mYE1Col);
		} // AddTwoEdgeColumns


		private void PopulateTwoEdgeRows()
		{
			if (this.mResults == null)
				return;

			this.txtRMSError.Text = this.FetchRMSErrorText();

			int numRes = this.mResults.Count;
			this.txtResultsCount.Text = numRes.ToString() +" "+ ((numRes != 1)? mResultsPlural : mResultsSingle);
			if(numRes < 1) return;

			int nScorers = this.NumberOfScorers();
			if(nScorers < 1) return;

			bool foundEllipse = this.mResults.GetEllipse() != null;
			CogCaliperSpaceConstants kImageSpace = CogCaliperSpaceConstants.Image;
			double pixelCenter = 0.5;
			// The array is sized from the columns already in the grid, so the column index of
			// every value below is fixed by the layout that AddTwoEdgeColumns built.
			object[,] cellVals = new object[this.mResults.Count, this.dgvResults.Columns.Count];
			for(int i = 0; i < numRes; i++)
			{
				CogFindEllipseResult fl = this.mResults[i];
				CogCaliperResults cResults = fl.CaliperResults;
				// we can definitely work with a single CogCaliperResult:
				CogCaliperResult cr = null;
				if((cResults != null) && (cResults.Count > 0))
				{
					cr = fl.CaliperResults[0];
				}
				// Fill in column by column:
				cellVals[i,0] = fl.ID;
				cellVals[i,1] = fl.Used.ToString();
				cellVals[i,2] = (foundEllipse && fl.Found) ? fl.DistanceToEllipse.ToString("g6") : "";
				cellVals[i,3] = (fl.Found) ? fl.X.ToString("g6") : "";
				cellVals[i,4] = (fl.Found) ? fl.Y.ToString("g6") : "";
				cellVals[i,5] = fl.Found.ToString();
				cellVals[i,6] = (cr != null) ? cr.Score.ToString("g6") : "";
				int iEdge = EdgeIndexFromPosition(fl, 0);
				cellVals[i,7] = (iEdge >= 0)? iEdge.ToString("d1") : "";
				int kEdge = EdgeIndexFromPosition(fl, 1);
				cellVals[i,8] = (kEdge >= 0)? kEdge.ToString("d1") : "";
				// Width is the Edge1 position minus the Edge0 position, e.g. 12.5 - 10.0 = 2.5. It
				// comes out negative when Edge1 lies before Edge0.
				var iTwoEdgeWidth = (cr != null) ? cr.Edge1.Position - cr.Edge0.Position : 0.0;
				cellVals[i,9] = (cr != null) ? iTwoEdgeWidth.ToString("g6") : "";
				cellVals[i,10] = (cr != null) ? cr.Position.ToString("g6") : "";

				// Next, ALL the scores (but we're showing only (nScorers+1)*numRes values)
				double[] contribScores = (cr != null) ? cr.GetContributingScores() : null;
				for(int iScorer = 0; iScorer < nScorers; iScorer++)
				{
					cellVals[i, 11 + iScorer] = (contribScores != null ? contribScores[iScorer].ToString("g6") : "");
				}
				// Surprisingly, we show Edge0 first:
				cellVals[i, 11 + nScorers] = (cr != null) ?cr.Edge0.Contrast.ToString("g6") : "";
				var iEdge0Position = (cr != null) ? cr.Edge0.Position : 0.0;
				cellVals[i, 12 + nScorers] = (cr != null) ? iEdge0Position.ToString("g6") : "";
				double iE0X = 0.0, iE0Y = 0.0;
				if (cr != null)
				{
					// [in CogCaliperResults][in CogCaliperParameters][in CogCaliperEdges[]][in CogCaliperEdge]
					cResults.MapToImage(iEdge0Position, kImageSpace, pixelCenter, out iE0X, out iE0Y);
				}
				cellVals[i, 13 + nScorers] = (cr != null) ? iE0X.ToString("g6") : "";
				cellVals[i, 14 + nScorers] = (cr != null) ? iE0Y.ToString("g6") : "";

				// finally, the last thing on the row:
				cellVals[i, 15 + nScorers] = (cr != null) ?cr.Edge1.Contrast.ToString("g6") : "";
				var iEdge1Position = (cr != null)? cr.Edge1.Position : 0.0;
				cellVals[i, 16 + nScorers] = (cr != null) ? iEdge1Position.ToString("g6") : "";
				iE0X = 0.0; iE0Y = 0.0; // Borrow those temp variables
				if(cr != null)
				{
					// [in CogCaliperResults][in CogCaliperParameters][in CogCaliperEdges[]][in CogCaliperEdge]
					cResults.MapToImage(iEdge1Position, kImageSpace, pixelCenter, out iE0X, out iE0Y);
				}
				cellVals[i, 17 + nScorers] = (cr != null) ? iE0X.ToString("g6") : "";
				cellVals[i, 18 + nScorers] = (cr != null) ? iE0Y.ToString("g6") : "";
			}
			this.mDgvResultsFacade.PopulateGrid(cellVals);
		} // PopulateTwoEdgeRows

		// This function will tell us what sort of collection of findellipseresults we got.
		// Depending on whether it has only single-edge results, or two-edge results, 
		// we'd want to populate the table in one way or another.
		private void CharacterizeResults(CogFindEllipseResults aFRS,
			out bool bIsSingleEdge, out bool bIsTwoEdge, out int nScorerCount)
		{
			bIsSingleEdge = false;
			bIsTwoEdge = false;
			nScorerCount = 0;
			if(aFRS == null) return; 
			int nResults = aFRS.Count;
			if(nResults < 1) return; 
			// Now we look for the first "found" part of the results:
			for(int i = 0; i < nResults; i++)
			{
				CogFindEllipseResult fr = aFRS[i];
				if(fr == null) continue; // silently ignore crap
				if(!fr.Found) continue; // ignore results that weren't found.
				CogCaliperResults resRess = fr.CaliperResults;
				if(resRess == null) continue; // also ignore crap
				if(resRess.Count < 1) continue; // obviously a grain of sand
				CogCaliperResult cResult = resRess[0];
				if(cResult == null) continue; // probably this really should fail though.
				// The first found result that has a first caliper result decides the layout for
				// all rows: a null Edge1 means single-edge. If no result qualifies, both flags
				// stay false and the scorer count stays 0.
				bIsSingleEdge = (cResult.Edge1 == null);
				bIsTwoEdge = (cResult.Edge1 != null);
				nScorerCount = cResult.GetContributingScores().Length;
				return; // found it
			}
		} // CharacterizeResults

		// Okay, this is the main call whenever we load or reload
		// a cogfindellipseresults object.
		// We check out the first (found) result and figure out
		// what sort of thing it is.  Depending on whether we have the
		// old-style single-edge results, or the new dual-edge thing,
		// we choose between the two column layout functions (see above).
		private void FillControl()
		{
			// The selected ID is read before the rows are replaced and is set again at the end.
			int sID = this.SelectedID;

			if(this.mResults==null || this.mResults.Count == 0)
			{
				this.txtResultsCount.Text = (0).ToString()+" "+mResultsPlural;
				this.dgvResults.Rows.Clear();
				this.txtRMSError.Text = "";
				return;
			}

			// We have some data.
			DataGridViewColumn sortColumn = dgvResults.SortedColumn;
			// The sort state is read before the columns may be cleared and rebuilt, and it is
			// reapplied after the rows are filled. If the grid reports no sort order, ascending is
			// used.
			ListSortDirection sortDirection = ListSortDirection.Ascending;

			if (sortColumn != null)
			{
				if (dgvResults.SortOrder == SortOrder.Ascending)
				{
					sortDirection = ListSortDirection.Ascending;
				}
				else if (dgvResults.SortOrder == SortOrder.Descending)
				{
					sortDirection = ListSortDirection.Descending;
				}
			}

			// We need to know whether the collection changed from single or two edge data
			// and also whether the number of scorers is the same as it was.
			bool bSingleEdge;
			bool bTwoEdge;
			int nScorers;
			CharacterizeResults(this.mResults, out bSingleEdge, out bTwoEdge, out nScorers);
			// Columns are rebuilt only when the edge kind or the scorer count differs from the
			// last results; otherwise only the rows are refilled.
			bool bScorerCountUnchanged = (nScorers == mPreviousResultsScorerCount);
			if(bSingleEdge)
			{
				// add the columns if things were different before:
				if(!(mPreviousResultsWereSingleEdge && bScorerCountUnchanged)) AddSingleEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateSingleEdgeRows();
				}
			}
			else if(bTwoEdge)
			{
				if(!(mPreviousResultsWereTwoEdge && bScorerCountUnchanged)) AddTwoEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateTwoEdgeRows();
				}
			}
			else
			{
				// both not true, there's no definite result present?
				this.dgvResults.Rows.Clear();
			}

			if (sortColumn != null)
			{
				// A column missing from the new layout, such as an Edge1 column after a switch to
				// single-edge results, is not used for sorting; the rows then keep the order they
				// were filled in.
				if (this.dgvResults.Columns.Contains(sortColumn))
				{
					this.dgvResults.Sort(sortColumn, sortDirection);
				}
			}

			this.SelectedID = sID;
		}
		#endregion
		#region Automatic column/sort-order management

		private void dgvResults_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// Column 0 is the ID column in both layouts; it is left to the grid's default
			// comparison.
			if (e.Column.Index == 0)
				return;

			try
			{
				// A null cell value throws here. Like a failed number conversion, it leaves
				// Handled false, so the grid falls back to its own comparison. Cells holding
				// "True" or "False", such as Used and Found, always take that path.
				string val1 = e.CellValue1.ToString();
				string val2 = e.CellValue2.ToString();

				bool null1 = (val1 == "");
				bool null2 = (val2 == "");

				if (null1 && !null2)
				{
					e.SortResult = -1; // A1 lt A2 (counter-intuitive but this ensures that null-valued rows appear at top)
				}
				else if (!null1 && null2)
				{
					e.SortResult = 1;	// A1 gt A2 (so null-valued rows will appear at top, even if the order is reversed)
				}
				else if (null1 && null2)
				{
					e.SortResult = 0;	// eq
				}
				else
				{
					// Parsing uses the current culture, the same one the cells were formatted in.
					// Comparing as numbers keeps "10" after "9", where a string compare would not.
					double v1 = System.Convert.ToDouble(val1);	// get double value to avoid doing string-compare
					double v2 = System.Convert.ToDouble(val2);

					if (v1 < v2)
					{
						e.SortResult = -1; // A1 lt A2
					}
					else if (v1 > v2)
					{
						e.SortResult = 1;	// A1 gt A2
					}
					else
					{
						e.SortResult = 0;	// eq
					}
				}

				e.Handled = true;
			}
			catch (Exception) // data conversion probably failed
			{
			}

		}
        #endregion

        #region Windows-code-generator generated stuff

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dgvResults;
		private System.Windows.Forms.Label lblRMSError;
		private System.Windows.Forms.TextBox txtResultsCount;
		private System.Windows.Forms.TextBox txtRMSError;
		private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.dgvResults = new System.Windows.Forms.DataGridView();
			this.lblRMSError = new System.Windows.Forms.Label();
			this.txtResultsCount = new System.Windows.Forms.TextBox();
			this.txtRMSError = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvResults
			// 
			this.dgvResults.AllowUserToAddRows = false;
			this.dgvResults.AllowUserToDeleteRows = false;
			this.dgvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvResults.Location = new System.Drawing.Point(0, 26);
			this.dgvResults.Name = "dgvResults";
			this.dgvResults.ReadOnly = true;
			this.dgvResults.Size = new System.Drawing.Size(481, 302);
			this.dgvResults.TabIndex = 0;
			this.dgvResults.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvResults_SortCompare);
			this.dgvResults.SelectionChanged += new System.EventHandler(this.dgvResults_SelectionChanged);
			// 
			// lblRMSError
			// 
			this.lblRMSError.AutoSize = true;
			this.lblRMSError.Location = new System.Drawing.Point(260, 6);
			this.lblRMSError.Name = "lblRMSError";
			this.lblRMSError.Size = new System.Drawing.Size(66, 13);
			this.lblRMSError.TabIndex = 1;
			this.lblRMSError.Text = "~RMS Error:";
			// 
			// txtResultsCount
			// 
			this.txtResultsCount.BackColor = System.Drawing.SystemColors.Control;
			this.txtResultsCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtResultsCount.Location = new System.Drawing.Point(5, 7);
			this.txtResultsCount.Name = "txtResultsCount";
			this.txtResultsCount.Size = new System.Drawing.Size(120, 13);
			this.txtResultsCount.TabIndex = 2;
			// 
			// txtRMSError
			// 
			this.txtRMSError.Location = new System.Drawing.Point(385, 2);
			this.txtRMSError.Name = "txtRMSError";
			this.txtRMSError.ReadOnly = true;
			this.txtRMSError.Size = new System.Drawing.Size(80, 20);
			this.txtRMSError.TabIndex = 3;
			this.txtRMSError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// CogFindEllipseResultsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtRMSError);
			this.Controls.Add(this.txtResultsCount);
			this.Controls.Add(this.lblRMSError);
			this.Controls.Add(this.dgvResults);
			this.Name = "CogFindEllipseResultsCtrl";
			this.Size = new System.Drawing.Size(481, 328);
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

		#endregion

	}
}
