using System;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.PixelMap.Implementation;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.PixelMap.Implementation.Resources;

namespace Cognex.VisionPro.PixelMap
{
    // This grid is used to edit the "anchor" points in a pixel map, whether signed or
    // unsigned. Note that the column titled "InputAbs" corresponds to "XAbs" in the
    // underlying ReferencePoint class and the column titled "OutputAbs" corresponds to
    // "YAbs".
    internal class CogPixelMapEditGrid : CogEditGrid
	{
        /// <summary>
        /// Reentrancy guard shared by pmp_Changed and mDgv_SelectionChanged. Each side sets
        /// selection on the other only while holding it and skips work if it is already held, so
        /// selection changes do not bounce between grid and subject.
        /// </summary>
        private CogInUseFlag mMeOrOtherFlag = new CogInUseFlag();
		/// <summary>
		/// Defaults used only until a subject is bound; InitializeFromSubject replaces the column
		/// maxima with the subject's values.
		/// </summary>
		private int mMaxInGrey = 65536 ;
		private int mMaxOutGrey = 256 ;
		private DataGridView mDgv ;
        private CogGridViewCogNumericUpDownColumn mColInputRel = new CogGridViewCogNumericUpDownColumn() ;
        private CogGridViewCogNumericUpDownColumn mColOutputRel = new CogGridViewCogNumericUpDownColumn() ;
        private CogGridViewCogNumericUpDownColumn mColInputAbs = new CogGridViewCogNumericUpDownColumn() ;
        private CogGridViewCogNumericUpDownColumn mColOutputAbs = new CogGridViewCogNumericUpDownColumn() ;
        private System.ComponentModel.IContainer components;

        public CogPixelMapEditGrid()
        {
            InitializeComponent();
            CogGridViewTextBoxColumn colPoints = new CogGridViewTextBoxColumn() ;
            
            // Get a reference to the standard data grid view.
            mDgv = DataGridView ;
			mDgv.RowHeadersVisible = false ;
			mDgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			mDgv.RowTemplate.Height = 20 ;
            mDgv.RowTemplate.Resizable = DataGridViewTriState.False ;
            mDgv.AutoGenerateColumns = false;
			mDgv.MultiSelect = false;
            mDgv.ShowCellToolTips = false;
			mDgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect ;
			mDgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;

            // Insert the Points column before the Input column.
            mDgv.Columns.Insert(0, colPoints) ;

            // Insert the 4 columns I/O abs/rel.  We need to store the
            // added column information, because we want to play with
            // their range member.
            mDgv.Columns.Insert(1, mColInputRel) ;
            mDgv.Columns.Insert(2, mColOutputRel) ;
            mDgv.Columns.Insert(3, mColInputAbs) ;
            mDgv.Columns.Insert(4, mColOutputAbs) ;

            // Add custom event handlers.
            mDgv.SelectionChanged += new EventHandler(mDgv_SelectionChanged) ;
            mDgv.CurrentCellChanged += new EventHandler(mDgv_CurrentCellChanged) ;
            mDgv.RowsAdded += new DataGridViewRowsAddedEventHandler(mDgv_RowsAdded) ;
            mDgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(mDgv_RowsRemoved) ;

			// Make the Points column.
			colPoints.HeaderText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderPoints") ;
            colPoints.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
            colPoints.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control ;
			colPoints.Width = 50 ;
            colPoints.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colPoints.ToolTipText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderPointsTip");

            // Prepare columns for the x/y columns.  We need to do some
            // customization on each.
            mColInputRel.ValueType = typeof(double) ;
            mColInputRel.Minimum = 0.0; 
            mColInputRel.Maximum = 1.0; 
            mColInputRel.Increment = 0.05; 
            mColInputRel.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
            mColInputRel.HeaderText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderInputRel") ;
            mColInputRel.Path = "X" ;
            mColInputRel.Electric = true ;
            mColInputRel.ToolTipText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderInputRelTip");
            mColInputRel.SubjectInUseMode = CogSubjectInUseModeConstants.None;

            mColOutputRel.ValueType = typeof(double) ;
            mColOutputRel.Minimum = 0.0; 
            mColOutputRel.Maximum = 1.0; 
            mColOutputRel.Increment = 0.05; 
            mColOutputRel.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
            mColOutputRel.HeaderText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderOutputRel") ;
            mColOutputRel.Path = "Y" ;
            mColOutputRel.Electric = true ;
            mColOutputRel.ToolTipText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderOutputRelTip");
            mColOutputRel.SubjectInUseMode = CogSubjectInUseModeConstants.None;

            mColInputAbs.ValueType = typeof(int) ;
            mColInputAbs.Minimum = 0.0; 
            mColInputAbs.Maximum = mMaxInGrey; // not zero-based; changed later, below
            mColInputAbs.Increment = 1.0; 
            mColInputAbs.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
            mColInputAbs.HeaderText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderInputAbs") ;
            mColInputAbs.Path = "XAbs" ;
            mColInputAbs.Electric = true ;
            mColInputAbs.ToolTipText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderInputAbsTip");
            mColInputAbs.SubjectInUseMode = CogSubjectInUseModeConstants.None;

            mColOutputAbs.ValueType = typeof(int) ;
            mColOutputAbs.Minimum = 0.0; 
            mColOutputAbs.Maximum = mMaxOutGrey; // not zero-based; changed later, below
            mColOutputAbs.Increment = 1.0; 
            mColOutputAbs.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter ;
            mColOutputAbs.HeaderText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderOutputAbs") ;
            mColOutputAbs.Path = "YAbs" ;
            mColOutputAbs.Electric = true ;
            mColOutputAbs.ReadOnly = false ;
            mColOutputAbs.ToolTipText = CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkHeaderOutputAbsTip");
            mColOutputAbs.SubjectInUseMode = CogSubjectInUseModeConstants.None;

            // Get notified when the subject gets changed, and attach methods
            // to it as appropriate.
            base.SubjectChanging += new EventHandler(CogPixelMapEditGrid_SubjectChanging);
            base.SubjectChanged += new EventHandler(CogPixelMapEditGrid_SubjectChanged);
        }

        // Methods to manage subject binding.
        private void CogPixelMapEditGrid_SubjectChanging(object sender, EventArgs e)
        {
            CogPixelMapPrivate pmp = Subject as CogPixelMapPrivate ;
            if (pmp != null)
                pmp.Changed -= pmp_Changed ;
        }

        private void CogPixelMapEditGrid_SubjectChanged(object sender, EventArgs e)
        {
            CogPixelMapPrivate pmp = Subject as CogPixelMapPrivate ;
            if (pmp != null)
                pmp.Changed += pmp_Changed ;
        }

        // Updates the controls when the runtime subject state changes.
        void pmp_Changed(object sender, CogChangedEventArgs e)
        {
            // Changed may be raised off the UI thread. Re-enter this handler on the UI thread with
            // the same arguments and stop here, because the grid may only be touched on that
            // thread.
            if (InvokeRequired)
            {
                Invoke(new CogChangedEventHandler(pmp_Changed),
                    new object[] {sender, e}) ;
                return ;
            }

            CogPixelMapPrivate pmp = sender as CogPixelMapPrivate ;
            // Selection is copied from the subject only for changes with the 16 bit set, and only
            // when this grid is not already pushing its own selection into the subject.
            if (((e.StateFlags & 16L) != 0) && 
                (mMeOrOtherFlag.InUse == false))
            {
                using (mMeOrOtherFlag.StartUsing())
                {
                    // A negative index means nothing is selected in the map, so any selected row
                    // is deselected instead.
                    int selIdx = pmp.SelectedIndex ;
                    if (selIdx >= 0)
                        mDgv.Rows[selIdx].Selected = true ;
                    else
                    {
                        if (mDgv.SelectedRows.Count > 0) 
                            mDgv.SelectedRows[0].Selected = false ;
                    }
                }
            }
            
            // If there is a paste going on, then make sure nothing in the grid is selected.
            // Do this last because it gets overridden otherwise.
            if (((e.StateFlags & 2L) != 0) ||
                ((e.StateFlags & 4L) != 0))
                mDgv.CurrentCell = null ;
        }

        // Code that causes the row numbers to always be correct.
		private void mDgv_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			PopulateRowNumbers();
		}
		private void mDgv_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			PopulateRowNumbers();
		}

        // Code to update the SelectedIndex.
        private void mDgv_SelectionChanged(object sender, EventArgs e)
        {
            // Skipped while pmp_Changed is applying the subject's selection; otherwise that change
            // would be written straight back to the subject.
            if (!mMeOrOtherFlag.InUse)
            {
                using (mMeOrOtherFlag.StartUsing())
                {
                    CogPixelMapPrivate pmp = Subject as CogPixelMapPrivate ;
                    int selIdx = -1 ;
                    if (mDgv.SelectedRows.Count > 0)
                        selIdx = mDgv.SelectedRows[0].Index ;
                    // don't set the selection if the grid is invisible
                    // all cells will be selected due to visibility change
                    if (mDgv.Visible)
                        pmp.SelectedIndex = selIdx ;
                }
            }
        }

        // Code to set the bounds for all of the grid controls.
        private void mDgv_CurrentCellChanged(object sender, EventArgs e)
        {
            // Narrows the editable range of the current cell's column to what keeps input values
            // ordered. For example, with inputs 0.2, 0.5 and 0.8 and row 1 current, InputRel is
            // limited to 0.2 through 0.8.
            if (mDgv.CurrentCell != null)
            {
                // Get the pixel map object and the point index and column index.
                CogPixelMapPrivate pmp = (CogPixelMapPrivate)Subject ;
                int idx = mDgv.CurrentCell.RowIndex ;
                int col = mDgv.CurrentCell.ColumnIndex ;

                // The columns for rel/abs input coordinates
                // are limited by the adjacent values.  The abs/rel output
                // coordinates are limited only by the maxima.
                double lowBnd, highBnd ;
                int absLowBnd, absHighBnd ;

                // The first row is bounded below by 0 instead of a previous point.
                if (idx > 0)
                {
                    lowBnd = pmp.PixelMap.GetReferencePointInput(idx-1) ;
                    absLowBnd = pmp.PixelMap.GetReferencePointInputAbsolute(idx-1) ;
                }
                else if (idx == 0)
                {
                    lowBnd = 0.0 ;
                    absLowBnd = 0 ;
                }
                else
                {
                    return ;
                }
                // The last row is bounded above by 1.0 (relative) and pmp.MaxInGrey - 1 (absolute,
                // zero-based) instead of a next point.
                if (idx < pmp.Count-1)
                {
                    highBnd = pmp.PixelMap.GetReferencePointInput(idx+1) ;
                    absHighBnd = pmp.PixelMap.GetReferencePointInputAbsolute(idx+1) ;
                }
                else if (idx == pmp.Count-1)
                {
                    highBnd = 1.0 ;
                    absHighBnd = pmp.MaxInGrey - 1 ;
                }
                else
                {
                    // A row past the map's last point leaves every bound as it was.
                    return ;
                }

                // These indices follow the insertion order in the constructor: 1 InputRel, 2
                // OutputRel, 3 InputAbs, 4 OutputAbs. Reordering those inserts requires changing
                // the cases here.
                switch (col)
                {
                    case 1 :
                        // mColInputRel
                        mColInputRel.Minimum = lowBnd ;
                        mColInputRel.Maximum = highBnd ;
                        break ;
                    case 3 :
                        // mColInputAbs
                        mColInputAbs.Minimum = absLowBnd ;
                        mColInputAbs.Maximum = absHighBnd ;
                        break ;
                    case 2: 
                        // mColOutputRel
                        break ;
                    // Output values are not ordered between points, so only the maximum is set and
                    // the minimum stays 0.
                    case 4 :
                        // mColOutputAbs.
                        mColOutputAbs.Maximum = pmp.MaxOutGrey - 1 ;
                        break ;
                }
            }
        }

        // Initializes the datasource for the contents of the grid.
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            
            PopulateRowNumbers();

            CogPixelMapPrivate pmp = (CogPixelMapPrivate) Subject;
            if (pmp != null)
            {
                // For example, a MaxInGrey of 256 gives a largest editable input of 255.
                mColInputAbs.Maximum = pmp.MaxInGrey - 1; // zero-based
                mColOutputAbs.Maximum = pmp.MaxOutGrey - 1; //zero-based
            }
        }

        // Overridden to allow us to create the table menus.
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            SetUpAddMenu();
        }

        // Fills in the row #s in the first column.
		private void PopulateRowNumbers()
		{
			int rows = mDgv.RowCount;
			for (int i = 0; i < rows; i++)
			{
				mDgv.Rows[i].Cells[0].Value = i.ToString() ;
			}
			// A lone row is selected explicitly. That raises SelectionChanged, which sets the
			// subject's SelectedIndex to 0.
			if (rows == 1)
				mDgv.Rows[0].Selected = true ;
		}
		private void SetUpAddMenu()
		{
            ContextMenuStrip m = new ContextMenuStrip();
            m.ShowImageMargin = false;
			m.Items.Add(CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkInsertPoint"), null, InsertReferencePoint);
			m.Items.Add(CogLocalizer.GetString(typeof(CogPixelMapControlsResourceKeys), "RkAddPoint"), null, AppendReferencePoint);
			AdditionMenu = m;
		}

		// Method called to support addition of a point via the table menu.  We
		// insert the new point before the current row (or the first row), halfway
		// between that point and the previous one (or the origin); if no points
		// exist, the new point is added halfway between the origin and (1, 1).
		private void InsertReferencePoint(object sender, EventArgs e)
		{
			// The defaults are the origin and (1, 1). When no points exist, the new point is
			// therefore (0.5, 0.5).
			double lowInX = (double)0.0, lowInY = (double)0.0, hiInX = (double)1, hiInY = (double)1 ;
            int index = 0 ;

			if (Subject == null)
				return ;

			double inX, inY ;
			bool foundOne = false ;
			CogPixelMap cpm = ((CogPixelMapPrivate)Subject).PixelMap;
			if (cpm.NumReferencePoints > 0)
			{
                // With no current row, index stays 0 and the point is inserted before the first
                // row.
                DataGridViewRow r = mDgv.CurrentRow ;
                if (r != null)
                    index = r.Index;
                
                if (index == 0)
                {
					cpm.GetReferencePoint(0, out hiInX, out hiInY);
					foundOne = true ;
                }
                else
                {
                    cpm.GetReferencePoint(index-1, out lowInX, out lowInY);
                    cpm.GetReferencePoint(index, out hiInX, out hiInY);
                    foundOne = true ;
                }
			}
			
			// For example, with points (0.2, 0.3) and (0.6, 0.7) at rows 1 and 2, and row 2
			// current, this gives (0.4, 0.5). It is inserted at index 2, which pushes the old row
			// 2 down.
			inX = (lowInX+hiInX)/2 ;
			inY = (lowInY+hiInY)/2 ;

			ReferencePoint newr ;
			newr = new ReferencePoint(inX, inY);
			// Copied from the subject so the new point uses the same grey ranges as the rest of
			// the map.
			newr.MaxInGrey = ((CogPixelMapPrivate) Subject).MaxInGrey ;
			newr.MaxOutGrey = ((CogPixelMapPrivate) Subject).MaxOutGrey ;

			// Now add
			if (foundOne)
                base.InsertNewItemSafely(newr, index) ;
			else
				base.AddNewItemSafely(newr) ;

			// Reset the select mode that was reset by the InsertNewItemSafely().
			mDgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect ;
		}

		// Method called to support addition of a point via the table menu.  We
		// add the point to the end of the table.
		private void AppendReferencePoint(object sender, EventArgs e)
		{
			double lowInX = (double)0.0, lowInY = (double)0.0, hiInX = (double)1, hiInY = (double)1 ;

			if (Subject == null)
				return ;

			double inX, inY ;
		
			CogPixelMap cpm = ((CogPixelMapPrivate)Subject).PixelMap;
			if (cpm.NumReferencePoints > 0)
				cpm.GetReferencePoint(cpm.NumReferencePoints-1, out lowInX, out lowInY);

			// This is halfway between the last point and (1, 1). For example, a last point of
			// (0.8, 0.6) gives (0.9, 0.8). With no points, it gives (0.5, 0.5).
			inX = (lowInX+hiInX)/2 ;
			inY = (lowInY+hiInY)/2 ;

			// Create and set up the new refernece point.
			ReferencePoint newr ;
			newr = new ReferencePoint(inX, inY);
			newr.MaxInGrey = ((CogPixelMapPrivate) Subject).MaxInGrey ;
			newr.MaxOutGrey = ((CogPixelMapPrivate) Subject).MaxOutGrey ;

			// Now append
			base.AddNewItemSafely( newr) ;
		}

        // Make sure the selection handler gets removed (just in case).
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches the handlers that read the subject, so that grid events raised during
            // teardown do not reach them.
            mDgv.SelectionChanged -= new EventHandler(mDgv_SelectionChanged);
            mDgv.CurrentCellChanged -= new EventHandler(mDgv_CurrentCellChanged);
            
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
