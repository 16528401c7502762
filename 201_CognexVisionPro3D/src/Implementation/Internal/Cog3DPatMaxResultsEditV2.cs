/*
 * Shows a collection of 3D PatMax results as a count label above a read-only grid, with one row
 * per result: ID, score, translation X/Y/Z, three rotation angles in degrees, coverage and
 * clutter. The constructor builds the ten grid columns once from a localized header string, then
 * fills the label and grid from Subject. InitializeFromSubject calls OnNewResults, which refreshes
 * both again. Each grid refresh rebuilds every row from scratch, and the subject's runtime angle
 * decomposition chooses the headers and values of the three angle columns. ResultSelector exposes
 * the grid's rows through an ID selector adapter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Dimensioning;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolGroup;

using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Implementation.Internal
{
    /// <summary>
    /// Display-only editor: the grid does not let the user add, delete or edit rows, so the control
    /// never writes back to its subject.
    /// </summary>
    internal class Cog3DPatMaxResultsEditV2 : Cognex.VisionPro.CogEditControlBaseV2
    {
        public Cog3DPatMaxResultsEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false for its first argument, and the subjectInUse value is
        /// stored only at the end, after the label and grid exist.
        /// </summary>
        public Cog3DPatMaxResultsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            RefreshLblNumResults();
            // Must run before RefreshGrdResults, because it creates the columns and the facade
            // that the refresh fills.
            InitializeGrdResults();
            RefreshGrdResults();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        #region Public Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cog3DPatMaxResults Subject
        {
            get { return (Cog3DPatMaxResults)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// The adapter is created in InitializeGrdResults, so this is non-null once construction
        /// finishes.
        /// </summary>
        public ICogIDSelector ResultSelector
        {
            get { return mIDSelector; }
        }

        #endregion
        #region Protected Overridable Methods

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            OnNewResults();
        }

        /// <summary>
        /// Subclasses that override this should call the base version, or the label and grid stop
        /// tracking the subject.
        /// </summary>
        protected virtual void OnNewResults()
        {
            RefreshLblNumResults();
            RefreshGrdResults();
        }

        #endregion
        #region Private Member Functions

        private string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            string kFormat = LocalizeString("RkAlignEditResultsCount");
            lblNumResults.Text = String.Format(kFormat, 0);
        }

        private void RefreshLblNumResults()
        {
            AssertSafe();

            // A null subject counts as zero results. For example, 1 result uses the singular
            // resource string, while 0 or 3 results go through the count format string.
            int numResults = (Subject != null) ? Subject.Count : 0;
            if (numResults == 1)
            {
                lblNumResults.Text = LocalizeString("RkAlignEditSingleResult");
                return;
            }

            string kFormat = LocalizeString("RkAlignEditResultsCount");
            lblNumResults.Text = String.Format(kFormat, numResults);
        }

        private void InitializeGrdResults()
        {
            mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);
            mGrdResultsFacade = new CogResultsGridFacade(grdResults, true);

            // The resource string must split on '|' into at least ten headers, or the indexing
            // below throws. The header order matches the kData column indices 0 to 9 used in
            // RefreshGrdResults. Score, coverage and clutter use "0.000"; translations and angles
            // use "###0.000".
            string[] kColumnHeaders = LocalizeString("RkAlignEditColumnHeaders").Split('|');
            mGrdResultsFacade.AddIDColumn(kColumnHeaders[0]);
            mGrdResultsFacade.AddColumn(kColumnHeaders[1]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[2]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[3]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[4]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[5]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[6]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[7]).DefaultCellStyle.Format = "###0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[8]).DefaultCellStyle.Format = "0.000";
            mGrdResultsFacade.AddColumn(kColumnHeaders[9]).DefaultCellStyle.Format = "0.000";
        }

        private void RefreshGrdResults()
        {
            AssertSafe();

            if (Subject != null)
            {
                // Rows equal Subject.Count and columns equal the grid's ten columns, so an empty
                // subject passes an empty array to PopulateGrid.
                object[,] kData = new object[Subject.Count, grdResults.Columns.Count];

                // Reset column #5, 6, 7 names
                Cog3DPatMaxZoneAngleDecompositionConstants zoneAngleDecompositionMode = Subject.RuntimeZoneAngleDecomposition;
                // Headers of columns 5 to 7 are rewritten on every refresh, so they follow the
                // current decomposition mode. Modes other than the two Euler forms get fixed,
                // unlocalized names, and their angle cells are filled with zeros below.
                if (zoneAngleDecompositionMode == Cog3DPatMaxZoneAngleDecompositionConstants.Euler_PELVILIA)
                {
                    grdResults.Columns[5].HeaderText = LocalizeString("RkAlignEditEulerX");
                    grdResults.Columns[6].HeaderText = LocalizeString("RkAlignEditEulerY");
                    grdResults.Columns[7].HeaderText = LocalizeString("RkAlignEditEulerZ");
                }
                else if (zoneAngleDecompositionMode == Cog3DPatMaxZoneAngleDecompositionConstants.Euler_ZYZMovingAxes)
                {
                    grdResults.Columns[5].HeaderText = LocalizeString("RkAlignEditEulerZ");
                    grdResults.Columns[6].HeaderText = LocalizeString("RkAlignEditEulerY");
                    grdResults.Columns[7].HeaderText = LocalizeString("RkAlignEditEulerZMoved");
                }
                else
                {
                    grdResults.Columns[5].HeaderText = "Angle1";
                    grdResults.Columns[6].HeaderText = "Angle2";
                    grdResults.Columns[7].HeaderText = "Angle3";
                }

                // Fill in cell values
                for (int i = 0; i < Subject.Count; ++i)
                {
                    Cog3DPatMaxResult dsp = Subject[i];
                    // The translation fills columns 2 to 4. The rotation's Euler angles are
                    // multiplied by mRadToDeg, so an angle of π/2 appears as 90.000.
                    Cog3DTransformRigid T = dsp.GetPose();
                    Cog3DVect3 v = T.Translation;
                    Cog3DTransformRotation R = T.Rotation;
                    double euler1, euler2, euler3;
                    if (zoneAngleDecompositionMode == Cog3DPatMaxZoneAngleDecompositionConstants.Euler_PELVILIA)
                    {
                        Cog3DEulerPELVILIA angles = R.GetEulerPELVILIA();
                        euler1 = angles.X * mRadToDeg;
                        euler2 = angles.Y * mRadToDeg;
                        euler3 = angles.Z * mRadToDeg;
                    }
                    else if (zoneAngleDecompositionMode == Cog3DPatMaxZoneAngleDecompositionConstants.Euler_ZYZMovingAxes)
                    {
                        Cog3DEulerZYZMovingAxes angles = R.GetEulerZYZMovingAxes();
                        euler1 = angles.Z * mRadToDeg;
                        euler2 = angles.Y * mRadToDeg;
                        euler3 = angles.ZMovedAxis * mRadToDeg;
                    }
                    else
                    {
                        euler1 = 0d;
                        euler2 = 0d;
                        euler3 = 0d;
                    }

                    // Each index here must stay aligned with the column order added in
                    // InitializeGrdResults.
                    kData[i, 0] = dsp.ID;
                    kData[i, 1] = dsp.Score;
                    kData[i, 2] = v.X;
                    kData[i, 3] = v.Y;
                    kData[i, 4] = v.Z;
                    kData[i, 5] = euler1;
                    kData[i, 6] = euler2;
                    kData[i, 7] = euler3;
                    kData[i, 8] = dsp.Coverage;
                    kData[i, 9] = dsp.Clutter;
                }

                mGrdResultsFacade.PopulateGrid(kData);
                // After each refill the first row is selected whenever at least one result exists.
                if (grdResults.Rows.Count > 0)
                {
                    grdResults.Rows[0].Selected = true;
                }
            }
            else
            {
                // A null subject removes the rows but keeps the columns and their last headers.
                grdResults.Rows.Clear();
            }
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Releases the designer components container before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNumResults = new System.Windows.Forms.Label();
            this.grdResults = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            this.SuspendLayout();
            //
            // lblNumResults
            //
            this.lblNumResults.AutoSize = true;
            this.lblNumResults.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNumResults.Location = new System.Drawing.Point(0, 0);
            this.lblNumResults.Name = "lblNumResults";
            this.lblNumResults.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblNumResults.Size = new System.Drawing.Size(66, 18);
            this.lblNumResults.TabIndex = 8;
            this.lblNumResults.Text = "~{0} Results";
            //
            // grdResults
            //
            this.grdResults.AllowUserToAddRows = false;
            this.grdResults.AllowUserToDeleteRows = false;
            this.grdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.Location = new System.Drawing.Point(0, 18);
            this.grdResults.Name = "grdResults";
            this.grdResults.ReadOnly = true;
            this.grdResults.Size = new System.Drawing.Size(561, 174);
            this.grdResults.TabIndex = 9;
            //
            // Cog3DPatMaxResultsEditV2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.lblNumResults);
            this.Name = "Cog3DPatMaxResultsEditV2";
            this.Size = new System.Drawing.Size(561, 192);
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Wraps grdResults so callers can read the grid's result selection by ID.
        /// </summary>
        private ICogIDSelector mIDSelector;
        /// <summary>
        /// Adds the columns and loads the 2D data array into grdResults.
        /// </summary>
        private CogResultsGridFacade mGrdResultsFacade;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNumResults;
        private System.Windows.Forms.DataGridView grdResults;
        /// <summary>
        /// 180/π, about 57.2958 degrees per radian.
        /// </summary>
        private readonly double mRadToDeg = (180 / Math.PI);
    }
}
