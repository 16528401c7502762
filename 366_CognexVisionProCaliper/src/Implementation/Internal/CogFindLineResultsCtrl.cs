/*
 * Shows a set of find-line results in a read-only grid, with a result count and an RMS error
 * readout, and reports row selection through SelectedIDChanged. Setting Subject stores the
 * results, runs FillControl, clears the selection, and then records whether those results were
 * single-edge or two-edge and how many scorers they had. FillControl compares that recorded shape
 * with the new results and rebuilds the grid columns only when the shape changed. It then fills
 * one row per result and restores any earlier sort and selection. The column order built by
 * AddSingleEdgeColumns and AddTwoEdgeColumns must match the fixed cell indices written by
 * PopulateSingleEdgeRows and PopulateTwoEdgeRows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Caliper.Implementation.Resources;

namespace Cognex.VisionPro.Caliper.Implementation.Internal
{
	[ToolboxItem(false)]
	public class CogFindLineResultsCtrl : System.Windows.Forms.UserControl
	{
		#region Private Data Members
		/// <summary>
		/// Current subject; null means there are no results, and FillControl, the populate methods,
		/// NumberOfScorers, FetchRMSErrorText and dgvResults_SelectionChanged each check for it
		/// before reading.
		/// </summary>
		private CogFindLineResults mResults;
		/// <summary>
		/// Held by the SelectedID setter and checked by dgvResults_SelectionChanged, which returns
		/// early while it is in use, so a selection the setter makes does not raise
		/// SelectedIDChanged a second time from the grid event.
		/// </summary>
		private CogInUseFlag mSelectedIDUpdatingFlag;
		/// <summary>
		/// Shape of the results last assigned to Subject, written by CharacterizeResults after
		/// FillControl has run. The next FillControl compares new results against these values to
		/// decide whether the columns must be rebuilt. Both flags stay false when no found result
		/// had caliper data.
		/// </summary>
		private bool mPreviousResultsWereSingleEdge;
		private bool mPreviousResultsWereTwoEdge;
		private int mPreviousResultsScorerCount;
		/// <summary>
		/// Wraps dgvResults; column creation, row filling and the selected result ID all go through
		/// it.
		/// </summary>
		private CogResultsGridFacade mDgvResultsFacade;
		/// <summary>
		/// Each column is created once in the constructor and kept here, so the Add...Columns
		/// methods can clear the grid and re-add the same objects in a new order.
		/// </summary>
		private DataGridViewColumn mIDCol;
		private DataGridViewColumn mUsedCol;
		private DataGridViewColumn mDistanceCol;
		private DataGridViewColumn mXCol;
		private DataGridViewColumn mYCol;
		private DataGridViewColumn mFoundCol;
		private DataGridViewColumn mScoreCol;
		private DataGridViewColumn mEdge0Col;
		private DataGridViewColumn mEdge1Col;
		private DataGridViewColumn mMeasuredWidthCol;
		private DataGridViewColumn mPositionCol;
		/// <summary>
		/// One column per scoring function; the list grows to the largest scorer count seen and
		/// never shrinks, and only the first N entries are added to the grid.
		/// </summary>
		private List<DataGridViewColumn> mScorerColumns = new List<DataGridViewColumn>();
		private DataGridViewColumn mContrastE0Col;
		private DataGridViewColumn mDistanceE0Col;
		private DataGridViewColumn mXE0Col;
		private DataGridViewColumn mYE0Col;
		private DataGridViewColumn mContrastE1Col;
		private DataGridViewColumn mDistanceE1Col;
		private DataGridViewColumn mXE1Col;
		private DataGridViewColumn mYE1Col;
		
		// localized strings
		private string mResultsSingle;
		private string mResultsPlural;
		private string mRMSError;
		private string mColumnHeadID;
		private string mColumnHeadUsed;
		private string mColumnHeadDistance;
		private string mColumnHeadX;
		private string mColumnHeadY;
		private string mColumnHeadFound;
		private string mColumnHeadScore;
		private string mColumnHeadEdge0;
		private string mColumnHeadEdge1;
		private string mColumnHeadMeasuredWidth;
		private string mColumnHeadPosition;
		private string mColumnHeadScoringFunction;
		private string mColumnHeadContrastE0;
		private string mColumnHeadContrastE1;
		private string mColumnHeadDistanceE0;
		private string mColumnHeadDistanceE1;
		private string mColumnHeadXE0;
		private string mColumnHeadXE1;
		private string mColumnHeadYE0;
		private string mColumnHeadYE1;

		// designer controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dgvResults;
		private System.Windows.Forms.Label lblRMSError;
		private System.Windows.Forms.TextBox txtResultsCount;
		private System.Windows.Forms.TextBox txtRMSError;
		private System.Windows.Forms.ToolTip toolTip1;

		#endregion

		#region API Specific Data Members

		/// <summary>
		/// Event handler for SelectedIDChanged.
		/// </summary>
		public delegate void SelectedIDChangedDelegate(object sender, int newSelectedID);

		/// <summary>
		/// The SelectedIDChanged event is fired whenever SelectedID is changed.
		/// </summary>

		public event SelectedIDChangedDelegate SelectedIDChanged;

		#endregion

		/// <summary>
		/// Reads every localized string before creating the facade and columns, because each column
		/// header comes from those strings; the grid gets no columns until a fill chooses a layout.
		/// </summary>
		public CogFindLineResultsCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// trun off tool tips
			toolTip1.Active = false;

			mPreviousResultsWereSingleEdge = false;
			mPreviousResultsWereTwoEdge = false;
			mPreviousResultsScorerCount = 0;
			// The previous shape starts as neither single- nor two-edge, so the first non-empty
			// fill always builds columns.
			mSelectedIDUpdatingFlag = new CogInUseFlag();

			// snag strings
			lblRMSError.Text = this.GetLocalText("RkFindLineResultsRMSError");
			toolTip1.SetToolTip(lblRMSError, this.GetLocalText("RkFindLineResultsTipRMSError"));
			toolTip1.SetToolTip(txtRMSError, this.GetLocalText("RkFindLineResultsTipRMSError"));

			mResultsSingle = GetLocalText("RkCaliperResultsSingle");
			mResultsPlural = GetLocalText("RkCaliperTabCaptionResults");
			mRMSError = this.GetLocalText("RkFindLineResultsRMSError");
			mColumnHeadID = this.GetLocalText("RkCaliperResultsColumnHeadID");
			mColumnHeadUsed = this.GetLocalText("RkFindLineResultsColumnHeadUsed");
			mColumnHeadDistance = this.GetLocalText("RkFindLineResultsColumnHeadDistance");
			mColumnHeadX = this.GetLocalText("RkCaliperResultsColumnHeadX");
			mColumnHeadY = this.GetLocalText("RkCaliperResultsColumnHeadY");
			mColumnHeadFound = this.GetLocalText("RkFindLineResultsColumnHeadFound");
			mColumnHeadScore = this.GetLocalText("RkCaliperResultsColumnHeadScore");
			mColumnHeadEdge0 = this.GetLocalText("RkCaliperResultsColumnHeadEdge0");
			mColumnHeadEdge1 = this.GetLocalText("RkCaliperResultsColumnHeadEdge1");
			mColumnHeadMeasuredWidth = this.GetLocalText("RkCaliperResultsColumnHeadMeasuredWidth");
			mColumnHeadPosition = this.GetLocalText("RkCaliperScorerNamePosition");
			mColumnHeadScoringFunction = this.GetLocalText("RkCaliperResultsColumnHeadScoringFunction");
			mColumnHeadContrastE0 = this.GetLocalText("RkCaliperResultsColumnHeadContrastE0");
			mColumnHeadContrastE1 = this.GetLocalText("RkCaliperResultsColumnHeadContrastE1");
			mColumnHeadDistanceE0 = this.GetLocalText("RkCaliperResultsColumnHeadDistanceE0");
			mColumnHeadDistanceE1 = this.GetLocalText("RkCaliperResultsColumnHeadDistanceE1");
			mColumnHeadXE0 = this.GetLocalText("RkCaliperResultsColumnHeadXE0");
			mColumnHeadXE1 = this.GetLocalText("RkCaliperResultsColumnHeadXE1");
			mColumnHeadYE0 = this.GetLocalText("RkCaliperResultsColumnHeadYE0");
			mColumnHeadYE1 = this.GetLocalText("RkCaliperResultsColumnHeadYE1");

			// initialize the facade
			mDgvResultsFacade = new CogResultsGridFacade(dgvResults, false);

			// create columns
			{   // base columns
				// Base columns shared by both layouts; Edge1 is added only in the two-edge layout.
				mIDCol = mDgvResultsFacade.CreateIDColumn(mColumnHeadID);
				mUsedCol = mDgvResultsFacade.CreateColumn(mColumnHeadUsed, typeof(bool));
				mDistanceCol = mDgvResultsFacade.CreateColumn(mColumnHeadDistance);
				mXCol = mDgvResultsFacade.CreateColumn(mColumnHeadX, 75);
				mYCol = mDgvResultsFacade.CreateColumn(mColumnHeadY, 75);
				mFoundCol = mDgvResultsFacade.CreateColumn(mColumnHeadFound);
				mScoreCol = mDgvResultsFacade.CreateColumn(mColumnHeadScore);
				mEdge0Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge0, typeof(Int32));
				mEdge1Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge1, typeof(Int32));

				// two edge columns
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
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the cached columns are left to the
			// grid and the base class.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Makes the grid read-only with no user-added or user-deleted rows, and hooks its
		/// SortCompare and SelectionChanged events to the handlers below.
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
			// 
			// CogFindLineResultsCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtRMSError);
			this.Controls.Add(this.txtResultsCount);
			this.Controls.Add(this.lblRMSError);
			this.Controls.Add(this.dgvResults);
			this.Name = "CogFindLineResultsCtrl";
			this.Size = new System.Drawing.Size(481, 328);
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Looks up a localized string by key from the caliper controls resource set through
		/// CogLocalizer.
		/// </summary>
		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), sKeyString);
		}

		#region API Specific Members
		/// <summary>
		/// Raises SelectedIDChanged only when a handler is attached.
		/// </summary>
		protected void OnSelectedIDChanged(int val)
		{
			if (SelectedIDChanged != null)
				SelectedIDChanged(this, val);
		}
		#endregion

		#region API Specific Properties
		[
		   Browsable(false),
		   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CogFindLineResults Subject
		{
			get
			{
				return mResults;
			}
			set
			{
				mResults = value;

				// FillControl must run before CharacterizeResults overwrites the previous shape,
				// because it compares the new results against that saved shape to decide on a
				// column rebuild.
				FillControl();

				// Clears the selection after the fill; this raises SelectedIDChanged with -1 only
				// when the grid has rows and a different ID was selected.
				SelectedID = -1;

				// Saves the new shape for the next assignment to compare against.
				CharacterizeResults(value, out mPreviousResultsWereSingleEdge, out mPreviousResultsWereTwoEdge, out mPreviousResultsScorerCount);
			}
		}

		/// <summary>
		/// Tooltips start inactive in the constructor, matching the default value of false.
		/// </summary>
		[
			DefaultValue(false)
		]
		public bool ShowToolTips
		{
			get
			{
				return toolTip1.Active;
			}
			set
			{
				toolTip1.Active = value;
			}
		}

		public int SelectedID
		{
			get
			{
				return mDgvResultsFacade.SelectedResultID;
			}
			set
			{
				// The flag is held for the whole update, including the early returns, so the
				// grid's own selection event is ignored meanwhile.
				using (mSelectedIDUpdatingFlag.StartUsing())
				{
					// With no rows there is nothing to select, so the value is dropped and no
					// event fires.
					if (dgvResults.Rows.Count < 1)
						return;

					int nOld = SelectedID;

					// Setting the ID that is already selected does nothing, which avoids raising a
					// duplicate event.
					if (value == nOld)
						return;

					mDgvResultsFacade.SelectedResultID = value;

					OnSelectedIDChanged(value);
				}
			}
		}
		#endregion

		#region Private Helpers
		private void dgvResults_SelectionChanged(object sender, EventArgs e)
		{
			// Skips changes caused by the SelectedID setter, which raises the event itself.
			if (mSelectedIDUpdatingFlag.InUse)
				return;

			// No Results, nothing to do here.
			if (mResults == null)
				return;

			int nNewSelectedIndex = SelectedID;
			OnSelectedIDChanged(nNewSelectedIndex);
		}

		/// <summary>
		/// Finds the index, within the caliper results' full edge list, of edge 0 (iEdge 0) or edge
		/// 1 (any other iEdge) of the first caliper result. It matches by exact equality of
		/// positions, so edge positions [-3.2, 1.5, 4.0] with an Edge0 position of 1.5 give 1. It
		/// returns -1 when any link in the chain is null or empty, or when nothing matches, and the
		/// caller then shows an empty cell.
		/// </summary>
		private int EdgeIndexFromPosition(CogFindLineResult aFR, int iEdge)
		{
			if (aFR == null)
				return -1;

			CogCaliperResults aResults = aFR.CaliperResults;
			if (aResults == null)
				return -1;

			if (aResults.Count < 1)
				return -1;

			CogCaliperResult aResult = aResults[0];
			if (aResult == null)
				return -1;

			// Reads Edge1 for any iEdge other than 0, so callers pass 1 only for two-edge results.
			double dRef = (iEdge == 0) ? aResult.Edge0.Position : aResult.Edge1.Position;
			CogCaliperEdges aEdges = aResults.Edges;
			if (aEdges == null)
				return -1;

			int nSize = aEdges.Count;
			for (int nIndex = 0; nIndex < nSize; nIndex++)
			{
				if (aEdges[nIndex].Position == dRef)
					return nIndex;
			} // end for

			return -1;
		}

		/// <summary>
		/// Takes the scorer count from the first result that has caliper results, found or not;
		/// CharacterizeResults instead looks only at found results. Returns 0 when there are no
		/// results or none has caliper data.
		/// </summary>
		private int NumberOfScorers()
		{
			// make sure mResults is initialized
			if (mResults == null)
				return 0;

			// make sure there are some results in mResults
			if (mResults.Count < 1)
				return 0;

			// move to the first CogFindLineResult that has some CogCaliperResults
			int nScorerCount = 0;
			for (int nIndex = 0, nLimit = mResults.Count; nIndex < nLimit; nIndex++)
			{
				CogFindLineResult aFR = mResults[nIndex];
				if ((aFR.CaliperResults != null) && (aFR.CaliperResults.Count > 0))
				{
					nScorerCount = aFR.CaliperResults[0].GetContributingScores().Length;
					// Setting the index to the limit ends the loop after the first match.
					nIndex = nLimit; // break out of for loop
				} // end if
			} // end for

			return nScorerCount;
		}

		/// <summary>
		/// Resets the display index of every cached column, including the scorer columns, after the
		/// grid is cleared and before they are re-added.
		/// </summary>
		private void ResetCachedColumnIndices()
		{
			mIDCol.DisplayIndex = -1;
			mUsedCol.DisplayIndex = -1;
			mDistanceCol.DisplayIndex = -1;
			mXCol.DisplayIndex = -1;
			mYCol.DisplayIndex = -1;
			mFoundCol.DisplayIndex = -1;
			mScoreCol.DisplayIndex = -1;
			mEdge0Col.DisplayIndex = -1;
			mEdge1Col.DisplayIndex = -1;
			mMeasuredWidthCol.DisplayIndex = -1;
			mPositionCol.DisplayIndex = -1;

			mContrastE0Col.DisplayIndex = -1;
			mDistanceE0Col.DisplayIndex = -1;
			mXE0Col.DisplayIndex = -1;
			mYE0Col.DisplayIndex = -1;
			mContrastE1Col.DisplayIndex = -1;
			mDistanceE1Col.DisplayIndex = -1;
			mXE1Col.DisplayIndex = -1;
			mYE1Col.DisplayIndex = -1;

			foreach (DataGridViewColumn aCol in mScorerColumns)
				aCol.DisplayIndex = -1;
		}

		private void AddSingleEdgeColumns()
		{
			// Leaves the existing columns untouched when no scorer count can be found;
			// PopulateSingleEdgeRows then returns without filling rows. Missing scorer columns are
			// created with the heading plus their index, so three scorers give headings ending in
			// 0, 1 and 2.
			int nScorerCount = NumberOfScorers();

			if (nScorerCount < 1)
				return;

			// add the cols
			while (mScorerColumns.Count < nScorerCount)
				mScorerColumns.Add(mDgvResultsFacade.CreateColumn(mColumnHeadScoringFunction + " " + mScorerColumns.Count.ToString()));

			DataGridViewColumnCollection aCols = dgvResults.Columns;
			// The grid is cleared before the cached columns are re-added in this layout's order.
			aCols.Clear();

			// reset cached columns display index values
			ResetCachedColumnIndices();

			// Layout: ID 0, Used 1, Distance 2, X 3, Y 4, Found 5, Score 6, Edge0 7, Position 8,
			// scorers 9 to 8+N, and ContrastE0 at 9+N. With N = 2 the grid has 12 columns and
			// contrast sits at index 11, matching PopulateSingleEdgeRows.
			aCols.Add(mIDCol);
			aCols.Add(mUsedCol);
			aCols.Add(mDistanceCol);
			aCols.Add(mXCol);
			aCols.Add(mYCol);
			aCols.Add(mFoundCol);
			aCols.Add(mScoreCol);
			aCols.Add(mEdge0Col);
			aCols.Add(mPositionCol);
			for (int nIndex = 0; nIndex < nScorerCount; nIndex++)
				aCols.Add(mScorerColumns[nIndex]);
			aCols.Add(mContrastE0Col);
		}

		/// <summary>
		/// Returns the RMS error with six significant digits, so 0.0123456789 shows as 0.0123457.
		/// If reading it throws, or there is no subject, it returns an empty string.
		/// </summary>
		private string FetchRMSErrorText()
		{
			string sRMSError = "";

			if (mResults != null)
			{
				try
				{
					// Reading RMSError can throw, which the catch below turns into an empty
					// string.
					sRMSError = mResults.RMSError.ToString("g6");
				}
				catch (Exception)
				{
					sRMSError = "";
				}
			} // end if

			return sRMSError;
		}

		private void PopulateSingleEdgeRows()
		{
			// bail if nothing to draw
			if (mResults == null)
				return;

			txtRMSError.Text = FetchRMSErrorText();

			int nResultsCount = mResults.Count;
			// Uses the singular text only for exactly one result, so 0 and 3 both get the plural
			// text.
			txtResultsCount.Text = nResultsCount.ToString() + " " + ((nResultsCount == 1) ? mResultsSingle : mResultsPlural);

			// bail if nothing to draw
			if (nResultsCount < 1)
				return;

			// number of scoring functions in the tool
			int nScorerCount = NumberOfScorers();

			// bail if no CogCaliperResult can be found
			if (nScorerCount < 1)
				return;

			// The distance to the line is shown only when the results yield a fitted line and that
			// row was found.
			bool bAllFindLineResultsUsed = mResults.GetLine() != null;

			// make a cube of the data to be inserted into the dataGrid
			object[,] aaResults = new object[mResults.Count, dgvResults.Columns.Count];
			// The data array takes its width from the grid's current columns, so the single-edge
			// layout must already be in place or the fixed indices below fall outside it or into
			// the wrong column.
			for (int nResultsIndex = 0; nResultsIndex < nResultsCount; nResultsIndex++)
			{
				CogFindLineResult aFR = mResults[nResultsIndex];
				CogCaliperResult aResult = null;
				if (aFR.CaliperResults != null)
				{
					if (aFR.CaliperResults.Count > 0)
						aResult = aFR.CaliperResults[0];
				}
				// Only the first caliper result of each find-line result feeds the score,
				// position, scorer and contrast cells; when there is none, those cells are empty
				// strings.
				aaResults[nResultsIndex, 0] = aFR.ID;
				aaResults[nResultsIndex, 1] = aFR.Used.ToString();
				aaResults[nResultsIndex, 2] = (bAllFindLineResultsUsed && aFR.Found) ? aFR.DistanceToLine.ToString("g6") : "";
				aaResults[nResultsIndex, 3] = (aFR.Found) ? aFR.X.ToString("g6") : "";
				aaResults[nResultsIndex, 4] = (aFR.Found) ? aFR.Y.ToString("g6") : "";
				aaResults[nResultsIndex, 5] = aFR.Found.ToString();
				aaResults[nResultsIndex, 6] = (aResult != null) ? aResult.Score.ToString("g6") : "";
				// Edge0
				int nEdge0Index = EdgeIndexFromPosition(aFR, 0);
				aaResults[nResultsIndex, 7] = (nEdge0Index >= 0) ? nEdge0Index.ToString("d1") : "";
				aaResults[nResultsIndex, 8] = (aResult != null) ? aResult.Position.ToString("g6") : "";

				double[] aScoreDataArray = (aResult != null) ? aResult.GetContributingScores() : null;
				for (int nScorerIndex = 0; nScorerIndex < nScorerCount; nScorerIndex++)
				{
					// Reads N contributing scores per row, with N taken from the first result that
					// has caliper data.
					aaResults[nResultsIndex, 9 + nScorerIndex] = (aScoreDataArray != null) ? aScoreDataArray[nScorerIndex].ToString("g6") : "";
				}
				// The last cell is edge 0's contrast, at index 9+N.
				aaResults[nResultsIndex, 9 + nScorerCount] = (aResult != null) ? aResult.Edge0.Contrast.ToString("g6") : "";
			}

			// update the grid now
			mDgvResultsFacade.PopulateGrid(aaResults);
		}

		/// <summary>
		/// Builds the two-edge layout: ID 0, Used 1, Distance 2, X 3, Y 4, Found 5, Score 6, Edge0
		/// 7, Edge1 8, MeasuredWidth 9, Position 10, scorers 11 to 10+N, then eight per-edge
		/// columns from 11+N to 18+N. With N = 3 that is 22 columns, the last at index 21.
		/// </summary>
		private void AddTwoEdgeColumns()
		{
			int nScorerCount = NumberOfScorers();
			if (nScorerCount < 1)
				return;

			// add the cols
			while (mScorerColumns.Count < nScorerCount)
				mScorerColumns.Add(mDgvResultsFacade.CreateColumn(mColumnHeadScoringFunction + " " + mScorerColumns.Count.ToString()));

			DataGridViewColumnCollection aCols = dgvResults.Columns;
			aCols.Clear();

			// reset cached columns display index values
			ResetCachedColumnIndices();

			// The order here must match the indices written by PopulateTwoEdgeRows.
			aCols.Add(mIDCol);
			aCols.Add(mUsedCol);
			aCols.Add(mDistanceCol);
			aCols.Add(mXCol);
			aCols.Add(mYCol);
			aCols.Add(mFoundCol);
			aCols.Add(mScoreCol);
			aCols.Add(mEdge0Col);
			aCols.Add(mEdge1Col);
			aCols.Add(mMeasuredWidthCol);
			aCols.Add(mPositionCol);
			for (int nIndex = 0; nIndex < nScorerCount; nIndex++)
				aCols.Add(mScorerColumns[nIndex]);
			aCols.Add(mContrastE0Col);
			aCols.Add(mDistanceE0Col);
			aCols.Add(mXE0Col);
			aCols.Add(mYE0Col);
			aCols.Add(mContrastE1Col);
			aCols.Add(mDistanceE1Col);
			aCols.Add(mXE1Col);
			aCols.Add(mYE1Col);
		}

		private void PopulateTwoEdgeRows()
		{
			if (mResults == null)
				return;

			txtRMSError.Text = FetchRMSErrorText();

			int nResultsCount = mResults.Count;
			txtResultsCount.Text = nResultsCount.ToString() + " " + ((nResultsCount == 1) ? mResultsSingle : mResultsPlural);
			if (nResultsCount < 1)
				return;

			// number of scoring functions in the tool
			int nScorerCount = NumberOfScorers();

			// bail if no CogCaliperResult can be found
			if (nScorerCount < 1)
				return;

			bool bAllFindLineResultsUsed = mResults.GetLine() != null;

			// make a cube of the data to be inserted into the dataGrid
			object[,] aaResults = new object[mResults.Count, dgvResults.Columns.Count];
			// As in the single-edge fill, the array width comes from the grid's columns, so
			// AddTwoEdgeColumns must have built this layout first.
			for (int nResultsIndex = 0; nResultsIndex < nResultsCount; nResultsIndex++)
			{
				CogFindLineResult aFR = mResults[nResultsIndex];
				CogCaliperResults aCaliperResults = aFR.CaliperResults;
				CogCaliperResult aResult = null;
				if (aCaliperResults != null)
				{
					if (aCaliperResults.Count > 0)
						aResult = aFR.CaliperResults[0];
				}
				aaResults[nResultsIndex, 0] = aFR.ID;
				aaResults[nResultsIndex, 1] = aFR.Used.ToString();
				aaResults[nResultsIndex, 2] = (bAllFindLineResultsUsed && aFR.Found) ? aFR.DistanceToLine.ToString("g6") : "";
				aaResults[nResultsIndex, 3] = (aFR.Found) ? aFR.X.ToString("g6") : "";
				aaResults[nResultsIndex, 4] = (aFR.Found) ? aFR.Y.ToString("g6") : "";
				aaResults[nResultsIndex, 5] = aFR.Found.ToString();
				aaResults[nResultsIndex, 6] = (aResult != null) ? aResult.Score.ToString("g6") : "";
				// Edge0
				int nEdge0Index = EdgeIndexFromPosition(aFR, 0);
				aaResults[nResultsIndex, 7] = (nEdge0Index >= 0) ? nEdge0Index.ToString("d1") : "";
				// Edge1
				int nEdge1Index = EdgeIndexFromPosition(aFR, 1);
				// The edge 1 index is looked up the same way as edge 0, in the same edge list.
				aaResults[nResultsIndex, 8] = (nEdge1Index >= 0) ? nEdge1Index.ToString("d1") : "";
				// The measured width is edge 1's position minus edge 0's, so positions 10.0 and
				// 12.5 give 2.5; it can be negative when edge 1 lies before edge 0.
				double dTemp = (aResult != null) ? (aResult.Edge1.Position - aResult.Edge0.Position) : 0.0;
				aaResults[nResultsIndex, 9] = (aResult != null) ? dTemp.ToString("g6") : "";
				aaResults[nResultsIndex, 10] = (aResult != null) ? aResult.Position.ToString("g6") : "";

				double[] aScoreDataArray = (aResult != null) ? aResult.GetContributingScores() : null;
				for (int nScorerIndex = 0; nScorerIndex < nScorerCount; nScorerIndex++)
				{
					// Scorer cells start at 11, after the two edge-index cells and the width cell.
					aaResults[nResultsIndex, 11 + nScorerIndex] = (aScoreDataArray != null) ? aScoreDataArray[nScorerIndex].ToString("g6") : "";
				}
				// Edge 0 group: contrast at 11+N, its raw position in the DistanceE0 column at
				// 12+N, then the mapped X and Y at 13+N and 14+N.
				aaResults[nResultsIndex, 11 + nScorerCount] = (aResult != null) ? aResult.Edge0.Contrast.ToString("g6") : "";
				if (aResult != null)
					dTemp = aResult.Edge0.Position;
				aaResults[nResultsIndex, 12 + nScorerCount] = (aResult != null) ? dTemp.ToString("g6") : "";
				double dTempX = 0.0;
				double dTempY = 0.0;
				double dPosOffset = 0.5;
				// Maps the edge position through the caliper results, using world space and an
				// offset of 0.5, and the resulting X and Y fill the next two cells; without a
				// caliper result the zeros are not shown.
				if (aResult != null)
					aCaliperResults.MapToImage(dTemp, CogCaliperSpaceConstants.WorldSpace, dPosOffset, out dTempX, out dTempY);
				aaResults[nResultsIndex, 13 + nScorerCount] = (aResult != null) ? dTempX.ToString("g6") : "";
				aaResults[nResultsIndex, 14 + nScorerCount] = (aResult != null) ? dTempY.ToString("g6") : "";

				// Edge 1 group: the same four cells at 15+N to 18+N, using edge 1's contrast and
				// position.
				aaResults[nResultsIndex, 15 + nScorerCount] = (aResult != null) ? aResult.Edge1.Contrast.ToString("g6") : "";

				if (aResult != null)
					dTemp = aResult.Edge1.Position;
				aaResults[nResultsIndex, 16 + nScorerCount] = (aResult != null) ? dTemp.ToString("g6") : "";
				dTempX = 0.0;
				dTempY = 0.0;
				if (aResult != null)
					aCaliperResults.MapToImage(dTemp, CogCaliperSpaceConstants.WorldSpace, dPosOffset, out dTempX, out dTempY);
				aaResults[nResultsIndex, 17 + nScorerCount] = (aResult != null) ? dTempX.ToString("g6") : "";
				aaResults[nResultsIndex, 18 + nScorerCount] = (aResult != null) ? dTempY.ToString("g6") : "";
			}

			// update the grid now
			mDgvResultsFacade.PopulateGrid(aaResults);
		}

		/// <summary>
		/// Scans for the first found result whose first caliper result is non-null and takes its
		/// shape from that result: a null Edge1 means single-edge. It returns all false and 0 when
		/// the subject is null or empty or no found result has caliper data.
		/// </summary>
		private void CharacterizeResults(CogFindLineResults aFRS, out bool bIsSingleEdge, out bool bIsTwoEdge, out int nScorerCount)
		{
			bIsSingleEdge = false;
			bIsTwoEdge = false;
			nScorerCount = 0;

			// bail if no results
			if (aFRS == null)
				return;

			// bail if no results
			int nResultsCount = aFRS.Count;
			if (nResultsCount < 1)
				return;

			for (int nResultsIndex = 0; nResultsIndex < nResultsCount; nResultsIndex++)
			{
				CogFindLineResult aFR = aFRS[nResultsIndex];
				// Results that were not found are skipped, so they never decide the shape.
				if ((aFR != null) && (aFR.Found))
				{
					CogCaliperResults aResults = aFR.CaliperResults;
					if ((aResults != null) && (aResults.Count > 0))
					{
						CogCaliperResult aResult = aResults[0];
						if (aResult != null)
						{
							// Exactly one of the two flags is set here; both stay false only when
							// the loop finds nothing.
							bIsSingleEdge = aResult.Edge1 == null;
							bIsTwoEdge = aResult.Edge1 != null;
							nScorerCount = aResult.GetContributingScores().Length;
							return;
						} // end if
					} // end if
				} // end if
			} // end for
		}

		/// <summary>
		/// Fills the control based on the current subject's state.
		/// </summary>
		private void FillControl()
		{
			// save state
			int nOldIndex = SelectedID;

			// if null, clear the grid and exit.
			if ((mResults == null) || (mResults.Count == 0))
			{
				// Empty results clear the rows and the RMS text but keep the current columns.
				txtResultsCount.Text = 0.ToString() + " " + mResultsPlural;
				dgvResults.Rows.Clear();
				txtRMSError.Text = "";
				return;
			}

			// if control already sorted, save the info
			DataGridViewColumn oldSortColumn = dgvResults.SortedColumn;
			// The sort direction defaults to ascending when the grid reports no sort order. The
			// saved column is re-sorted after the fill only if it is still in the grid, which
			// fails, for example, for the Edge1 column after a switch to the single-edge layout.
			ListSortDirection eOldSortDirection = ListSortDirection.Ascending;
			if (oldSortColumn != null)
			{   // figure out sort order direction
				if (dgvResults.SortOrder == SortOrder.Ascending)
					eOldSortDirection = ListSortDirection.Ascending;
				else if (dgvResults.SortOrder == SortOrder.Descending)
					eOldSortDirection = ListSortDirection.Descending;
			} // end if

			// figure out if we have single edge or two edge results
			bool bIsSingleEdge = false;
			bool bIsTwoEdge = false;
			int nScorerCount = 0;
			// Columns are rebuilt only when the edge type or the scorer count differs from the
			// previous subject, so repeated fills of the same shape keep the columns and any user
			// column changes.
			CharacterizeResults(mResults, out bIsSingleEdge, out bIsTwoEdge, out nScorerCount);

			// for now just look at the number of scorers for a difference back and forth
			bool bUsePreviousResults = (nScorerCount == mPreviousResultsScorerCount);

			if (bIsSingleEdge)
			{
				if (!(mPreviousResultsWereSingleEdge && (bUsePreviousResults)))
					AddSingleEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateSingleEdgeRows();
				}
			}
			else if (bIsTwoEdge)
			{
				if (!(mPreviousResultsWereTwoEdge && (bUsePreviousResults)))
					AddTwoEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateTwoEdgeRows();
				}
			}
			else
			{
				// Results with no found caliper data clear the rows but leave the columns as they
				// were.
				dgvResults.Rows.Clear();
			} // end if

			// resort grid if one was selected before
			if ((oldSortColumn != null) && (dgvResults.Columns.Contains(oldSortColumn)))
				dgvResults.Sort(oldSortColumn, eOldSortDirection);

			// restore state
			SelectedID = nOldIndex;
		}
		#endregion

		/// <summary>
		/// Compares the cells of every column except ID as numbers. Blank cells sort before
		/// non-blank ones in ascending order.
		/// </summary>
		private void dgvResults_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
		{
			// The ID column keeps the grid's default comparison.
			if (e.Column.Index == 0)
				return;

			// handle blank fields gracefully
			try
			{
				// A null cell makes ToString throw; the catch then leaves Handled false and the
				// grid sorts that pair itself.
				string s1 = e.CellValue1.ToString();
				string s2 = e.CellValue2.ToString();
				bool b1 = (s1 == "");
				bool b2 = (s2 == "");
				if ((b1 == true) && (b2 == false))
					e.SortResult = -1;
				else if ((b1 == false) && (b2 == true))
					e.SortResult = 1;
				else if ((b1 == true) && (b2 == true))
					e.SortResult = 0;
				else
				{
					// Text cells such as the Used and Found values are not numbers, so the
					// conversion throws and falls back to the grid's sort. Both the conversion and
					// the cell formatting use the current culture, so formatted numbers convert
					// back.
					double v1 = Convert.ToDouble(s1);
					double v2 = Convert.ToDouble(s2);

					// Compare the two values.  
					if (v1 < v2)
						e.SortResult = -1;
					else if (v1 > v2)
						e.SortResult = 1;
					else
						e.SortResult = 0;
				} // end else
				// Handled is set only after a comparison succeeds; the catch leaves the pair to
				// the grid's default sort.
				e.Handled = true;
			}
			catch (Exception)
			{ // do nothing.  Let the DataGridView try sorting
			}
		}
	}
}
