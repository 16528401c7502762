/*
 * Shows 3D alignment results as a label with the result count and a read-only grid with one row
 * per result: ID, score, translation X/Y/Z, three rotation angles in degrees, coverage and
 * clutter. The constructor builds the child controls, creates the ten grid columns through a
 * results-grid facade, fills the label and grid, and only then applies the subject-in-use flag.
 * When the base class initializes from a subject, OnNewResults refreshes both the label and the
 * grid. The subject's runtime zone angle decomposition decides the headers and values of the three
 * angle columns.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D.Controls.Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro3D.Implementation.Internal
{
  internal class Cog3DAlignResultsEditV2 : CogEditControlBaseV2
  {
    /// <summary>
    /// Adapter that exposes the grid's row selection as result IDs. It is created in
    /// InitializeGrdResults and returned by ResultSelector.
    /// </summary>
    private ICogIDSelector mIDSelector;
    private CogResultsGridFacade mGrdResultsFacade;
    private IContainer components;
    private Label lblNumResults;
    private DataGridView grdResults;
    readonly double mRadToDeg = 180.0 / Math.PI; //conversion from radians to degrees

    public Cog3DAlignResultsEditV2() : this(false, false) { }

    public Cog3DAlignResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      InitializeComponent();

      // InitializeGrdResults must run before RefreshGrdResults. The refresh sizes its data by the
      // grid's column count and rewrites the headers of columns 5 to 7, so those columns must
      // already exist.
      RefreshLblNumResults();
      InitializeGrdResults();
      RefreshGrdResults();

      LocalizeStrings();

      SubjectInUse = subjectInUse;
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Cog3DAlignResults Subject { get => (Cog3DAlignResults)GetSubject(); set => SetSubject(value); }


    public ICogIDSelector ResultSelector { get => mIDSelector; }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      OnNewResults();
    }

    protected virtual void OnNewResults()
    {
      RefreshLblNumResults();
      RefreshGrdResults();
    }

    private string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // Writes the count format with zero. In the constructor this replaces the text that
      // RefreshLblNumResults set just before; later refreshes replace it again.
      string fmt_ResultsCount = LocalizeString(Cog3DResourceKeys.RkAlignEditResultsCount);
      lblNumResults.Text = string.Format(fmt_ResultsCount, 0);
    }
    private void RefreshLblNumResults()
    {
      AssertSafe();

      // A null subject counts as zero results. Exactly one result uses its own singular string,
      // while any other count, zero included, fills the format, for example 3 gives the format
      // with 3.
      int numResults = Subject != null ? Subject.Count : 0;

      if (numResults == 1)
      {
        lblNumResults.Text = LocalizeString(Cog3DResourceKeys.RkAlignEditSingleResult);
      }
      else
      {
        string fmt_ResultsCount = LocalizeString(Cog3DResourceKeys.RkAlignEditResultsCount);
        lblNumResults.Text = string.Format(fmt_ResultsCount, numResults);
      }
    }

    private void InitializeGrdResults()
    {
      mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);

      mGrdResultsFacade = new CogResultsGridFacade(grdResults, true);

      // The resource string is split on '|' and must give at least ten headers, or the indexing
      // below throws. The column order here (ID, score, translation X/Y/Z, three angles, coverage,
      // clutter) must match the data indices in RefreshGrdResults.
      string[] colHdrs = LocalizeString(Cog3DResourceKeys.RkAlignEditColumnHeaders).Split('|');
      mGrdResultsFacade.AddIDColumn(colHdrs[0]);
      mGrdResultsFacade.AddColumn(colHdrs[1]).DefaultCellStyle.Format = "0.000";
      mGrdResultsFacade.AddColumn(colHdrs[2]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[3]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[4]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[5]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[6]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[7]).DefaultCellStyle.Format = "###0.000";
      mGrdResultsFacade.AddColumn(colHdrs[8]).DefaultCellStyle.Format = "0.000";
      mGrdResultsFacade.AddColumn(colHdrs[9]).DefaultCellStyle.Format = "0.000";
    }
    private void RefreshGrdResults()
    {
      AssertSafe();

      if (Subject != null)
      {
#pragma warning disable 612
        // One row per result and one cell per grid column; the writes below assume the ten columns
        // created in InitializeGrdResults.
        var data = new object[Subject.Count, grdResults.Columns.Count];
        Cog3DAlignZoneAngleDecompositionConstants eRequired = Subject.RuntimeZoneAngleDecomposition;

        // The angle headers are rewritten on every refresh, so they follow the decomposition of
        // the current subject.
        if (eRequired == Cog3DAlignZoneAngleDecompositionConstants.EulerPELVILIA)
        {
          grdResults.Columns[5].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerX);
          grdResults.Columns[6].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerY);
          grdResults.Columns[7].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZ);
        }
        else if (eRequired == Cog3DAlignZoneAngleDecompositionConstants.EulerZYZMovingAxes)
        {
          grdResults.Columns[5].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZ);
          grdResults.Columns[6].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerY);
          grdResults.Columns[7].HeaderText = LocalizeString(Cog3DResourceKeys.RkAlignEditEulerZMoved);
        }
        else // eRequired must equal Cog3DAlignZoneAngleDecompositionConstants.Undecomposed
        {
          // The undecomposed case uses fixed English headers and shows all three angles as zero.
          grdResults.Columns[5].HeaderText = "Angle1";
          grdResults.Columns[6].HeaderText = "Angle2";
          grdResults.Columns[7].HeaderText = "Angle3";
        }

        for (int i = 0; i < Subject.Count; ++i)
        {
          Cog3DAlignResult result = Subject[i];

          Cog3DTransformRigid pose = result.GetPose();
          Cog3DVect3 trans = pose.Translation;
          Cog3DTransformRotation rot = pose.Rotation;
          double Ax, Ay, Az;
          if (eRequired == Cog3DAlignZoneAngleDecompositionConstants.EulerPELVILIA)
          {
            Cog3DEulerPELVILIA angles = rot.GetEulerPELVILIA();
            // The decomposition gives radians, and the grid shows degrees, for example PI/2 times
            // mRadToDeg gives 90.
            Ax = angles.X * mRadToDeg;
            Ay = angles.Y * mRadToDeg;
            Az = angles.Z * mRadToDeg;
          }
          else if (eRequired == Cog3DAlignZoneAngleDecompositionConstants.EulerZYZMovingAxes)
          {
            Cog3DEulerZYZMovingAxes angles = rot.GetEulerZYZMovingAxes();
            // The values are stored as Z, Y, then the moved Z, so each one lands under the header
            // set for that column above.
            Ax = angles.Z * mRadToDeg;
            Ay = angles.Y * mRadToDeg;
            Az = angles.ZMovedAxis * mRadToDeg;
          }
          else  // eRequired == Cog3DAlignZoneAngleDecompositionConstants.Undecomposed
          {
            Ax = 0.0;
            Ay = 0.0;
            Az = 0.0;
          }


          data[i, 0] = result.ID;
          data[i, 1] = result.Score;
          data[i, 2] = trans.X;
          data[i, 3] = trans.Y;
          data[i, 4] = trans.Z;
          data[i, 5] = Ax;
          data[i, 6] = Ay;
          data[i, 7] = Az;
          data[i, 8] = result.Coverage;
          data[i, 9] = result.Clutter;
        }

        mGrdResultsFacade.PopulateGrid(data);

#pragma warning restore 612

        // Selects the first row whenever the grid has one, so the result selector has a current
        // result.
        if (grdResults.Rows.Count > 0)
          grdResults.Rows[0].Selected = true;
      }
      else
      {
        // With no subject, only the rows are removed; the column headers keep their last values.
        grdResults.Rows.Clear();
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer's component container, if one exists, before the base class disposes
      // itself.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.lblNumResults = new Label();
      this.grdResults = new DataGridView();
      ((ISupportInitialize)(this.grdResults)).BeginInit();
      this.SuspendLayout();
      // 
      // lblNumResults
      // 
      this.lblNumResults.AutoSize = true;
      this.lblNumResults.Dock = DockStyle.Top;
      this.lblNumResults.Location = new Point(0, 0);
      this.lblNumResults.Name = "lblNumResults";
      this.lblNumResults.Padding = new Padding(0, 5, 0, 0);
      this.lblNumResults.Size = new Size(66, 18);
      this.lblNumResults.TabIndex = 8;
      this.lblNumResults.Text = "~{0} Results";
      // 
      // grdResults
      // 
      this.grdResults.AllowUserToAddRows = false;
      this.grdResults.AllowUserToDeleteRows = false;
      this.grdResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.grdResults.Dock = DockStyle.Fill;
      this.grdResults.Location = new Point(0, 18);
      this.grdResults.Name = "grdResults";
      this.grdResults.ReadOnly = true;
      this.grdResults.Size = new Size(561, 174);
      this.grdResults.TabIndex = 9;
      // 
      // Cog3DAlignResultsEditV2
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.grdResults);
      this.Controls.Add(this.lblNumResults);
      this.Name = "Cog3DAlignResultsEditV2";
      this.Size = new Size(561, 192);
      ((ISupportInitialize)(this.grdResults)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
