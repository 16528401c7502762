using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;

namespace Cognex.VisionPro.EdgeInspect
{
    /// <summary>
    /// The grid edit control for editing settings that are true and false.
    /// </summary>
    [ToolboxItem(true)]
    public class CogBeadInspectMaskAndFillEdgeGridEditV2 : CogEditControlBaseV2
    {
        #region Member Variables

        private ICogIDSelector mIDSelector;
        private CogResultsGridFacade mGridResultsFacade;
        private string[] mColumnHeaders;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView mMaskAndFillEdgeRangeGrid;

        #endregion Member Variables

        #region Constructors

        /// <summary>Creates a new instance of the CogBeadInspectMaskAndFillEdgeGridEditV2 control.</summary>
        public CogBeadInspectMaskAndFillEdgeGridEditV2()
            : this(false, false)
        {
        }

        /// <summary>Creates a new CogBeadInspectMaskAndFillEdgeGridEditV2 exposing a fixed subject.</summary>
        /// <remarks>In this mode, the user cannot set the Subject property.</remarks>
        /// <param name="subjectInUse">Set to true if the subject is in use.</param>
        /// <param name="enableDelegateQueuing">Set to true to have events raised across threads queued, or false to have them directed.</param>
        public CogBeadInspectMaskAndFillEdgeGridEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Localize text displayed in the control.
            LocalizeStrings();
            // Intialize grid results.
            InitializeGridResults();
            // Refresh grid.
            RefreshGrid();
            // Subject in use.
            SubjectInUse = subjectInUse;
        }

        #endregion Constructors

        #region Properties

        /// <summary>Gets or sets the list of bool values to be edited.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogBoolList Subject
        {
            // The explicit cast throws if the stored subject is not an ICogBoolList.
            get { return (ICogBoolList)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Gets the IDSelector that is mapped to this control.
        /// </summary>
        public ICogIDSelector IDSelector
        {
            get { return mIDSelector; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Selects a row index in the grid.
        /// </summary>
        /// <param name="rowIndex">Index of the row to select.</param>
        public void SelectRow(int rowIndex)
        {
            AssertSafe();
            // A null subject or an index outside 0 to Count - 1 of the range list leaves the
            // current selection unchanged, with no exception.
            if (Subject != null && rowIndex > -1 && rowIndex < Subject.GetRangeList().Count)
            {
                //Clear grid selection
                mMaskAndFillEdgeRangeGrid.ClearSelection();
                //Select rows using result facade
                mGridResultsFacade.SelectedResultID = rowIndex;
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Override base InitializeFromSubject method to update the control when subject is set.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base call runs first so the new subject is in place before the grid reads it.
            base.InitializeFromSubject();
            //Refresh the result grid
            RefreshGrid();
            //Clear grid selection to avoid highlighting the first row after control load
            mMaskAndFillEdgeRangeGrid.ClearSelection();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Any change to the values rebuilds the whole grid, because a single change can merge
            // or split ranges.
            RefreshGrid();
        }

        /// <summary>
        /// Initialize grid results.
        /// </summary>
        private void InitializeGridResults()
        {
            //Initialize IDSelector
            mIDSelector = new CogDataGridViewToIDSelectorAdapter(mMaskAndFillEdgeRangeGrid);
            //Initialize CogResultsGridFacade
            mGridResultsFacade = new CogResultsGridFacade(mMaskAndFillEdgeRangeGrid, false);
            //Add ID column
            mGridResultsFacade.AddIDColumn(mColumnHeaders[0]);
            //Add result columns
            mGridResultsFacade.AddColumn(mColumnHeaders[1]);
            // The localized header string must split on '|' into at least four parts, or indexing
            // mColumnHeaders throws. LocalizeStrings must therefore run before this method.
            mGridResultsFacade.AddColumn(mColumnHeaders[2]);
            mGridResultsFacade.AddColumn(mColumnHeaders[3]);
        }

        /// <summary>
        /// Refresh grid.
        /// </summary>
        void RefreshGrid()
        {
            AssertSafe();
            if (Subject != null)
            {
                IReadOnlyList<CogReadOnlyBoolRange> rangeList = Subject.GetRangeList();
                int numberOfRows = rangeList.Count;
                // The array is one row per range by the grid's column count, which is four once
                // InitializeGridResults has run. For example, three ranges give a 3 x 4 array.
                object[,] results = new object[numberOfRows, mMaskAndFillEdgeRangeGrid.Columns.Count];
                for (int index = 0; index < numberOfRows; index++)
                {
                    CogReadOnlyBoolRange readOnlyBoolRange = rangeList[index];
                    // The ID column holds the range's position in the list, so SelectRow can pass
                    // a row index straight to SelectedResultID.
                    results[index, 0] = index;
                    results[index, 1] = readOnlyBoolRange.FirstIndex;
                    results[index, 2] = readOnlyBoolRange.LastIndex;
                    results[index, 3] = readOnlyBoolRange.Value;
                }
                //Populate grid
                mGridResultsFacade.PopulateGrid(results);
            }
            else
                mMaskAndFillEdgeRangeGrid.Rows.Clear();
        }

        /// <summary>
        /// Localizes the text displayed on controls.
        /// </summary>
        void LocalizeStrings()
        {
            // Split the column headers.
            mColumnHeaders = LocalizeString("RkMaskAndFillEdgeColumnHeaders").Split('|');
            // Text for ToolTips.
            ToolTipSet(mMaskAndFillEdgeRangeGrid, "RkMaskAndFillGridToolTip");
        }

        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        private void ToolTipSet(Control target, string key)
        {
            // Tooltip text is wrapped at 100 characters per line.
            mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The subject is released before the components and grid are disposed, so nothing
                // refreshes a disposed grid through it.
                Subject = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms design support
        /// </summary>
        void InitializeComponent()
        {
            mMaskAndFillEdgeRangeGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(mMaskAndFillEdgeRangeGrid)).BeginInit();
            SuspendLayout();
            // 
            // mMaskAndFillEdgeRangeGrid
            // 
            mMaskAndFillEdgeRangeGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            mMaskAndFillEdgeRangeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            mMaskAndFillEdgeRangeGrid.Location = new System.Drawing.Point(0, 0);
            mMaskAndFillEdgeRangeGrid.Name = "mMaskAndFillEdgeRangeGrid";
            mMaskAndFillEdgeRangeGrid.Size = new System.Drawing.Size(291, 185);
            mMaskAndFillEdgeRangeGrid.TabIndex = 48;
            // 
            // CogBeadInspectMaskAndFillEdgeGridEditV2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mMaskAndFillEdgeRangeGrid);
            Name = "CogBeadInspectMaskAndFillEdgeGridEditV2";
            Size = new System.Drawing.Size(291, 187);
            ((System.ComponentModel.ISupportInitialize)(mMaskAndFillEdgeRangeGrid)).EndInit();
            ResumeLayout(false);
        }

        #endregion Private Methods
    }
}
