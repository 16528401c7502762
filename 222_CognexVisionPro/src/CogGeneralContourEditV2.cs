/*
 * Edits a general contour through a grid with one row per segment, showing flags and endpoints,
 * and a group box below for the highlighted segment's type, endpoints, midpoint and ellipse
 * fraction. The grid is bound to CogContourPrivate, a collection that holds a CogContourSegment
 * copy of each contour segment. Edits flow both ways: grid edits are written into the contour, and
 * contour events are forwarded from the outer control into that collection. A shared in-use flag
 * stops each side from echoing the other's change back. Selecting a row sets the contour's
 * HighlightIndex, which drives the segment editor and move enablement; a HighlightIndex change in
 * the contour selects the matching row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Editor control whose Subject is a CogGeneralContour; the constructors build the grid columns
    /// and menus, and InitializeFromSubject rebuilds the grid's collection each time a new subject
    /// arrives.
    /// </summary>
    [ToolboxItem(true)]
	[ToolboxBitmap(typeof(CogGeneralContourEditV2), "Bitmaps.CogGeneralContourEditV2.bmp")]
	public class CogGeneralContourEditV2 : CogShapeEditControlBaseV2
	{
        /// <summary>
        /// Builds the control with the subject not in use and without delegate queuing.
        /// </summary>
        public CogGeneralContourEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// Held while RefreshSegmentTypeEditor sets cbSegmentType from code, so
        /// cbSegmentType_SelectedIndexChanged sees InUse and does not replace the highlighted
        /// segment with one of the same type.
        /// </summary>
        private CogInUseFlag SegmentTypeComboInUse = new CogInUseFlag();
        /// <summary>
        /// The initializing flag stays true for the whole constructor, so selection events raised
        /// while columns and rows are set up skip RefreshSegmentTypeEditor.
        /// </summary>
        public CogGeneralContourEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(subjectInUse, enableDelegateQueuing)
        {
            initializing = true;

            // Must call InitializeComponent first.
            // InitializeComponent calls property handlers on some controls that we will
            // override when we call SubjectInUse in the constructor.
            // Before InitializeComponent, SubjectInUse cannot be called.
            InitializeComponent();

            // The grid and the space-name editor take this control's queuing and in-use settings
            // before they are registered.
            cogContourEditGrid.EnableDelegateQueuing = EnableDelegateQueuing;
            cogContourEditGrid.SubjectInUse = SubjectInUse;
            RegisterComponent( cogContourEditGrid );

            ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = EnableDelegateQueuing;
            ctrlSelectedSpaceNameEditV2.SubjectInUse = SubjectInUse;
            RegisterComponent( ctrlSelectedSpaceNameEditV2 );

            // Set up all of the necessary stuff for the grid edit.
            mTxtN = new DataGridViewTextBoxColumn();
            // The seven columns are created here; their insertion order below fixes their indexes,
            // and other methods read cells by index.
            mStartX = new CogGridViewCogNumericUpDownColumn();
            mStartY = new CogGridViewCogNumericUpDownColumn();
            mEndX = new CogGridViewCogNumericUpDownColumn();
            mEndY = new CogGridViewCogNumericUpDownColumn();
            mStartFlags = new CogGridViewComboBoxColumn();
            mEndFlags = new CogGridViewComboBoxColumn();

            // Starts with the tool strip forced off; SetupEnablement recomputes this once a
            // subject and in-use state are known.
            cogContourEditGrid.ForceDisableToolStrip = true;

            // mCGV is the grid's inner DataGridView, used directly by the row, selection and
            // current-cell handlers below.
            mCGV = cogContourEditGrid.DataGridView;
            mCGV.RowHeadersVisible = false;
            mCGV.RowTemplate.MinimumHeight = 20;
            mCGV.RowTemplate.Resizable = DataGridViewTriState.False;
            // Only the seven columns defined here appear; each bound column reads its value
            // through its Path from a CogContourSegment property of the same name.
            mCGV.AutoGenerateColumns = false;
            // Single full-row selection means SelectedRows holds at most one row, which
            // mCGV_SelectionChanged treats as the one highlighted segment.
            mCGV.MultiSelect = false;
            mCGV.ShowCellToolTips = false;
            mCGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mCGV.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mCGV.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            mCGV.ColumnHeadersHeight = 16;
            // Column indexes are N 0, StartFlags 1, StartX 2, StartY 3, EndX 4, EndY 5, EndFlags
            // 6; mCGV_CurrentCellChanged tests indexes 1 and 6, and PopulateRowNumbers writes
            // index 0.
            mCGV.Columns.Insert( 0, mTxtN );
            mCGV.Columns.Insert( 1, mStartFlags );
            mCGV.Columns.Insert( 2, mStartX );
            mCGV.Columns.Insert( 3, mStartY );
            mCGV.Columns.Insert( 4, mEndX );
            mCGV.Columns.Insert( 5, mEndY );
            mCGV.Columns.Insert( 6, mEndFlags );

            // Set up event handlers for the grid.
            mCGV.RowsAdded += new DataGridViewRowsAddedEventHandler( mCGV_RowsAdded );
            mCGV.RowsRemoved += new DataGridViewRowsRemovedEventHandler( mCGV_RowsRemoved );
            mCGV.SelectionChanged += new System.EventHandler( mCGV_SelectionChanged );
            mCGV.EnabledChanged += new System.EventHandler( mCGV_EnabledChanged );

            // Set up N column.
            mTxtN.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            mTxtN.Resizable = DataGridViewTriState.False;
            mTxtN.SortMode = DataGridViewColumnSortMode.NotSortable;
            mTxtN.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mTxtN.ReadOnly = true;
            mTxtN.DefaultCellStyle = mCGV.RowHeadersDefaultCellStyle;
            mTxtN.CellTemplate.Style.ForeColor = SystemColors.ControlText;
            mTxtN.CellTemplate.Style.BackColor = SystemColors.Control;
            mTxtN.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            mTxtN.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            mTxtN.HeaderText = GetLocalText( "RkSegmentNumHeader" );
            mTxtN.HeaderCell.ToolTipText = GetLocalText( "RkSegmentNumToolTip" );

            // Set up Start X column.
            mStartX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Coordinate columns take any double value, bind to the segment copy through Path, and
            // use Queue mode while the subject is in use; the other three coordinate columns
            // repeat this setup.
            mStartX.ValueType = typeof( double );
            mStartX.Minimum = double.MinValue;
            mStartX.Maximum = double.MaxValue;
            mStartX.Width = 80;
            mStartX.Resizable = DataGridViewTriState.True;
            mStartX.Electric = true;
            mStartX.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mStartX.ElectricIconHidden = false;
            mStartX.ElectricIconPadding = 0;
            mStartX.HeaderText = GetLocalText( "RkContourGridStartXHeader" );
            mStartX.Path = "StartX";
            mStartX.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mStartX.ToolTipText = GetLocalText( "RkContourGridStartXToolTip" );
            mDfltForColor = mStartX.CellTemplate.Style.ForeColor;
            mDfltBackColor = mStartX.CellTemplate.Style.BackColor;

            // Set up Start Y column.
            mStartY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mStartY.ValueType = typeof( double );
            mStartY.Minimum = double.MinValue;
            mStartY.Maximum = double.MaxValue;
            mStartY.Width = 80;
            mStartY.Resizable = DataGridViewTriState.True;
            mStartY.Electric = true;
            mStartY.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mStartY.ElectricIconHidden = false;
            mStartY.ElectricIconPadding = 0;
            mStartY.HeaderText = GetLocalText( "RkContourGridStartYHeader" );
            mStartY.Path = "StartY";
            mStartY.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mStartY.ToolTipText = GetLocalText( "RkContourGridStartYToolTip" );

            // Set up End X column.
            mEndX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mEndX.ValueType = typeof( double );
            mEndX.Minimum = double.MinValue;
            mEndX.Maximum = double.MaxValue;
            mEndX.Width = 80;
            mEndX.Resizable = DataGridViewTriState.True;
            mEndX.Electric = true;
            mEndX.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mEndX.ElectricIconHidden = false;
            mEndX.ElectricIconPadding = 0;
            mEndX.HeaderText = GetLocalText( "RkContourGridEndXHeader" );
            mEndX.Path = "EndX";
            mEndX.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mEndX.ToolTipText = GetLocalText( "RkContourGridEndXToolTip" );

            // Set up End Y column.
            mEndY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mEndY.ValueType = typeof( double );
            mEndY.Minimum = double.MinValue;
            mEndY.Maximum = double.MaxValue;
            mEndY.Width = 80;
            mEndY.Resizable = DataGridViewTriState.True;
            mEndY.Electric = true;
            mEndY.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mEndY.ElectricIconHidden = false;
            mEndY.ElectricIconPadding = 0;
            mEndY.HeaderText = GetLocalText( "RkContourGridEndYHeader" );
            mEndY.Path = "EndY";
            mEndY.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mEndY.ToolTipText = GetLocalText( "RkContourGridEndYToolTip" );

            // Set up Start Flags column.
            mStartFlags.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The flags combo hides its drop-down button when not editing; the template's Tag gets
            // the complete value-to-text table so any stored flag value has a text, and each
            // cell's Tag is replaced by a filtered table when it becomes current.
            mStartFlags.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            mStartFlags.ValueType = typeof( string );
            mStartFlags.Width = 80;
            mStartFlags.Resizable = DataGridViewTriState.True;
            mStartFlags.Electric = true;
            mStartFlags.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mStartFlags.ElectricIconHidden = false;
            mStartFlags.ElectricIconPadding = 0;
            mStartFlags.HeaderText = GetLocalText( "RkContourGridStartFlagsHeader" );
            mStartFlags.Path = "StartFlags";
            mStartFlags.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mStartFlags.ToolTipText = GetLocalText( "RkContourGridStartFlagsToolTip" );
            mStartFlags.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            mStartFlags.CellTemplate.Tag = GenerateLocalizedEnumHashTable_Start();

            // Set up End Flags column.
            mEndFlags.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mEndFlags.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            mEndFlags.ValueType = typeof( string );
            mEndFlags.Width = 80;
            mEndFlags.Resizable = DataGridViewTriState.True;
            mEndFlags.Electric = true;
            mEndFlags.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
            mEndFlags.ElectricIconHidden = false;
            mEndFlags.ElectricIconPadding = 0;
            mEndFlags.HeaderText = GetLocalText( "RkContourGridEndFlagsHeader" );
            mEndFlags.Path = "EndFlags";
            mEndFlags.SubjectInUseMode = CogSubjectInUseModeConstants.Queue;
            mEndFlags.ToolTipText = GetLocalText( "RkContourGridEndFlagsToolTip" );
            mEndFlags.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            mEndFlags.CellTemplate.Tag = GenerateLocalizedEnumHashTable_End();

            // Set up this event handler after everything is set up -- otherwise it causes
            // a null refer when calling SetSubject.
            mCGV.CurrentCellChanged += new System.EventHandler( mCGV_CurrentCellChanged );

            // Set up the add instance menu.
            SetUpAddMenu();

            // Initialize captions
            btnFitInImage.Text = GetLocalText("RkConContourFitInImage");
            mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkConContourTipFitInImage"));
            // Items are added in a fixed order, line segment at index 0 and elliptical arc at
            // index 1, which RefreshSegmentTypeEditor and cbSegmentType_SelectedIndexChanged both
            // depend on.
            InitializeSegmentTypeCombo();

            LoadLocalizedCaptions();

            // Setting SubjectInUse comes after all child controls and columns exist, and before
            // initializing is cleared.
            SubjectInUse = subjectInUse;

            initializing = false;
        }

        /// <summary>
        /// Replaces the placeholder texts that InitializeComponent gives the labels and group box,
        /// each beginning with a tilde, with localized captions.
        /// </summary>
        private void LoadLocalizedCaptions()
        {
            lblStartX.Text = GetLocalText("RkStartX");
            lblStartY.Text = GetLocalText("RkStartY");
            lblEndX.Text = GetLocalText("RkEndX");
            lblEndY.Text = GetLocalText("RkEndY");
            lblMidX.Text = GetLocalText("RkMidX");
            lblMidY.Text = GetLocalText("RkMidY");
            lblEllipFrac.Text = GetLocalText("RkEllipseFraction");
            lblSegmentType.Text = GetLocalText("RkSegmentType");
            gbSegmentGeometry.Text = GetLocalText("RkSegmentGeometry");
        }

        //********************************************//
        // dialog event handling                      //
        //            BEGIN.                          //
        //********************************************//

        // If we have moved the current cell, change the technique
        // for generating a list of acceptable selections for the cell,
        // because this list may change depending on the relation of
        // the current cell's segment to those of other segments.
        private void mCGV_CurrentCellChanged( object sender, System.EventArgs e )
        {
            if ( mCGV.CurrentCell != null )
            {
                // Column 1 is the start flags column and column 6 the end flags column; the cell's
                // Tag becomes a table built from the neighbouring segments' current flags, so the
                // list offers only choices those neighbours allow.
                if ( mCGV.CurrentCell.ColumnIndex == 1 )
                {
                    CogGridViewComboBoxCell cell = mCGV.CurrentCell as CogGridViewComboBoxCell;
                    if ( cell != null )
                    {
                        cell.Tag = GenerateFilteredEnumHashTable_Start();
                    }
                }
                if ( mCGV.CurrentCell.ColumnIndex == 6 )
                {
                    CogGridViewComboBoxCell cell = mCGV.CurrentCell as CogGridViewComboBoxCell;
                    if ( cell != null )
                    {
                        cell.Tag = GenerateFilteredEnumHashTable_End();
                    }
                }
            }
        }

        /// <summary>
        /// Writes each row's zero-based index as text into column 0, so numbering stays contiguous
        /// after any add or remove; with four rows and row 1 removed, the remaining rows become 0,
        /// 1 and 2.
        /// </summary>
        private void PopulateRowNumbers()
        {
            int iRows = mCGV.RowCount;
            for ( int i = 0; i < iRows; i++ )
            {
                mCGV.Rows[i].Cells[ 0 ].Value = i.ToString();
            }
        }

        /// <summary>
        /// Raised after every grid selection change that reaches the end of mCGV_SelectionChanged,
        /// once HighlightIndex, move enablement and the segment editor have been updated.
        /// </summary>
        public event SelectionChangedEventHandler SegmentSelectionChanged;
        public delegate void SelectionChangedEventHandler();
        
        // If the selection in the grid changes, we store the
        // selected segment's number in the subject and refresh
        // the segment editor.
        private void mCGV_SelectionChanged( object sender, System.EventArgs e )
        {
            // Without a subject there is nothing to highlight, and SegmentSelectionChanged is not
            // raised.
            if ( Subject == null ) return;

            // hi is the selected row's index or -1 when no row is selected; it is assigned only
            // when it differs, so a selection made in response to a HighlightIndex change does not
            // assign the same value back.
            int hi = mCGV.SelectedRows.Count > 0 ? mCGV.SelectedRows[0].Index : -1;
            if ( Subject.HighlightIndex != hi )
            {
                Subject.HighlightIndex = hi;
            }
            // Move up and down depend on which segment is highlighted, so they are recomputed on
            // every selection change.
            SetupMoveUpDownEnablement();

            // InitializeFromSubject sets initializing while it rebuilds the grid, so selection
            // events raised mid-rebuild do not rebind the segment editor to half-loaded state.
            if (!initializing)
            {
                RefreshSegmentTypeEditor();
            }

            if (SegmentSelectionChanged != null)
            {
                SegmentSelectionChanged();
            }
        }

        // Fix some sort of disabled rendering problem in when this control is disabled...
        private void mCGV_EnabledChanged( object sender, System.EventArgs e )
        {
            // Only the change to enabled triggers a repaint; disabling leaves the grid as it is.
            if ( mCGV.Enabled )
            {
                mCGV.Invalidate();
            }
        }

        /// <summary>
        /// e.RowIndex is the first added row; that row is made read-only in height, selected and
        /// given the current cell, so a new segment becomes the highlighted one through
        /// mCGV_SelectionChanged. Appending to three segments selects row 3 and sets HighlightIndex
        /// to 3.
        /// </summary>
        private void mCGV_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
        {
            PopulateRowNumbers();
            mCGV.Rows[ e.RowIndex ].Resizable = DataGridViewTriState.False;
            mCGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if ( !mCGV.Rows[ e.RowIndex ].Selected )
            {
                mCGV.Rows[ e.RowIndex ].Selected = true;
            }
            mCGV.CurrentCell = mCGV[ 0, e.RowIndex ];
        }

        /// <summary>
        /// After renumbering, selects the row that now sits at the removed index, or the one before
        /// it when the last row was removed; with three rows and row 2 removed, RowCount is 2 and
        /// row 1 is selected; removing row 0 of three selects the new row 0. An empty grid leaves
        /// nothing selected.
        /// </summary>
        private void mCGV_RowsRemoved( object sender, DataGridViewRowsRemovedEventArgs e )
        {
            PopulateRowNumbers();
            mCGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if ( mCGV.RowCount > 0 )
            {
                int rowToSelect = e.RowIndex == mCGV.RowCount ? e.RowIndex - 1 : e.RowIndex;
                if ( !mCGV.Rows[ rowToSelect ].Selected )
                {
                    mCGV.Rows[ rowToSelect ].Selected = true;
                }
                mCGV.CurrentCell = mCGV[ 0, rowToSelect ];
            }
        }

        // Drop-down lists for the start and end flags columns.  The
        // filtered lists are generated for the current cell, depending
        // on the neighbouring segments; the complete lists are used for
        // the cell templates of the columns.

        // Generate a filtered list for the current cell.
        private Hashtable GenerateFilteredEnumHashTable_Start()
        {
            Hashtable ret = new Hashtable();

            if ( mCGV.CurrentCell != null )
            {
                CogGeneralContourSegmentIterator csi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex );
                if ( mCGV.CurrentCell.RowIndex > 0 )
                {
                    CogGeneralContourSegmentIterator tcsi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex-1 );
                    if ( tcsi.EndFlags != CogGeneralContourVertexConstants.Closed )
                    {
                        ret.Add( CogGeneralContourVertexConstants.Connected, GetLocalText( "RkStartConnected" ) );
                    }
                }
                if ( mCGV.CurrentCell.RowIndex < mCGV.RowCount - 1 )
                {
                    if ( csi.EndFlags == CogGeneralContourVertexConstants.Connected )
                    {
                        CogGeneralContourSegmentIterator tcsi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex + 1 );
                        if ( tcsi.EndFlags != CogGeneralContourVertexConstants.None )
                        {
                            ret.Add( CogGeneralContourVertexConstants.Closed, GetLocalText( "RkStartClosed" ) );
                        }
                    }
                }
                ret.Add( CogGeneralContourVertexConstants.None, GetLocalText( "RkFlagNone" ) );
            }

            return ret;
        }

        // Generate a filtered list for the current cell.
        private Hashtable GenerateFilteredEnumHashTable_End()
        {
            Hashtable ret = new Hashtable();

            if ( mCGV.CurrentCell != null )
            {
                CogGeneralContourSegmentIterator csi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex );
                if ( mCGV.CurrentCell.RowIndex < mCGV.RowCount - 1 )
                {
                    CogGeneralContourSegmentIterator tcsi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex+1 );
                    if ( tcsi.StartFlags != CogGeneralContourVertexConstants.Closed )
                    {
                        ret.Add( CogGeneralContourVertexConstants.Connected, GetLocalText( "RkEndConnected" ) );
                    }
                }
                if ( mCGV.CurrentCell.RowIndex > 0 )
                {
                    if ( csi.StartFlags == CogGeneralContourVertexConstants.Connected )
                    {
                        CogGeneralContourSegmentIterator tcsi = Subject.CreateSegmentIterator( mCGV.CurrentCell.RowIndex-1 );
                        if ( tcsi.StartFlags != CogGeneralContourVertexConstants.None )
                        {
                            ret.Add( CogGeneralContourVertexConstants.Closed, GetLocalText( "RkEndClosed" ) );
                        }
                    }
                }
                ret.Add( CogGeneralContourVertexConstants.None, GetLocalText( "RkFlagNone" ) );
            }

            return ret;
        }

        // Generate a complete list for start flags.
        private Hashtable GenerateLocalizedEnumHashTable_Start()
        {
            Hashtable ret = new Hashtable();

            ret.Add( CogGeneralContourVertexConstants.Connected, GetLocalText( "RkStartConnected" ) );
            ret.Add( CogGeneralContourVertexConstants.Closed, GetLocalText( "RkStartClosed" ) );
            ret.Add( CogGeneralContourVertexConstants.None, GetLocalText( "RkFlagNone" ) );

            return ret;
        }

        // Generate a complete list for end flags.
        private Object GenerateLocalizedEnumHashTable_End()
        {
            Hashtable ret = new Hashtable();

            ret.Add( CogGeneralContourVertexConstants.Connected, GetLocalText( "RkEndConnected" ) );
            ret.Add( CogGeneralContourVertexConstants.Closed, GetLocalText( "RkEndClosed" ) );
            ret.Add( CogGeneralContourVertexConstants.None, GetLocalText( "RkFlagNone" ) );

            return ret;
        }

        // This just calls through to the CogLocalizer functionality, but
        // requires less keying to do so.
        private string GetLocalText( string sKeyString )
        {
            return CogLocalizer.GetString( typeof( CogControlsResourceKeys ), sKeyString );
        }

        //********************************************//
        // grid-behavior helpers                      //
        //            BEGIN.                          //
        //********************************************//

        // Given a segment, find the row that contains that segment.
        private DataGridViewRow FindRow( int segment )
        {
            if ( segment >= 0 && segment < mCGV.Rows.Count ) return mCGV.Rows[ segment ];
            return null;
        }

        // Set up the insert add menu for the CogEditGrid bit.
        private void SetUpAddMenu()
        {
            ContextMenuStrip oMenu = new ContextMenuStrip();
            oMenu.ShowImageMargin = false;
            oMenu.Items.Add( GetLocalText( "RkMnuInsertLineSegment" ), null, new EventHandler( InsertLineSegment ) );
            oMenu.Items.Add( GetLocalText( "RkMnuAppendLineSegment" ), null, new EventHandler( AppendLineSegment ) );
            oMenu.Items.Add( GetLocalText( "RkMnuInsertEllipticalArc" ), null, new EventHandler( InsertEllipticalArc ) );
            oMenu.Items.Add( GetLocalText( "RkMnuAppendEllipticalArc" ), null, new EventHandler( AppendEllipticalArc ) );
            cogContourEditGrid.AdditionMenu = oMenu;
        }

        //********************************************//
        // dialog-display stuff                       //
        //            BEGIN.                          //
        //********************************************//

        // The subject.  I don't use the Subject from the base.
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public CogGeneralContour Subject
        {
            // Casts whatever the base holds to CogGeneralContour; a null subject gives null, and a
            // subject of another type throws InvalidCastException.
            get { return (CogGeneralContour)GetSubject(); }
            set { SetSubject( value ); }
        }

        //*******************************************//
        // overrides                                 //
        //             BEGIN.                        //
        //*******************************************//

        protected override void OnSubjectChanging( EventArgs e )
        {
            base.OnSubjectChanging( e );

            if ( Subject != null )
            {
                Subject.SegmentsChanged -= new CogSegmentsChangedEventHandler( Subject_SegmentsChanged );
                Subject.SegmentsRemoved -= new CogSegmentsRemovedEventHandler( Subject_SegmentsRemoved );
                Subject.SegmentAdded -= new CogSegmentAddedEventHandler( Subject_SegmentAdded );

                if ( !SubjectInUse )
                {
                    HighlightRelinquish( Subject );
                }
                else
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRelinquishDelegate( HighlightRelinquish ), Subject ) );
                }
            }
        }

        // This method calls highlightrelinquish on a highlight provider.  It is only here because it is
        // too much work to use delegates directly in the above code.
        private delegate void HighlightRelinquishDelegate( ICogGraphicHighlight highlightProvider );
        private static void HighlightRelinquish( ICogGraphicHighlight highlightProvider )
        {
            highlightProvider.HighlightRelinquish();
        }

        // When the subject changes, add in any highlights that are needed.
        // to the New Subject
        protected override void OnSubjectChanged( System.EventArgs e )
        {
            base.OnSubjectChanged( e );

            if ( Subject != null )
            {
                if ( !SubjectInUse )
                {
                    HighlightRequest( Subject );
                }
                else
                {
                    mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRequestDelegate( HighlightRequest ), Subject ) );
                }

                Subject.SegmentsChanged += new CogSegmentsChangedEventHandler( Subject_SegmentsChanged );
                Subject.SegmentsRemoved += new CogSegmentsRemovedEventHandler( Subject_SegmentsRemoved );
                Subject.SegmentAdded += new CogSegmentAddedEventHandler( Subject_SegmentAdded );
            }
        }

        // This method calls highlightrequest on a highlight provider.  It is only here because it is
        // too much work to use delegates directly in the above code.
        private delegate void HighlightRequestDelegate( ICogGraphicHighlight highlightProvider );
        private static void HighlightRequest( ICogGraphicHighlight highlightProvider )
        {
            highlightProvider.HighlightRequest();
        }

        // When the subject changes, set up everything that lets
        // us track before in main UI.
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            initializing = true;

            if ( Subject == null )
            {
                if ( cogContourEditGrid.Subject != null )
                {
                    ( (IDisposable)cogContourEditGrid.Subject ).Dispose();
                    cogContourEditGrid.Subject = null;
                }
            }
            else
            {
                oPrivate = new CogContourPrivate( Subject );

                cogContourEditGrid.SetSubjectAndInitialize( oPrivate );
                // Leaves no cell current after the rebuild, so the next cell the user enters
                // raises CurrentCellChanged and gets a filtered flags list built from the new
                // subject.
                cogContourEditGrid.DataGridView.CurrentCell = null;

                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable;
            }

            SetupControl();
            initializing = false;
        }

        // When the subject is extended, remove, or changed, change the content.
        // of the collection private object wrapper.
        private void Subject_SegmentsChanged( object sender, CogSegmentsChangedEventArgs e )
        {
            if ( oPrivate != null ) oPrivate.ContourSegmentsChanged( sender, e );
            SetupMoveUpDownEnablement();
            RefreshSegmentTypeEditor();
        }

        /// <summary>
        /// Removals and additions only need move enablement here; the grid's RowsRemoved and
        /// RowsAdded handlers move the selection.
        /// </summary>
        private void Subject_SegmentsRemoved( object sender, CogSegmentsRemovedEventArgs e )
        {
            if ( oPrivate != null ) oPrivate.ContourSegmentsRemoved( sender, e );
            SetupMoveUpDownEnablement();
        }

        private void Subject_SegmentAdded( object sender, CogSegmentAddedEventArgs e )
        {
            if ( oPrivate != null ) oPrivate.ContourSegmentsAdded( sender, e );
            SetupMoveUpDownEnablement();
        }

        // Handling for the drop-down "insert new segment" menu items.
        private void InsertLineSegment( object sender, EventArgs e ) { AddSegment( CogGeneralContourSegmentTypeConstants.LineSegment, true ); }
        private void AppendLineSegment( object sender, EventArgs e ) { AddSegment( CogGeneralContourSegmentTypeConstants.LineSegment, false ); }
        private void InsertEllipticalArc( object sender, EventArgs e ) { AddSegment( CogGeneralContourSegmentTypeConstants.EllipticalArc, true ); }
        private void AppendEllipticalArc( object sender, EventArgs e ) { AddSegment( CogGeneralContourSegmentTypeConstants.EllipticalArc, false ); }

        // Given a segment type and whether we are inserting or appending,
        // we do the work of adding or inserting a new segment, if it is
        // appropriate to do so.
        private void AddSegment( CogGeneralContourSegmentTypeConstants segmentType, bool insert )
        {
            int ot = insert ? Subject.HighlightIndex : Subject.SegmentCount;
            if ( insert && ot != -1 )
            {
                CogGeneralContourSegmentIterator csi = Subject.CreateSegmentIterator( ot );
                if ( csi.StartFlags == CogGeneralContourVertexConstants.Connected )
                {
                    MessageBox.Show( GetLocalText( "RkCannotInsertBetweenTwoConnectedSegments" ) );
                    return;
                }
            }

            CogGeneralContourSegmentIterator nsi = null;
            double x1 = 20.5;
            double x2 = 40.5;
            if ( insert && ot != -1 )
            {
                nsi = Subject.CreateSegmentIterator( ot );
            }
            if ( segmentType == CogGeneralContourSegmentTypeConstants.LineSegment )
            {
                Subject.AddLineSegment( nsi, CogGeneralContourVertexConstants.None, x1, x1, CogGeneralContourVertexConstants.None, x2, x2 );
            }
            else
            {
                Subject.AddEllipticalArcSegment( nsi, CogGeneralContourVertexConstants.None, x1, x1, x1, x2, CogGeneralContourVertexConstants.None, x2, x2, 0.5 );
            }
        }

        /// <summary>
        /// Enablement depends on SubjectInUse, so it is recomputed whenever that changes.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            SetupEnablement();
        }
        
        /// <summary>
        /// When the state flags share any bit with the first mask, the cached Interactive and
        /// GraphicDOFEnable are reread and enablement recomputed. Selecting a row for a new
        /// HighlightIndex raises mCGV_SelectionChanged, which finds the index already equal and
        /// does not assign it again.
        /// </summary>
        protected override void SubjectValuesChanged( object sender, CogChangedEventArgs e )
        {
            base.SubjectValuesChanged( sender, e );

            if ( ( e.StateFlags & 4295000096L ) != 0 )
            {
                mInteractive = Subject.Interactive;
                mGraphicDOFEnable = Subject.GraphicDOFEnable;
                SetupEnablement();
            }

            // If the highlight index changed, select the matching row
            // in the grid (or clear the selection).
            if ( ( e.StateFlags & 549755813888L ) != 0 )
            {
                DataGridViewRow rotTarget = FindRow( Subject.HighlightIndex );
                if ( rotTarget != null )
                {
                    rotTarget.Selected = true;
                }
                else
                {
                    mCGV.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Layout runs before enablement, since the hide flags decide which controls are visible
        /// before their enabled state is set.
        /// </summary>
        private void SetupControl()
        {
            SetupLayout();
            SetupEnablement();
        }

        /// <summary>
        /// Row 0 of the table holds the space-name editor at 40 pixels and row 3 the fit button at
        /// 30; a hidden one collapses to 0 and its height is taken from the control's 495-pixel
        /// height, so hiding both gives 495 - 40 - 30 = 425.
        /// </summary>
        private void SetupLayout()
        {
            // Setup the control layout.
            ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
            int heightChange = 0;
            if ( HideSelectedSpaceName )
            {
                tableLayoutPanel1.RowStyles[ 0 ] = new RowStyle( SizeType.Absolute, 0 );
                heightChange -= 40;
            }
            else
            {
                tableLayoutPanel1.RowStyles[ 0 ] = new RowStyle( SizeType.Absolute, 40 );
            }
            btnFitInImage.Visible = !HideFitInImage;
            if ( HideFitInImage )
            {
                tableLayoutPanel1.RowStyles[ 3 ] = new RowStyle( SizeType.Absolute, 0 );
                heightChange -= 30;
            }
            else
            {
                tableLayoutPanel1.RowStyles[ 3 ] = new RowStyle( SizeType.Absolute, 30 );
            }
            Height = 495 + heightChange;
        }

        /// <summary>
        /// roUI is true when the control is read-only, the subject is not interactive, the subject
        /// is in use without delegate queuing, or the lowest bit of GraphicDOFEnable is clear. The
        /// tool strip is forced off when the subject is in use or that bit is clear. The fit button
        /// needs a subject, an image, a subject not in use and a UI that is not read-only.
        /// </summary>
        private void SetupEnablement()
        {
            if ( Subject == null )
            {
                btnFitInImage.Enabled = false;
            }

            bool currentSIUNeedThread = SubjectInUse && !EnableDelegateQueuing;
            bool roUI = ReadOnly || !mInteractive || currentSIUNeedThread || ( ( ( int ) mGraphicDOFEnable & 1 ) == 0 );
            bool interactiveEnabled = !roUI;

            cogContourEditGrid.DataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            cogContourEditGrid.ForceDisableToolStrip = SubjectInUse || ( ( ( int ) mGraphicDOFEnable & 1 ) == 0 );

            SetupMoveUpDownEnablement();

            btnFitInImage.Enabled = ( Subject != null && !SubjectInUse && Image != null ) && interactiveEnabled;
        }

        /// <summary>
        /// Up and Down are enabled only when a segment is highlighted and both its flags are None,
        /// so a segment joined to a neighbour cannot be moved on its own; with HighlightIndex -1 or
        /// an empty contour both stay disabled.
        /// </summary>
        private void SetupMoveUpDownEnablement()
        {
            bool iAmEnabled = false;
            if ( Subject != null )
            {
                if ( (Subject.SegmentCount > 0) && (Subject.HighlightIndex != -1) )
                {
                    CogGeneralContourSegmentIterator currSegment = Subject.CreateSegmentIterator( Subject.HighlightIndex );
                    if ( currSegment != null && !currSegment.IsEnd )
                    {
                        iAmEnabled = ( currSegment.StartFlags == CogGeneralContourVertexConstants.None ) && ( currSegment.EndFlags == CogGeneralContourVertexConstants.None );
                    }
                }
            }
            cogContourEditGrid.ForceDisableUp = !iAmEnabled;
            cogContourEditGrid.ForceDisableDown = !iAmEnabled;
        }

        /// <summary>
        /// Acts only when the property provider's subject is not in use. The combo's subject and
        /// index are set while SegmentTypeComboInUse is held, so its change handler ignores them. A
        /// line binds the numeric editors to the segment iterator; an arc binds them to its owned
        /// arc iterator, so the MidpointX, MidpointY and EllipseFraction paths resolve. With no
        /// highlight both subjects are cleared; an iterator at the end changes nothing.
        /// </summary>
        private void RefreshSegmentTypeEditor()
        {
            if (!mPropertyProvider.SubjectInUse)
            {
                // Set the propertyprovider to the currently selected segment (if there is one).
                if (Subject.HighlightIndex != -1)
                {
                    CogGeneralContourSegmentIterator currSegment = Subject.CreateSegmentIterator(Subject.HighlightIndex);
                    if (currSegment != null && !currSegment.IsEnd)
                    {
                        using (SegmentTypeComboInUse.StartUsing())
                        {
                            cbSegmentType.Subject = currSegment;
                            if (currSegment.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment)
                            {
                                cbSegmentType.SelectedIndex = 0;
                            }
                            else
                            {
                                cbSegmentType.SelectedIndex = 1;
                            }
                        }

                        if (currSegment.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment)
                        {
                            mPropertyProvider.Subject = currSegment;
                            ShowElliptcalArcOnlyControls(false);
                        }
                        else
                        {
                            mPropertyProvider.Subject = currSegment.OwnedEllipticalArcSegmentIterator;
                            ShowElliptcalArcOnlyControls(true);
                        }
                    }
                }
                else
                {
                    mPropertyProvider.Subject = null;
                    cbSegmentType.Subject = null;
                }
            }
        }

        /// <summary>
        /// For a line, End X and End Y move up into the rows the midpoint uses (95 and 120), the
        /// group box shrinks to 150 and table row 2 to 160. For an arc they return to 145 and 170
        /// with heights 225 and 235, the values InitializeComponent sets. OnSizeChanged is raised
        /// because the table row changed without the control's own size changing.
        /// </summary>
        private void ShowElliptcalArcOnlyControls(bool show)
        {
            numMidX.Visible = show;
            numMidY.Visible = show;
            numEllipFrac.Visible = show;
            lblEllipFrac.Visible = show;
            lblMidX.Visible = show;
            lblMidY.Visible = show;

            if (!show)
            {
                lblEndX.Top = 99;
                lblEndY.Top = 124;
                numEndX.Top = 95;
                numEndY.Top = 120;
                gbSegmentGeometry.Height = 150;
                tableLayoutPanel1.RowStyles[2] = new RowStyle(SizeType.Absolute, 160);
            }
            else
            {
                lblEndX.Top = 149;
                lblEndY.Top = 174;
                numEndX.Top = 145;
                numEndY.Top = 170;
                gbSegmentGeometry.Height = 225;
                tableLayoutPanel1.RowStyles[2] = new RowStyle(SizeType.Absolute, 235);
            }
            OnSizeChanged(new EventArgs());
        }
        private void InitializeSegmentTypeCombo()
        {
            cbSegmentType.AddItems(GetLocalText("RkLineSegment"), (int)CogGeneralContourSegmentTypeConstants.LineSegment);
            cbSegmentType.AddItems(GetLocalText("RkEllipticalArc"), (int)CogGeneralContourSegmentTypeConstants.EllipticalArc);
            cbSegmentType.SelectedIndexChanged += new EventHandler(cbSegmentType_SelectedIndexChanged);
        }

        /// <summary>
        /// Only a change made by the user, not by RefreshSegmentTypeEditor, replaces the
        /// highlighted segment; index 1 means elliptical arc and any other index means line. A line
        /// keeps endpoints and flags and drops the midpoint. An arc keeps endpoints and flags,
        /// takes ellipse fraction 0.5 and gets a computed midpoint.
        /// </summary>
        private void cbSegmentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!SegmentTypeComboInUse.InUse)
            {
                CogGeneralContourSegmentTypeConstants newType = CogGeneralContourSegmentTypeConstants.LineSegment;
                if (cbSegmentType.SelectedIndex == 1)
                {
                    newType = CogGeneralContourSegmentTypeConstants.EllipticalArc;
                }
                CogGeneralContourSegmentIterator currSegment = Subject.CreateSegmentIterator(Subject.HighlightIndex);
                if (newType == CogGeneralContourSegmentTypeConstants.EllipticalArc)
                {
                    // The segment type has been changed to EllipticalArc
                    // Set up default values for the ellipical segment
                    double startX = currSegment.StartX;
                    double startY = currSegment.StartY;
                    double endX = currSegment.EndX;
                    double endY = currSegment.EndY;

                    // The new intial mid point is selected as the mid point between the segment's
                    // start and end points
                    double midX = (startX + endX) / 2.0;
                    double midY = (startY + endY) / 2.0;

                    // The arc's mid point is placed on the perpendicular through the
                    // interim mid point (midX, midY), offset by the vector from the start
                    // point to the interim mid point rotated by 90 degrees.

                    // find the translation vector between the interim mid point and the start point
                    double tx1 = midX - startX;
                    double ty1 = midY - startY;

                    // Rotate the translation vector and add it to the interim mid point.
                    double nmidx1 = -ty1;
                    // Rotating (tx1, ty1) by 90 degrees gives (-ty1, tx1). For start (0, 0) and
                    // end (10, 0): the interim midpoint is (5, 0), the vector is (5, 0), its
                    // rotation is (0, 5), and the arc's midpoint becomes (5, 5).
                    double nmidy1 = tx1;
                    double nmidx2 = midX + nmidx1;
                    double nmidy2 = midY + nmidy1;
                    Subject.ReplaceSegmentWithEllipticalArcSegment(currSegment, currSegment.StartFlags, startX, startY, nmidx2, nmidy2, currSegment.EndFlags, endX, endY, 0.5);
                }
                else
                {
                    Subject.ReplaceSegmentWithLineSegment(currSegment, currSegment.StartFlags, currSegment.StartX, currSegment.StartY, currSegment.EndFlags, currSegment.EndX, currSegment.EndY);
                }
            }
        }

        //*******************************************//
        // overloaded stuff from more than one place //
        //             BEGIN.                        //
        //*******************************************//

        protected override void OnImageChanged()
        {
            ctrlSelectedSpaceNameEditV2.Image = Image;
            SetupEnablement();
        }

        // The UI needs to change in response to the ReadOnly property in dragging situations
        // in that we need to simply stop getting changes at all -- no multithreaded delegate
        // pumping I think...
        protected override void OnReadOnlyChanged()
        {
            SetupEnablement();
        }

        /// <summary>
        /// Both hide flags change the table's row heights and the control's height, so the full
        /// layout and enablement are redone.
        /// </summary>
        protected override void OnHideSelectedSpaceNameChanged()
        {
            SetupControl();
        }

        protected override void OnHideFitInImageChanged()
        {
            SetupControl();
        }

        /// <summary>
        /// Does nothing without both a subject and an image; otherwise the contour is fitted to the
        /// image with two fixed arguments.
        /// </summary>
        protected override void OnFitToImage()
        {
            if ( Subject == null )
            {
                return;
            }

            if ( Image == null )
            {
                return;
            }

            Subject.FitToImage( Image, 0.5, 0.5 );
        }

        //*******************************************//
        // diapose stuff                             //
        //             BEGIN.                        //
        //*******************************************//

        protected override void Dispose( bool disposing )
        {
            ICogChangedEvent subjectAsCollectionBase = null;

            try
            {
                if ( disposing )
                {
                    // Save off the subject as a collection base reference as well.
                    // (And suspend changed events...)
                    subjectAsCollectionBase = Subject as ICogChangedEvent;

                    if ( subjectAsCollectionBase != null )
                    {
                        subjectAsCollectionBase.SuspendChangedEvent();
                    }

                    // Get rid of whatever subject is in the grid.
                    if ( cogContourEditGrid.Subject != null )
                    {
                        ( (IDisposable)cogContourEditGrid.Subject ).Dispose();
                    }

                    if ( Subject != null )
                    {
                        if ( !SubjectInUse )
                        {
                            HighlightRelinquish( Subject );
                        }
                        else
                        {
                            mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new DelegateQueueItem( new HighlightRelinquishDelegate( HighlightRelinquish ), Subject ) );
                        }

                        // Remove the event handler from the subject collection if there's a subject
                        Subject.SegmentsChanged -= new CogSegmentsChangedEventHandler( Subject_SegmentsChanged );
                        Subject.SegmentsRemoved -= new CogSegmentsRemovedEventHandler( Subject_SegmentsRemoved );
                        Subject.SegmentAdded -= new CogSegmentAddedEventHandler( Subject_SegmentAdded );
                    }

                    if ( components != null )
                    {
                        components.Dispose();
                    }
                }

                base.Dispose( disposing );
            }
            finally
            {
                // Resume the changed event we suspended in code above, and we do this
                // in a finally statement because we NEED to do it even if there's a
                // catastrophic exception failure that prevents us from cleaning up
                // completely.  (This keeps the body of this method exception barrier.)
                if ( subjectAsCollectionBase != null )
                {
                    subjectAsCollectionBase.ResumeAndRaiseChangedEvent();
                }
            }
        }

		#region "Member definitions"

		/// <summary>
		/// Grid columns, created in the constructor and inserted at fixed indexes 0 to 6.
		/// </summary>
		private DataGridViewTextBoxColumn mTxtN;
		private CogGridViewCogNumericUpDownColumn mStartX;
		private CogGridViewCogNumericUpDownColumn mStartY;
		private CogGridViewCogNumericUpDownColumn mEndX;
		private CogGridViewCogNumericUpDownColumn mEndY;
		private CogGridViewComboBoxColumn mStartFlags;
		private CogGridViewComboBoxColumn mEndFlags;
		/// <summary>
		/// Alias for the edit grid's inner DataGridView.
		/// </summary>
		private DataGridView mCGV;
		private Color mDfltForColor;
		private Color mDfltBackColor;

		/// <summary>
		/// Copies of the subject's Interactive and GraphicDOFEnable, set in InitializeFromSubject
		/// and SubjectValuesChanged and read by SetupEnablement; they keep their last values when
		/// the subject becomes null.
		/// </summary>
		private bool mInteractive;
		private CogGeneralContourDOFConstants mGraphicDOFEnable;

        // initializing bit...
        private bool initializing;

        // Stores an instance of CogContourPrivate.
        private CogContourPrivate oPrivate;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        /// <summary>
        /// Builds the layout: a four-row table holding the space-name editor, the edit grid, a
        /// panel with the segment geometry group box, and the fit button. Each numeric editor is
        /// bound to the property provider's subject by a path name such as StartX or
        /// EllipseFraction, and the ellipse fraction is limited to between 1E-06 and 0.999999.
        /// Label texts are placeholders that LoadLocalizedCaptions replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.cogContourEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbSegmentGeometry = new System.Windows.Forms.GroupBox();
            this.lblSegmentType = new System.Windows.Forms.Label();
            this.numEllipFrac = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cbSegmentType = new Cognex.VisionPro.CogComboBox();
            this.numEndY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblStartX = new System.Windows.Forms.Label();
            this.numEndX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblStartY = new System.Windows.Forms.Label();
            this.numMidY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMidX = new System.Windows.Forms.Label();
            this.numMidX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMidY = new System.Windows.Forms.Label();
            this.numStartY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblEndX = new System.Windows.Forms.Label();
            this.numStartX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblEndY = new System.Windows.Forms.Label();
            this.lblEllipFrac = new System.Windows.Forms.Label();
            this.ctrlSelectedSpaceNameEditV2 = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbSegmentGeometry.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFitInImage
            // 
            this.btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.mElectricProvider.SetElectric(this.btnFitInImage, true);
            this.btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFitInImage.Location = new System.Drawing.Point(57, 475);
            this.btnFitInImage.UseCompatibleTextRendering = true;
            this.btnFitInImage.UseVisualStyleBackColor = false;
            // 
            // cogContourEditGrid
            // 
            this.cogContourEditGrid.AdditionMenu = null;
            this.cogContourEditGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cogContourEditGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cogContourEditGrid.ForceDisableAdd = false;
            this.cogContourEditGrid.ForceDisableDown = false;
            this.cogContourEditGrid.ForceDisableRemove = false;
            this.cogContourEditGrid.ForceDisableToolStrip = false;
            this.cogContourEditGrid.ForceDisableUp = false;
            this.cogContourEditGrid.ItemWrapper = null;
            this.cogContourEditGrid.Location = new System.Drawing.Point(3, 40);
            this.cogContourEditGrid.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cogContourEditGrid.Name = "cogContourEditGrid";
            this.cogContourEditGrid.SingleThreadedMode = false;
            this.cogContourEditGrid.Size = new System.Drawing.Size(209, 200);
            this.cogContourEditGrid.TabIndex = 0;
            this.cogContourEditGrid.ToolStripVisible = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cogContourEditGrid, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnFitInImage, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ctrlSelectedSpaceNameEditV2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(215, 495);
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel1.Controls.SetChildIndex(this.ctrlSelectedSpaceNameEditV2, 0);
            this.tableLayoutPanel1.Controls.SetChildIndex(this.btnFitInImage, 0);
            this.tableLayoutPanel1.Controls.SetChildIndex(this.cogContourEditGrid, 0);
            this.tableLayoutPanel1.Controls.SetChildIndex(this.panel1, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbSegmentGeometry);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 243);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(209, 229);
            this.panel1.TabIndex = 1;
            // 
            // gbSegmentGeometry
            // 
            this.gbSegmentGeometry.Controls.Add(this.lblSegmentType);
            this.gbSegmentGeometry.Controls.Add(this.numEllipFrac);
            this.gbSegmentGeometry.Controls.Add(this.cbSegmentType);
            this.gbSegmentGeometry.Controls.Add(this.numEndY);
            this.gbSegmentGeometry.Controls.Add(this.lblStartX);
            this.gbSegmentGeometry.Controls.Add(this.numEndX);
            this.gbSegmentGeometry.Controls.Add(this.lblStartY);
            this.gbSegmentGeometry.Controls.Add(this.numMidY);
            this.gbSegmentGeometry.Controls.Add(this.lblMidX);
            this.gbSegmentGeometry.Controls.Add(this.numMidX);
            this.gbSegmentGeometry.Controls.Add(this.lblMidY);
            this.gbSegmentGeometry.Controls.Add(this.numStartY);
            this.gbSegmentGeometry.Controls.Add(this.lblEndX);
            this.gbSegmentGeometry.Controls.Add(this.numStartX);
            this.gbSegmentGeometry.Controls.Add(this.lblEndY);
            this.gbSegmentGeometry.Controls.Add(this.lblEllipFrac);
            this.gbSegmentGeometry.Location = new System.Drawing.Point(0, 3);
            this.gbSegmentGeometry.Name = "gbSegmentGeometry";
            this.gbSegmentGeometry.Size = new System.Drawing.Size(224, 225);
            this.gbSegmentGeometry.TabIndex = 17;
            this.gbSegmentGeometry.TabStop = false;
            this.gbSegmentGeometry.Text = "~SegmentGeometry";
            // 
            // lblSegmentType
            // 
            this.lblSegmentType.AutoSize = true;
            this.lblSegmentType.Location = new System.Drawing.Point(6, 16);
            this.lblSegmentType.Name = "lblSegmentType";
            this.lblSegmentType.Size = new System.Drawing.Size(83, 13);
            this.lblSegmentType.TabIndex = 0;
            this.lblSegmentType.Text = "~SegmentType:";
            // 
            // numEllipFrac
            // 
            this.numEllipFrac.HideSpinnersWhenReadOnly = true;
            this.numEllipFrac.Increment = 0.05;
            this.numEllipFrac.Location = new System.Drawing.Point(111, 195);
            this.numEllipFrac.Maximum = 0.999999;
            this.numEllipFrac.Minimum = 1E-06;
            this.numEllipFrac.Name = "numEllipFrac";
            this.mPropertyProvider.SetPath(this.numEllipFrac, "EllipseFraction");
            this.numEllipFrac.Size = new System.Drawing.Size(100, 20);
            this.numEllipFrac.TabIndex = 16;
            this.numEllipFrac.Value = 0.5;
            // 
            // cbSegmentType
            // 
            this.cbSegmentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSegmentType.Electric = false;
            this.cbSegmentType.FormattingEnabled = true;
            this.cbSegmentType.Location = new System.Drawing.Point(111, 13);
            this.cbSegmentType.Name = "cbSegmentType";
            this.cbSegmentType.Path = null;
            this.cbSegmentType.ShowToolTips = false;
            this.cbSegmentType.Size = new System.Drawing.Size(100, 21);
            this.cbSegmentType.Subject = null;
            this.cbSegmentType.TabIndex = 1;
            this.cbSegmentType.ToolTipText = null;
            // 
            // numEndY
            // 
            this.numEndY.HideSpinnersWhenReadOnly = true;
            this.numEndY.Location = new System.Drawing.Point(111, 170);
            this.numEndY.Name = "numEndY";
            this.mPropertyProvider.SetPath(this.numEndY, "EndY");
            this.numEndY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numEndY.TabIndex = 15;
            this.numEndY.Value = 1D;
            // 
            // lblStartX
            // 
            this.lblStartX.AutoSize = true;
            this.lblStartX.Location = new System.Drawing.Point(6, 49);
            this.lblStartX.Name = "lblStartX";
            this.lblStartX.Size = new System.Drawing.Size(49, 13);
            this.lblStartX.TabIndex = 2;
            this.lblStartX.Text = "~Start X:";
            // 
            // numEndX
            // 
            this.numEndX.HideSpinnersWhenReadOnly = true;
            this.numEndX.Location = new System.Drawing.Point(111, 145);
            this.numEndX.Name = "numEndX";
            this.mPropertyProvider.SetPath(this.numEndX, "EndX");
            this.numEndX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numEndX.TabIndex = 14;
            this.numEndX.Value = 1D;
            // 
            // lblStartY
            // 
            this.lblStartY.AutoSize = true;
            this.lblStartY.Location = new System.Drawing.Point(6, 74);
            this.lblStartY.Name = "lblStartY";
            this.lblStartY.Size = new System.Drawing.Size(46, 13);
            this.lblStartY.TabIndex = 4;
            this.lblStartY.Text = "~StartY:";
            // 
            // numMidY
            // 
            this.numMidY.HideSpinnersWhenReadOnly = true;
            this.numMidY.Location = new System.Drawing.Point(111, 120);
            this.numMidY.Name = "numMidY";
            this.mPropertyProvider.SetPath(this.numMidY, "MidpointY");
            this.numMidY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMidY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numMidY.TabIndex = 13;
            this.numMidY.Value = 1D;
            // 
            // lblMidX
            // 
            this.lblMidX.AutoSize = true;
            this.lblMidX.Location = new System.Drawing.Point(6, 99);
            this.lblMidX.Name = "lblMidX";
            this.lblMidX.Size = new System.Drawing.Size(68, 13);
            this.lblMidX.TabIndex = 5;
            this.lblMidX.Text = "~MidPoint X:";
            // 
            // numMidX
            // 
            this.numMidX.HideSpinnersWhenReadOnly = true;
            this.numMidX.Location = new System.Drawing.Point(111, 95);
            this.numMidX.Name = "numMidX";
            this.mPropertyProvider.SetPath(this.numMidX, "MidpointX");
            this.numMidX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMidX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numMidX.TabIndex = 12;
            this.numMidX.Value = 1D;
            // 
            // lblMidY
            // 
            this.lblMidY.AutoSize = true;
            this.lblMidY.Location = new System.Drawing.Point(6, 124);
            this.lblMidY.Name = "lblMidY";
            this.lblMidY.Size = new System.Drawing.Size(68, 13);
            this.lblMidY.TabIndex = 6;
            this.lblMidY.Text = "~MidPoint Y:";
            // 
            // numStartY
            // 
            this.numStartY.HideSpinnersWhenReadOnly = true;
            this.numStartY.Location = new System.Drawing.Point(111, 70);
            this.numStartY.Name = "numStartY";
            this.mPropertyProvider.SetPath(this.numStartY, "StartY");
            this.numStartY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numStartY.TabIndex = 11;
            this.numStartY.Value = 1D;
            // 
            // lblEndX
            // 
            this.lblEndX.AutoSize = true;
            this.lblEndX.Location = new System.Drawing.Point(6, 149);
            this.lblEndX.Name = "lblEndX";
            this.lblEndX.Size = new System.Drawing.Size(46, 13);
            this.lblEndX.TabIndex = 7;
            this.lblEndX.Text = "~End X:";
            // 
            // numStartX
            // 
            this.numStartX.HideSpinnersWhenReadOnly = true;
            this.numStartX.Location = new System.Drawing.Point(111, 45);
            this.numStartX.Name = "numStartX";
            this.mPropertyProvider.SetPath(this.numStartX, "StartX");
            this.numStartX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.numStartX.TabIndex = 10;
            this.numStartX.Value = 1D;
            // 
            // lblEndY
            // 
            this.lblEndY.AutoSize = true;
            this.lblEndY.Location = new System.Drawing.Point(6, 174);
            this.lblEndY.Name = "lblEndY";
            this.lblEndY.Size = new System.Drawing.Size(46, 13);
            this.lblEndY.TabIndex = 8;
            this.lblEndY.Text = "~End Y:";
            // 
            // lblEllipFrac
            // 
            this.lblEllipFrac.AutoSize = true;
            this.lblEllipFrac.Location = new System.Drawing.Point(6, 199);
            this.lblEllipFrac.Name = "lblEllipFrac";
            this.lblEllipFrac.Size = new System.Drawing.Size(60, 13);
            this.lblEllipFrac.TabIndex = 9;
            this.lblEllipFrac.Text = "~Ellip Frac:";
            // 
            // ctrlSelectedSpaceNameEditV2
            // 
            this.ctrlSelectedSpaceNameEditV2.Location = new System.Drawing.Point(3, 3);
            this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
            this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
            this.ctrlSelectedSpaceNameEditV2.Size = new System.Drawing.Size(209, 34);
            this.ctrlSelectedSpaceNameEditV2.TabIndex = 2;
            // 
            // CogGeneralContourEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CogGeneralContourEditV2";
            this.Size = new System.Drawing.Size(215, 495);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbSegmentGeometry.ResumeLayout(false);
            this.gbSegmentGeometry.PerformLayout();
            this.ResumeLayout(false);

        }
        
        // A local class describing the contour grid.
        private class CogContourPrivate : CogChangedEventBase, ICollection, ICogCollectionEvents, IDisposable
        {
            // set up storage for the actual range describing the set...
            CogInUseFlag mContourOrGridFlag;
            /// <summary>
            /// mContour is the contour being mirrored. mContourOrGridFlag is held while one side is
            /// pushing a change to the other, and every handler here returns at once while it is
            /// held, so a change applied to the contour is not written back from the grid and the
            /// reverse.
            /// </summary>
            CogGeneralContour mContour;

            /// <summary>
            /// One CogContourSegment per contour segment, in contour order, so entry i mirrors
            /// segment i; each entry has mySegment_Changed attached for as long as it is in the
            /// list.
            /// </summary>
            ArrayList Segments = new ArrayList();

            // Constructor
            public CogContourPrivate( CogGeneralContour orig )
                : base( )
            {
                mContourOrGridFlag = new CogInUseFlag();
                mContour = orig;
                LoadSegments();
            }

            // Handle a change to the contour.
            internal void ContourSegmentsChanged( object sender, CogSegmentsChangedEventArgs e )
            {
                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }
                using ( mContourOrGridFlag.StartUsing() )
                {
                    RefreshSegments();
                }
            }

            // Handle a removal from the contour.
            internal void ContourSegmentsRemoved( object sender, CogSegmentsRemovedEventArgs e )
            {
                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }
                using ( mContourOrGridFlag.StartUsing() )
                {
                    for ( int i = e.endIndex; i >= e.startIndex; i-- )
                    {
                        RemoveAt( i );
                    }
                    RefreshSegments();
                }
            }

            // Handle an addition to the contour.
            internal void ContourSegmentsAdded( object sender, CogSegmentAddedEventArgs e )
            {
                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }
                using ( mContourOrGridFlag.StartUsing() )
                {
                    CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( e.index );
                    CogContourSegment csn = new CogContourSegment( csi );
                    Insert( e.index, csn );
                    RefreshSegments();
                }
            }

            // Refresh segment data, the segment type included, since a
            // type change or a move leaves a wrapper's type stale.
            private void RefreshSegments()
            {
                for ( int i = 0; i < mContour.SegmentCount; i++ )
                {
                    CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( i );
                    if ( i < Segments.Count )
                    {
                        CogContourSegment tgt = (CogContourSegment)Segments[ i ];
                        tgt.Changed -= new CogChangedEventHandler(mySegment_Changed);

                        tgt.StartX = csi.StartX;
                        tgt.EndX = csi.EndX;
                        tgt.StartY = csi.StartY;
                        tgt.EndY = csi.EndY;
                        tgt.StartFlags = csi.StartFlags;
                        tgt.EndFlags = csi.EndFlags;
                        tgt.SegmentType = csi.SegmentType;

                        tgt.Changed += new CogChangedEventHandler(mySegment_Changed);
                    }
                }
            }

            // Load segment data.
            private void LoadSegments()
            {
                Segments.Clear();
                if ( mContour.SegmentCount == 0 )
                {
                    return;
                }
                for ( CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( 0 ); !csi.IsEnd;
                    csi.MoveToNext() )
                {
                    CogContourSegment tSegment = new CogContourSegment(
                        csi.SegmentType,
                        csi.StartFlags,
                        csi.StartX,
                        csi.StartY,
                        csi.EndX,
                        csi.EndY,
                        csi.EndFlags );
                    tSegment.Changed += new CogChangedEventHandler( mySegment_Changed );
                    Segments.Add( tSegment );
                }
            }

            // Push a change made to a segment in the grid back into the contour.
            private void mySegment_Changed( object sender, CogChangedEventArgs e )
            {
                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }
                using ( mContourOrGridFlag.StartUsing() )
                {
                    CogContourSegment segment = (CogContourSegment)sender;
                    CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( Segments.IndexOf( segment ) );

                    bool flagsChanged = ( e.StateFlags & CogContourSegment.SfStartFlags ) != 0 ||
                        ( e.StateFlags & CogContourSegment.SfEndFlags ) != 0;

                    if ( !flagsChanged )
                    {
                        // Only the coordinates changed; update them in place.
                        csi.StartX = segment.StartX;
                        csi.StartY = segment.StartY;
                        csi.EndX = segment.EndX;
                        csi.EndY = segment.EndY;
                    }
                    else if ( segment.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment )
                    {
                        mContour.ReplaceSegmentWithLineSegment( csi, segment.StartFlags, segment.StartX, segment.StartY,
                            segment.EndFlags, segment.EndX, segment.EndY );
                    }
                    else
                    {
                        CogGeneralContourEllipticalArcSegmentIterator arc = csi.OwnedEllipticalArcSegmentIterator;
                        mContour.ReplaceSegmentWithEllipticalArcSegment( csi, segment.StartFlags, segment.StartX, segment.StartY,
                            arc.MidpointX, arc.MidpointY, segment.EndFlags, segment.EndX, segment.EndY, arc.EllipseFraction );
                    }

                    RefreshSegments();
                }
            }

            #region "ICollection et al"

            // Iterator
            public IEnumerator GetEnumerator() { return Segments.GetEnumerator(); }

            // CopyTo
            public void CopyTo( Array array, int index )
            {
                throw new Exception( "The method or operation is not implemented." );
            }

            // Count
            public int Count
            {
                get
                {
                    return Segments.Count; 
                }
            }

            public bool IsSynchronized { get { throw new Exception( "The method or operation is not implemented." ); } }

            public object SyncRoot { get { throw new Exception( "The method or operation is not implemented." ); } }

            #endregion

            #region "ICogCollectionEvents"

            /// <summary>
            /// Of these events, only InsertedItem and RemovedItem are raised in this class, from
            /// Insert and RemoveAt.
            /// </summary>
            public event System.EventHandler Cleared;

            public event System.EventHandler Clearing;

            public event CogCollectionInsertEventHandler InsertedItem;

            public event CogCollectionInsertEventHandler InsertingItem;

            public event CogCollectionMoveEventHandler MovedItem;

            public event CogCollectionMoveEventHandler MovingItem;

            public event CogCollectionRemoveEventHandler RemovedItem;

            public event CogCollectionRemoveEventHandler RemovingItem;

            public event CogCollectionReplaceEventHandler ReplacedItem;

            public event CogCollectionReplaceEventHandler ReplacingItem;

            #endregion

            /// <summary>
            /// Detaches mySegment_Changed from every copy and empties the list; the subscriptions
            /// to the contour itself are owned by the outer control.
            /// </summary>
            public void Dispose()
            {
                for ( int i = 0; i < Segments.Count; i++ )
                {
                    CogContourSegment csn = (CogContourSegment)Segments[ i ];
                    csn.Changed -= new CogChangedEventHandler( mySegment_Changed );
                }
                Segments.Clear();
            
            }

            /// <summary>
            /// Searches by reference, not by value, so two copies with equal values are still told
            /// apart; returns -1 when the copy is absent.
            /// </summary>
            public int IndexOf( CogContourSegment segment )
            {
                for ( int idx = 0; idx < Segments.Count; idx++ )
                {
                    if ( Segments[ idx ] == (object)segment ) return idx;
                }

                return -1;
            }

            /// <summary>
            /// An index outside the list does nothing. The copy is detached and removed and
            /// RemovedItem is raised so the grid drops the row. When the flag is held, the call
            /// came from ContourSegmentsRemoved and the contour segment is already gone; otherwise
            /// the removal started in the grid, and the contour segment at the same index is
            /// removed under the flag.
            /// </summary>
            public void RemoveAt( int index )
            {
                if ( index < 0 || index > Segments.Count - 1 ) return;

                CogContourSegment oldObj = (CogContourSegment)Segments[ index ];

                oldObj.Changed -= new CogChangedEventHandler(mySegment_Changed);
                Segments.RemoveAt( index );

                CogCollectionRemoveEventArgs args =
                    new CogCollectionRemoveEventArgs( index, (object)oldObj );
                RemovedItem( this, args );

                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }

                using ( mContourOrGridFlag.StartUsing() )
                {
                    CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( index );
                    mContour.RemoveSegment( csi );
                    RefreshSegments();
                }
            }

            /// <summary>
            /// Changes only the list of copies and the grid; new segments reach the contour through
            /// AddSegment, and ContourSegmentsAdded then calls this to add the row.
            /// </summary>
            public void Insert( int index, object value )
            {
                CogContourSegment newObj = (CogContourSegment)value;

                CogCollectionInsertEventArgs args =
                    new CogCollectionInsertEventArgs( index, value );

                Segments.Insert( index, newObj );

                newObj.Changed += new CogChangedEventHandler( mySegment_Changed );
                InsertedItem( this, args );

                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }

                using ( mContourOrGridFlag.StartUsing() )
                {
                }
            }

            /// <summary>
            /// Moves the segment at fromIndex past whole connected chains. Toward the front, it
            /// scans back from fromIndex - 1 for the first segment whose start is not Connected and
            /// targets that index. Toward the back, it scans forward for the first segment whose
            /// end is not Connected and targets the index after it. If no segment qualifies,
            /// toIndex is used. For four unconnected segments, Move(1, 2) stops at i = 2, so
            /// adjToIndex is 3.
            /// </summary>
            public void Move( int fromIndex, int toIndex )
            {
                if ( mContourOrGridFlag.InUse )
                {
                    return;
                }

                using ( mContourOrGridFlag.StartUsing() )
                {
                    bool moveToFront = !( toIndex > fromIndex );
                    int adjToIndex = toIndex;

                    // Try to modify below the to index.
                    if ( moveToFront )
                    {
                        for ( int i = fromIndex - 1; i >= 0; i-- )
                        {
                            CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( i );
                            if ( csi.StartFlags != CogGeneralContourVertexConstants.Connected )
                            {
                                adjToIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for ( int i = fromIndex + 1; i < mContour.SegmentCount; i++ )
                        {
                            CogGeneralContourSegmentIterator csi = mContour.CreateSegmentIterator( i );
                            if ( csi.EndFlags != CogGeneralContourVertexConstants.Connected )
                            {
                                adjToIndex = i + 1;
                                break;
                            }
                        }
                    }

                    // Create a segment iterator for the new segment.
                    CogGeneralContourSegmentIterator ncsi = mContour.CreateSegmentIterator( fromIndex );
                    double sx = ncsi.StartX;
                    double sy = ncsi.StartY;
                    double ex = ncsi.EndX;
                    double ey = ncsi.EndY;

                    // Create a segment iterator for the segment before the insertion point.
                    CogGeneralContourSegmentIterator coo = null;
                    // When the target equals the segment count, coo stays null and the re-added
                    // segment gets the same null position that appending uses.
                    if ( adjToIndex != mContour.SegmentCount )
                    {
                        coo = mContour.CreateSegmentIterator( adjToIndex );
                    }

                    // The segment is removed and added again with both flags None, keeping its
                    // endpoints and, for an arc, its midpoint and ellipse fraction read before the
                    // removal.
                    if ( ncsi.SegmentType == CogGeneralContourSegmentTypeConstants.LineSegment )
                    {
                        mContour.RemoveSegment( ncsi );
                        mContour.AddLineSegment( coo, CogGeneralContourVertexConstants.None, sx, sy, CogGeneralContourVertexConstants.None, ex, ey );
                    }
                    else
                    {
                        double midX = ncsi.OwnedEllipticalArcSegmentIterator.MidpointX;
                        double midY = ncsi.OwnedEllipticalArcSegmentIterator.MidpointY;
                        double ef = ncsi.OwnedEllipticalArcSegmentIterator.EllipseFraction;

                        mContour.RemoveSegment( ncsi );
                        mContour.AddEllipticalArcSegment( coo, CogGeneralContourVertexConstants.None, sx, sy, midX, midY, CogGeneralContourVertexConstants.None, ex, ey, ef );
                    }

                    RefreshSegments();
                }
            }
        }

        // A local class (we cannot subclass this!) describing a private notion of
        // CogGeneralContour segments, instead for use in implementing the collection
        // rather than describing the contour's structure itself.
        private class CogContourSegment : CogChangedEventBase
        {
            /// <summary>
            /// Plain copy of one segment's type, endpoints and flags. The grid columns bind to its
            /// properties by name, and each setter raises Changed with one bit, so
            /// CogContourPrivate can tell flag edits from coordinate edits.
            /// </summary>
            double mStartX;
            double mStartY;
            double mEndX;
            double mEndY;
            CogGeneralContourVertexConstants mStartFlags;
            CogGeneralContourVertexConstants mEndFlags;
            CogGeneralContourSegmentTypeConstants mSegmentType;

            /// <summary>
            /// One bit per property: SfStartX is 2, SfStartY 4, SfEndX 8, SfEndY 16, SfStartFlags
            /// 32, SfEndFlags 64 and SfSegmentType 128; Sf0 itself belongs to no property.
            /// </summary>
            const long Sf0 = 1L;
            public const long SfStartX = Sf0 << 1;
            public const long SfStartY = Sf0 << 2;
            public const long SfEndX = Sf0 << 3;
            public const long SfEndY = Sf0 << 4;
            public const long SfStartFlags = Sf0 << 5;
            public const long SfEndFlags = Sf0 << 6;
            public const long SfSegmentType = Sf0 << 7;
            
            /// <summary>
            /// Copies the iterator's current type, flags and endpoints.
            /// </summary>
            public CogContourSegment( CogGeneralContourSegmentIterator it )
                : this(
                    it.SegmentType,
                    it.StartFlags,
                    it.StartX,
                    it.StartY,
                    it.EndX,
                    it.EndY,
                    it.EndFlags
                )
            {
            }

            /// <summary>
            /// Assigns through the properties, so values that differ from the field defaults raise
            /// Changed; no handler is attached yet, since LoadSegments and Insert attach it after
            /// construction.
            /// </summary>
            public CogContourSegment( CogGeneralContourSegmentTypeConstants segmentType,
                CogGeneralContourVertexConstants startFlags,
                double startX,
                double startY,
                double endX,
                double endY,
                CogGeneralContourVertexConstants endFlags )
                : base()
            {
                StartX = startX;
                StartY = startY;
                EndX = endX;
                EndY = endY;
                StartFlags = startFlags;
                EndFlags = endFlags;
                SegmentType = segmentType;
            }

            /// <summary>
            /// The setter returns without raising Changed when the new value equals the old one by
            /// exact double comparison; NaN never equals itself, so assigning NaN always raises.
            /// </summary>
            public double StartX
            {
                get
                {
                    return mStartX;
                }
                set
                {
                    if ( value == mStartX ) return;
                    mStartX = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfStartX );
                    OnChanged( args );
                }
            }

            public double StartY
            {
                get
                {
                    return mStartY;
                }
                set
                {
                    if ( value == mStartY ) return;
                    mStartY = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfStartY );
                    OnChanged( args );
                }
            }

            public double EndX
            {
                get
                {
                    return mEndX;
                }
                set
                {
                    if ( value == mEndX ) return;
                    mEndX = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfEndX );
                    OnChanged( args );
                }
            }

            public double EndY
            {
                get
                {
                    return mEndY;
                }
                set
                {
                    if ( value == mEndY ) return;
                    mEndY = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfEndY );
                    OnChanged( args );
                }
            }


            /// <summary>
            /// A change here carries SfStartFlags, which mySegment_Changed answers by replacing the
            /// whole contour segment instead of setting coordinates.
            /// </summary>
            public CogGeneralContourVertexConstants StartFlags
            {
                get
                {
                    return mStartFlags;
                }
                set
                {
                    if ( value == mStartFlags ) return;
                    mStartFlags = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfStartFlags );
                    OnChanged( args );
                }
            }

            public CogGeneralContourVertexConstants EndFlags
            {
                get
                {
                    return mEndFlags;
                }
                set
                {
                    if ( value == mEndFlags ) return;
                    mEndFlags = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfEndFlags );
                    OnChanged( args );
                }
            }

            /// <summary>
            /// Set by RefreshSegments while the handler is detached; SfSegmentType is not one of
            /// the two bits mySegment_Changed tests.
            /// </summary>
            public CogGeneralContourSegmentTypeConstants SegmentType
            {
                get
                {
                    return mSegmentType;
                }
                set
                {
                    if ( value == mSegmentType ) return;
                    mSegmentType = value;
                    CogChangedEventArgs args =
                        new CogChangedEventArgs( SfSegmentType );
                    OnChanged( args );
                }
            }
        }

        /// <summary>
        /// Child controls created in InitializeComponent; the numeric editors take their values
        /// through the property provider's paths, and the segment logic touches them only for
        /// visibility and position in ShowElliptcalArcOnlyControls.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogEditGrid cogContourEditGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblStartY;
        private System.Windows.Forms.Label lblStartX;
        private CogComboBox cbSegmentType;
        private System.Windows.Forms.Label lblSegmentType;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEllipFrac;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndY;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndX;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMidY;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMidX;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartY;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartX;
        private System.Windows.Forms.Label lblEllipFrac;
        private System.Windows.Forms.Label lblEndY;
        private System.Windows.Forms.Label lblEndX;
        private System.Windows.Forms.Label lblMidY;
        private System.Windows.Forms.Label lblMidX;
        private System.Windows.Forms.GroupBox gbSegmentGeometry;
        private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
    }
}
