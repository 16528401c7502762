/*
 * Shows a set of caliper results in a read-only grid with one row per result, and puts a result
 * count in the text box above it. Setting Subject stores the results and rebuilds the grid through
 * FillControl. It then records the results' shape (single- or two-edge, and the scorer count), so
 * that the next assignment can reuse the current columns when the shape has not changed. The
 * column objects are created once in the constructor and added back in a fixed order. The populate
 * methods write row arrays whose column offsets must match that order. Grid selection changes and
 * SelectedID assignments both raise SelectedIDChanged, and an in-use flag keeps the setter's own
 * grid change from raising it twice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.Caliper;

namespace Cognex.VisionPro.Caliper.Implementation.Internal
{
	[ToolboxItem(false)]
	public class CogCaliperResultsCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Receives the result ID that is now selected, whether the user picked the row or
		/// SelectedID was assigned.
		/// </summary>
		public delegate void SelectedIDChangedDelegate (object sender, int newSelectedID);
		public event SelectedIDChangedDelegate SelectedIDChanged;

		/// <summary>
		/// Scorer columns are only ever added, never removed, so a later result set with fewer
		/// scorers reuses the first entries. Headers are the scoring-function label plus an index
		/// that starts at 0.
		/// </summary>
		readonly List<DataGridViewColumn> mScorerColumns = new List<DataGridViewColumn>();
		/// <summary>
		/// Null and empty both show an empty grid with a count of 0.
		/// </summary>
		CogCaliperResults mResults = null;
		/// <summary>
		/// Held while the SelectedID setter runs, so dgvResults_SelectionChanged ignores the grid
		/// selection changes the setter itself causes.
		/// </summary>
		CogInUseFlag mSelectedIDUpdatingFlag;
		/// <summary>
		/// Shape of the results assigned last; FillControl compares it with the new results to
		/// decide whether the columns must be rebuilt.
		/// </summary>
		bool mPreviousResultsWereSingleEdge;
		bool mPreviousResultsWereTwoEdge;
		int mPreviousResultsScorerCount;

		/// <summary>
		/// Creates columns, reads and writes the selected result ID, and bulk-fills rows for
		/// dgvResults.
		/// </summary>
		readonly CogResultsGridFacade mDgvResultsFacade;
		/// <summary>
		/// Each column object is kept for the life of the control and is added back to the grid
		/// whenever the layout is rebuilt.
		/// </summary>
		readonly DataGridViewColumn mIDCol;
		readonly DataGridViewColumn mScoreCol;
		readonly DataGridViewColumn mEdge0Col;
		readonly DataGridViewColumn mEdge1Col;
		readonly DataGridViewColumn mMeasuredWidthCol;
		readonly DataGridViewColumn mPositionCol;
		readonly DataGridViewColumn mXCol;
		readonly DataGridViewColumn mYCol;

		readonly DataGridViewColumn mContrastE0Col;
		readonly DataGridViewColumn mDistanceE0Col;
		readonly DataGridViewColumn mXE0Col;
		readonly DataGridViewColumn mYE0Col;

		readonly DataGridViewColumn mContrastE1Col;
		readonly DataGridViewColumn mDistanceE1Col;
		readonly DataGridViewColumn mXE1Col;
		readonly DataGridViewColumn mYE1Col;

		readonly string mResultsSingle;
		readonly string mResultsPlural;

		readonly string mColumnHeadID;
		readonly string mColumnHeadScore;
		readonly string mColumnHeadEdge0;
		readonly string mColumnHeadEdge1;
		readonly string mColumnHeadMeasuredWidth;
		readonly string mColumnHeadPosition;
		readonly string mColumnHeadX;
		readonly string mColumnHeadY;
		readonly string mColumnHeadScoringFunction;

		readonly string mColumnHeadContrastE0;
		readonly string mColumnHeadContrastE1;
		readonly string mColumnHeadDistanceE0;
		readonly string mColumnHeadDistanceE1;
		readonly string mColumnHeadXE0;
		readonly string mColumnHeadXE1;
		readonly string mColumnHeadYE0;
		readonly string mColumnHeadYE1;

		/// <summary>
		/// InitializeComponent must run before the facade is built because it creates dgvResults,
		/// and the header texts must be loaded before the columns that use them.
		/// </summary>
		public CogCaliperResultsCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// cache some values for speed
			mPreviousResultsWereSingleEdge = false;
			mPreviousResultsWereTwoEdge = false;
			mPreviousResultsScorerCount = 0;

			// control whether or not the selection update logic should be run
			mSelectedIDUpdatingFlag = new CogInUseFlag();

			// init resource text
			mResultsSingle = GetLocalText("RkCaliperResultsSingle");
			mResultsPlural = GetLocalText("RkCaliperTabCaptionResults");
			mColumnHeadID = GetLocalText("RkCaliperResultsColumnHeadID");
			mColumnHeadScore = GetLocalText("RkCaliperResultsColumnHeadScore");
			mColumnHeadEdge0 = GetLocalText("RkCaliperResultsColumnHeadEdge0");
			mColumnHeadEdge1 = GetLocalText("RkCaliperResultsColumnHeadEdge1");
			mColumnHeadMeasuredWidth = GetLocalText("RkCaliperResultsColumnHeadMeasuredWidth");
			mColumnHeadPosition = GetLocalText("RkCaliperScorerNamePosition");
			mColumnHeadX = GetLocalText("RkCaliperResultsColumnHeadX");
			mColumnHeadY = GetLocalText("RkCaliperResultsColumnHeadY");
			mColumnHeadScoringFunction = GetLocalText("RkCaliperResultsColumnHeadScoringFunction");
			mColumnHeadContrastE0 = GetLocalText("RkCaliperResultsColumnHeadContrastE0");
			mColumnHeadContrastE1 = GetLocalText("RkCaliperResultsColumnHeadContrastE1");
			mColumnHeadDistanceE0 = GetLocalText("RkCaliperResultsColumnHeadDistanceE0");
			mColumnHeadDistanceE1 = GetLocalText("RkCaliperResultsColumnHeadDistanceE1");
			mColumnHeadXE0 = GetLocalText("RkCaliperResultsColumnHeadXE0");
			mColumnHeadXE1 = GetLocalText("RkCaliperResultsColumnHeadXE1");
			mColumnHeadYE0 = GetLocalText("RkCaliperResultsColumnHeadYE0");
			mColumnHeadYE1 = GetLocalText("RkCaliperResultsColumnHeadYE1");

			mDgvResultsFacade = new CogResultsGridFacade(dgvResults, false);

			mIDCol = mDgvResultsFacade.CreateIDColumn(mColumnHeadID);
			mScoreCol = mDgvResultsFacade.CreateColumn(mColumnHeadScore);

			// The edge index columns are declared as int, which matches the int values that
			// EdgeIndexFromPosition returns; the other columns use the facade's default type.
			mEdge0Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge0, typeof(int));
			mEdge1Col = mDgvResultsFacade.CreateColumn(mColumnHeadEdge1, typeof(int));
			mMeasuredWidthCol = mDgvResultsFacade.CreateColumn(mColumnHeadMeasuredWidth);
			mPositionCol = mDgvResultsFacade.CreateColumn(mColumnHeadPosition);
			mXCol = mDgvResultsFacade.CreateColumn(mColumnHeadX, 75);
			mYCol = mDgvResultsFacade.CreateColumn(mColumnHeadY, 75);

			mContrastE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadContrastE0);
			mDistanceE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadDistanceE0);
			mXE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadXE0);
			mYE0Col = mDgvResultsFacade.CreateColumn(mColumnHeadYE0);

			mContrastE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadContrastE1);
			mDistanceE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadDistanceE1);
			mXE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadXE1);
			mYE1Col = mDgvResultsFacade.CreateColumn(mColumnHeadYE1);
		}

		string GetLocalText(string sKeyString)
		{
			// Looks up the key in the caliper controls resource set.
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.Caliper.Implementation.Resources.CogCaliperControlsResourceKeys), sKeyString);
		}

		protected void OnSelectedIDChanged(int val)
		{
			// Raises the event only when there is at least one subscriber.
			if (SelectedIDChanged != null)
				SelectedIDChanged(this, val);
		}

		#region Public Properties
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CogCaliperResults Subject
		{
			get
			{
				return mResults;
			}
			// The order matters here: FillControl must still see the previous shape to decide on
			// rebuilding, so the new shape is recorded only after it runs.
			set
			{
				mResults = value;

				FillControl();
				CharacterizeResults(value, out mPreviousResultsWereSingleEdge, out mPreviousResultsWereTwoEdge, out mPreviousResultsScorerCount);
			}
		}

		public int SelectedID
		{
			get
			{
				return mDgvResultsFacade.SelectedResultID;
			}
			// Does nothing when the grid has no rows or when the value is already selected, so the
			// event fires only on a real change.
			set
			{
				using (mSelectedIDUpdatingFlag.StartUsing())
				{
					if (dgvResults.Rows.Count < 1)
						return;

					int nPrev = SelectedID;
					if (value == nPrev)
						return;

					mDgvResultsFacade.SelectedResultID = value;
					this.OnSelectedIDChanged(value);
				}
			}
		}
		#endregion

		private void dgvResults_SelectionChanged(object sender, System.EventArgs e)
		{
			// Skips changes made by the SelectedID setter, and changes made while there are no
			// results, such as when rows are cleared.
			if (mSelectedIDUpdatingFlag.InUse)
				return;

			if (mResults == null)
				return;

			int nVal = this.SelectedID;
			this.OnSelectedIDChanged(nVal);
		}

		/// <summary>
		/// Does a linear search for the first edge in the full edge list whose position exactly
		/// equals dPos, using double equality, and returns -1 if none matches. For example, edge
		/// positions [10.0, 25.5, 40.0] with dPos 25.5 give 1. It also returns -1 when there are no
		/// results, even if edges exist.
		/// </summary>
		int EdgeIndexFromPosition(double dPos)
		{
			if (mResults == null)
				return -1;

			if (mResults.Count < 1)
				return -1;

			CogCaliperEdges edges = mResults.Edges;
			int nCount = edges.Count;

			for (int i = 0; i < nCount; i++)
			{
				if (edges[i].Position == dPos)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// A column taken out of the grid by Clear still holds its old display index. Resetting it
		/// to -1 lets each re-added column take its place from the order of the Add calls.
		/// </summary>
		void ResetCachedColumnIndices()
		{
			mIDCol.DisplayIndex = -1;
			mScoreCol.DisplayIndex = -1;
			mEdge0Col.DisplayIndex = -1;
			mEdge1Col.DisplayIndex = -1;
			mMeasuredWidthCol.DisplayIndex = -1;
			mPositionCol.DisplayIndex = -1;
			mXCol.DisplayIndex = -1;
			mYCol.DisplayIndex = -1;
			mContrastE0Col.DisplayIndex = -1;
			mDistanceE0Col.DisplayIndex = -1;
			mXE0Col.DisplayIndex = -1;
			mYE0Col.DisplayIndex = -1;
			mContrastE1Col.DisplayIndex = -1;
			mDistanceE1Col.DisplayIndex = -1;
			mXE1Col.DisplayIndex = -1;
			mYE1Col.DisplayIndex = -1;

			foreach (DataGridViewColumn col in mScorerColumns)
			{
				col.DisplayIndex = -1;
			}
		}

		/// <summary>
		/// Builds the layout ID, Score, Edge0, Position, X, Y, then one column per scorer, then
		/// Contrast E0, which gives 7 + n columns. The scorer count n comes from the first result
		/// only.
		/// </summary>
		void AddSingleEdgeColumns()
		{
			if (mResults == null)
				return;

			if (mResults.Count < 1)
				return;

			int nScoreCount = mResults[0].GetContributingScores().Length;
			while (mScorerColumns.Count < nScoreCount)
			{
				mScorerColumns.Add(mDgvResultsFacade.CreateColumn(mColumnHeadScoringFunction + " " + mScorerColumns.Count.ToString()));
			}

			DataGridViewColumnCollection columns = dgvResults.Columns;
			// Clearing first frees the reused column objects so they can be added again.
			columns.Clear();
			this.ResetCachedColumnIndices();
			columns.Add(mIDCol);
			columns.Add(mScoreCol);
			columns.Add(mEdge0Col);
			columns.Add(mPositionCol);
			columns.Add(mXCol);
			columns.Add(mYCol);
			for (int i = 0; i < nScoreCount; i++)
			{
				columns.Add(mScorerColumns[i]);
			}
			columns.Add(mContrastE0Col);
		}

		/// <summary>
		/// Column indices here must match the order set by AddSingleEdgeColumns. For example, with
		/// n = 3 scorers the scores go to columns 6 to 8 and the contrast goes to column 9.
		/// </summary>
		void PopulateSingleEdgeRows()
		{
			if (mResults == null)
				return;

			int nResultsCount = mResults.Count;
			// A count of 1 uses the singular label, and any other count uses the plural label.
			txtResultsCount.Text = nResultsCount.ToString() + " " + ((nResultsCount == 1) ? mResultsSingle : mResultsPlural);
			if (mResults.Count < 1)
				return;

			int nScoreCount = mResults[0].GetContributingScores().Length;

			// The array width comes from the grid's current columns, so the columns for this shape
			// must already be in place.
			object[,] rowData = new object[mResults.Count, dgvResults.Columns.Count];
			for (int i = 0; i < nResultsCount; i++)
			{
				CogCaliperResult result = mResults[i];
				rowData[i, 0] = result.ID;
				rowData[i, 1] = result.Score;
				rowData[i, 2] = EdgeIndexFromPosition(result.Edge0.Position);
				rowData[i, 3] = result.Position;

				// x and y coordinates
				double xCoordinate, yCoordinate;
				// Maps the result position from measure space to image coordinates for the X and Y
				// columns.
				mResults.MapToImage(result.Position, CogCaliperSpaceConstants.MeasureSpace, 0.5d, out xCoordinate, out yCoordinate);
				rowData[i, 4] = xCoordinate;
				rowData[i, 5] = yCoordinate;

				double[] contributing_scores = result.GetContributingScores();
				for (int j = 0; j < nScoreCount; j++)
					rowData[i, 6 + j] = contributing_scores[j];

				rowData[i, 6 + nScoreCount] = result.Edge0.Contrast;
			}

			mDgvResultsFacade.PopulateGrid(rowData);
		}

		/// <summary>
		/// Builds ID, Score, Edge0, Edge1, MeasuredWidth, Position, X, Y, then the scorers, then
		/// four columns for each edge (contrast, distance, X, Y), which gives 16 + n columns.
		/// </summary>
		void AddTwoEdgeColumns()
		{
			if (mResults == null)
				return;

			if (mResults.Count < 1)
				return;

			int nScoreCount = mResults[0].GetContributingScores().Length;
			while (mScorerColumns.Count < nScoreCount)
			{
				mScorerColumns.Add(mDgvResultsFacade.CreateColumn(mColumnHeadScoringFunction + " " + mScorerColumns.Count.ToString()));
			}

			DataGridViewColumnCollection columns = dgvResults.Columns;
			columns.Clear();

			this.ResetCachedColumnIndices();

			columns.Add(mIDCol);
			columns.Add(mScoreCol);

			columns.Add(mEdge0Col);
			columns.Add(mEdge1Col);
			columns.Add(mMeasuredWidthCol);
			columns.Add(mPositionCol);
			columns.Add(mXCol);
			columns.Add(mYCol);

			for (int i = 0; i < nScoreCount; i++)
			{
				columns.Add(mScorerColumns[i]);
			}

			columns.Add(mContrastE0Col);
			columns.Add(mDistanceE0Col);
			columns.Add(mXE0Col);
			columns.Add(mYE0Col);

			columns.Add(mContrastE1Col);
			columns.Add(mDistanceE1Col);
			columns.Add(mXE1Col);
			columns.Add(mYE1Col);
		}

		void PopulateTwoEdgeRows()
		{
			if (mResults == null)
				return;

			int nResultsCount = mResults.Count;
			txtResultsCount.Text = nResultsCount.ToString() + " " + ((nResultsCount == 1) ? mResultsSingle : mResultsPlural);
			if (mResults.Count < 1)
				return;

			int nScoreCount = mResults[0].GetContributingScores().Length;

			object[,] rowData = new object[mResults.Count, dgvResults.Columns.Count];
			for (int i = 0; i < nResultsCount; i++)
			{
				CogCaliperResult result = mResults[i];
				rowData[i, 0] = result.ID;
				rowData[i, 1] = result.Score;
				rowData[i, 2] = EdgeIndexFromPosition(result.Edge0.Position);
				rowData[i, 3] = EdgeIndexFromPosition(result.Edge1.Position);

				// The width is Edge1's position minus Edge0's position; for example, 30.5 - 12.0
				// gives 18.5.
				rowData[i, 4] = result.Edge1.Position - result.Edge0.Position;
				rowData[i, 5] = result.Position;

				// x and y coordinates
				double xCoordinate, yCoordinate;
				mResults.MapToImage(result.Position, CogCaliperSpaceConstants.MeasureSpace, 0.5d, out xCoordinate, out yCoordinate);
				rowData[i, 6] = xCoordinate;
				rowData[i, 7] = yCoordinate;

				double[] contributing_scores = result.GetContributingScores();
				for (int j = 0; j < nScoreCount; j++)
					rowData[i, 8 + j] = contributing_scores[j];

				rowData[i, 8 + nScoreCount] = result.Edge0.Contrast;

                // Each distance column gets that edge's measure-space position itself. With n = 2,
                // edge 0 fills columns 10 to 13 and edge 1 fills columns 14 to 17, the last of the
                // 18 columns.
                double px, py;
                // x and y coordinates for edge 0
                px = result.Edge0.Position;
                rowData[i, 9 + nScoreCount] = px;
                mResults.MapToImage(px, CogCaliperSpaceConstants.MeasureSpace, 0.5d, out xCoordinate, out yCoordinate);
                rowData[i, 10 + nScoreCount] = xCoordinate;
                rowData[i, 11 + nScoreCount] = yCoordinate;

                // contrast, px and x and y coordinates for edge 1
                rowData[i, 12 + nScoreCount] = result.Edge1.Contrast;
                py = result.Edge1.Position;
                rowData[i, 13 + nScoreCount] = py;
                mResults.MapToImage(py, CogCaliperSpaceConstants.MeasureSpace, 0.5d, out xCoordinate, out yCoordinate);
                rowData[i, 14 + nScoreCount] = xCoordinate;
                rowData[i, 15 + nScoreCount] = yCoordinate;
			}

			mDgvResultsFacade.PopulateGrid(rowData);
		}

		/// <summary>
		/// Judges the shape from the first result alone: a null Edge1 means single-edge and
		/// anything else means two-edge. Null or empty results give false, false and 0.
		/// </summary>
		void CharacterizeResults(CogCaliperResults aResults, out bool bIsSingleEdge, out bool bIsTwoEdge, out int nScorerCount)
		{
			bIsSingleEdge = false;
			bIsTwoEdge = false;
			nScorerCount = 0;
			if (aResults == null)
				return;

			if (aResults.Count < 1)
				return;

			bIsSingleEdge = (aResults[0].Edge1 == null);
			bIsTwoEdge = (aResults[0].Edge1 != null);
			nScorerCount = aResults[0].GetContributingScores().Length;
		}

		void FillControl()
		{
			// Read before the rows are replaced, so the same result can be selected again
			// afterwards.
			int nSelectedID = this.SelectedID;

			if ((mResults == null) || (mResults.Count == 0))
			{
				txtResultsCount.Text = 0.ToString() + " " + mResultsPlural;
				dgvResults.Rows.Clear();
				return;
			}

			// The sort column and direction are saved so the new rows can be sorted the same way
			// as the old ones.
			DataGridViewColumn colSorting = dgvResults.SortedColumn;
			ListSortDirection nSortDirection = ListSortDirection.Ascending;
			if (colSorting != null)
			{
				if (dgvResults.SortOrder == SortOrder.Ascending)
					nSortDirection = ListSortDirection.Ascending;
				else if (dgvResults.SortOrder == SortOrder.Descending)
					nSortDirection = ListSortDirection.Descending;
			}

			bool bCurrentResultsAreSingleEdge, bCurrentResultsAreTwoEdge;
			int nCurrentScorerCount;
			CharacterizeResults(mResults, out bCurrentResultsAreSingleEdge, out bCurrentResultsAreTwoEdge, out nCurrentScorerCount);
			// The columns are rebuilt when the edge kind changes or when the scorer count differs;
			// for example, two-edge with 2 scorers followed by two-edge with 3 scorers forces a
			// rebuild.
			bool bCachedColumnsOK = (nCurrentScorerCount == mPreviousResultsScorerCount);

			if (bCurrentResultsAreSingleEdge)
			{
				if (!(mPreviousResultsWereSingleEdge && bCachedColumnsOK))
					AddSingleEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateSingleEdgeRows();
				}
			}
			else if (bCurrentResultsAreTwoEdge)
			{
				if (!(mPreviousResultsWereTwoEdge && bCachedColumnsOK))
					AddTwoEdgeColumns();
				using (mDgvResultsFacade.StartUsingDataGridView())
				{
					PopulateTwoEdgeRows();
				}
			}
			else
				dgvResults.Rows.Clear();

			// Because the column objects are reused, the saved column can still be found after a
			// rebuild; it is skipped when it is no longer in the new layout, such as a scorer
			// column that is not present.
			if ((colSorting != null) && dgvResults.Columns.Contains(colSorting))
				dgvResults.Sort(colSorting, nSortDirection);

			// Has no effect if that ID is already selected, and raises SelectedIDChanged only if
			// the selection actually moves.
			SelectedID = nSelectedID;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the designer container; the finalizer path goes
			// straight to the base class.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.txtResultsCount = new System.Windows.Forms.TextBox();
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
            this.dgvResults.Location = new System.Drawing.Point(0, 22);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            this.dgvResults.Size = new System.Drawing.Size(481, 306);
            this.dgvResults.TabIndex = 0;
            this.dgvResults.SelectionChanged += new System.EventHandler(this.dgvResults_SelectionChanged);
            // 
            // txtResultsCount
            // 
            this.txtResultsCount.BackColor = System.Drawing.SystemColors.Control;
            this.txtResultsCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResultsCount.Location = new System.Drawing.Point(5, 5);
            this.txtResultsCount.Name = "txtResultsCount";
            this.txtResultsCount.Size = new System.Drawing.Size(120, 13);
            this.txtResultsCount.TabIndex = 2;
            // 
            // CogCaliperResultsCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtResultsCount);
            this.Controls.Add(this.dgvResults);
            this.Name = "CogCaliperResultsCtrl";
            this.Size = new System.Drawing.Size(481, 328);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Read-only grid that holds one row per result; its SelectionChanged event is wired to
		/// dgvResults_SelectionChanged.
		/// </summary>
		private System.Windows.Forms.DataGridView dgvResults;
		/// <summary>
		/// Shows the result count followed by the singular or plural label.
		/// </summary>
		private System.Windows.Forms.TextBox txtResultsCount;
		#endregion
	}
}
