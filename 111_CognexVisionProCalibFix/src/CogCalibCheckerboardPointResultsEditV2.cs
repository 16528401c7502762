/*
 * Shows the vertex points of a checkerboard calibration subject as a read-only grid, with a count
 * label above it. The constructor builds the controls, wraps the grid in a results facade and an
 * ID selector adapter, adds the columns, and then fills the label while there is no subject.
 * InitializeFromSubject and SubjectValuesChanged rebuild the label and the grid from NumPoints and
 * from each point's uncalibrated and raw calibrated X and Y. SubjectValuesChanged uses the change
 * flags to choose which of the two to refresh.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
    /// <exclude/>
    internal class CogCalibCheckerboardPointResultsEditV2 : CogEditControlBaseV2
    {
        public CogCalibCheckerboardPointResultsEditV2() :
            this(false, false)
        {
        }

        /// <summary>
        /// Order matters here: the facade and the selector need grdVertexPoints from
        /// InitializeComponent, and the columns must exist before RefreshGrid sizes its array from
        /// Columns.Count.
        /// </summary>
        public CogCalibCheckerboardPointResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            mGrdVertexPointsFacade = new CogResultsGridFacade(grdVertexPoints, false);
            mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdVertexPoints);
            InitializeGrdVertexPoints();
            // Sets the label before any subject is assigned, so it shows a count of zero.
            RefreshLblNumVertexPoints();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        #region IDSelector property
        public ICogIDSelector ResultSelector
        {
            get { return mIDSelector; }
        }
        #endregion

        #region Overrides
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            RefreshLblNumVertexPoints();
            RefreshGrid();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // csfNumPoints is bit 12 (4096) alone, so this test refreshes only the count label.
            if ((e.StateFlags & csfNumPoints) != 0)
            {
                RefreshLblNumVertexPoints();
            }
            // csfIntermediateData is 126976, which is bits 12 through 16 and includes the
            // csfNumPoints bit, so a flag of 4096 alone refreshes both the label and the grid.
            if ((e.StateFlags & csfIntermediateData) != 0)
            {
                RefreshGrid();
            }
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Initialize Vertex Points result grid
        /// </summary>
        private void InitializeGrdVertexPoints()
        {
            // Column order fixes the indices RefreshGrid writes: 0 is the ID, 1 and 2 are
            // uncalibrated X and Y, and 3 and 4 are raw calibrated X and Y.
            mGrdVertexPointsFacade.AddIDColumn(LocalizeString(CogResourceKeys.RkCalibNPointN), 35);
            mGrdVertexPointsFacade.AddColumn(LocalizeString(CogResourceKeys.RkCalibNPointUncalibratedX));
            mGrdVertexPointsFacade.AddColumn(LocalizeString(CogResourceKeys.RkCalibNPointUncalibratedY));
            mGrdVertexPointsFacade.AddColumn(LocalizeString(CogResourceKeys.RkCalibNPointRawCalibratedX));
            mGrdVertexPointsFacade.AddColumn(LocalizeString(CogResourceKeys.RkCalibNPointRawCalibratedY));
        }

        /// <summary>
        /// Refresh label that indicates number of vertex points results.
        /// </summary>
        private void RefreshLblNumVertexPoints()
        {
            AssertSafe();
            // With no subject the count is 0, which takes the first branch below.
            int numVertexPoints = Subject != null ? Subject.NumPoints : 0;

            // Only a count of exactly 1 uses the second resource string, while 0, 2 or 500 all use
            // the first, and each is formatted with the count.
            if (numVertexPoints != 1)
            {
                lblNumVertexPoints.Text = string.Format(LocalizeString(CogResourceKeys.RkCalibChecker1166), numVertexPoints);
            }
            else
            {
                lblNumVertexPoints.Text = string.Format(LocalizeString(CogResourceKeys.RkCalibCheckerResult), numVertexPoints);
            }
        }

        /// <summary>
        /// Refresh vertex points result grid view
        /// </summary>
        private void RefreshGrid()
        {
            AssertSafe();
            // With no subject there are zero rows, so an empty array with the grid's column count
            // is passed on.
            int numRows = Subject != null ? Subject.NumPoints : 0;
            object[,] valArray = new object[numRows, grdVertexPoints.Columns.Count];
            for (int i = 0; i < numRows; i++)
            {
                // The ID column gets the zero-based point index, so with NumPoints 3 the rows are
                // numbered 0, 1 and 2.
                valArray[i, 0] = i;
                valArray[i, 1] = Subject.GetUncalibratedPointX(i);
                valArray[i, 2] = Subject.GetUncalibratedPointY(i);
                valArray[i, 3] = Subject.GetRawCalibratedPointX(i);
                valArray[i, 4] = Subject.GetRawCalibratedPointY(i);
            }
            mGrdVertexPointsFacade.PopulateGrid(valArray);
        }
        #endregion
        #region Private Properties

        /// <summary>
        /// Get the CalCheckerboard subject
        /// </summary>
        private CogCalibCheckerboard Subject
        {
            get
            {
                // This is a direct cast, so a non-null subject of another type throws
                // InvalidCastException, while null stays null and the callers check for it.
                return (CogCalibCheckerboard)GetSubject();
            }
        }

        #endregion
        #region Localization
        /// <summary>
        /// Localize the string.
        /// </summary>
        /// <param name="key">The string key.</param>
        /// <returns>A localized string.</returns>
        private static string LocalizeString(string key)
        {
            // Looks the key up among the resources tied to CogResourceKeys.
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        /// <summary>
        /// Localize all the strings.
        /// </summary>
        private void LocalizeStrings()
        {
            grpVertexPoints.Text = LocalizeString(CogResourceKeys.RkCalibChecker1122);
            mToolTips.SetToolTip(this.grpVertexPoints, LocalizeString(CogResourceKeys.RkCalibChecker1124));
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed pass releases the designer container, and base.Dispose runs in both
            // passes.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpVertexPoints = new System.Windows.Forms.GroupBox();
            this.lblNumVertexPoints = new System.Windows.Forms.Label();
            this.grdVertexPoints = new System.Windows.Forms.DataGridView();
            this.grpVertexPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdVertexPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // grpVertexPoints
            // 
            this.grpVertexPoints.Controls.Add(this.grdVertexPoints);
            this.grpVertexPoints.Controls.Add(this.lblNumVertexPoints);
            this.grpVertexPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpVertexPoints.Location = new System.Drawing.Point(0, 0);
            this.grpVertexPoints.Name = "grpVertexPoints";
            this.grpVertexPoints.Padding = new System.Windows.Forms.Padding(9, 3, 9, 9);
            this.grpVertexPoints.Size = new System.Drawing.Size(472, 296);
            this.grpVertexPoints.TabIndex = 1;
            this.grpVertexPoints.TabStop = false;
            this.grpVertexPoints.Text = "~Vertex Points";
            // 
            // lblNumVertexPoints
            // 
            this.lblNumVertexPoints.AutoSize = true;
            this.lblNumVertexPoints.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNumVertexPoints.Location = new System.Drawing.Point(9, 16);
            this.lblNumVertexPoints.Name = "lblNumVertexPoints";
            this.lblNumVertexPoints.Size = new System.Drawing.Size(58, 13);
            this.lblNumVertexPoints.TabIndex = 0;
            this.lblNumVertexPoints.Text = "~0 Results";
            // 
            // grdVertexPoints
            // 
            this.grdVertexPoints.AllowUserToAddRows = false;
            this.grdVertexPoints.AllowUserToDeleteRows = false;
            this.grdVertexPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdVertexPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdVertexPoints.Location = new System.Drawing.Point(9, 29);
            this.grdVertexPoints.Name = "grdVertexPoints";
            this.grdVertexPoints.ReadOnly = true;
            this.grdVertexPoints.Size = new System.Drawing.Size(454, 258);
            this.grdVertexPoints.TabIndex = 1;
            // 
            // CogCalibCheckerboardPointResultsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpVertexPoints);
            this.Name = "CogCalibCheckerboardPointResultsEditV2";
            this.grpVertexPoints.ResumeLayout(false);
            this.grpVertexPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdVertexPoints)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region Implementation
        /// <summary>
        /// State flags that signal a change of the number of points
        /// </summary>
        private const long csfNumPoints = 4096L;

        /// <summary>
        /// State flags that signal a change of the point results
        /// </summary>
        private const long csfIntermediateData = 126976L;

        /// <summary>
        /// A mapping between the datagridview rows and the ID's to be used in ResultSelector
        /// </summary>
        private readonly ICogIDSelector mIDSelector;

        /// <summary>
        /// Wrapper around the grid to allow reading/writing data to them
        /// </summary>
        private readonly CogResultsGridFacade mGrdVertexPointsFacade;
        private IContainer components;
        private GroupBox grpVertexPoints;
        private Label lblNumVertexPoints;
        private DataGridView grdVertexPoints;
        #endregion
    }
}
