/*
 * Shows a collection of PMAlign results as a count label above a read-only grid with one row per
 * result. The constructor builds the designer controls, sets the label, defines fifteen columns
 * (an ID column plus fourteen value columns) from one localized pipe-separated string, and then
 * fills the rows. When a subject is initialized, OnNewResults refreshes the label and the grid and
 * clears the selection. The column positions written in RefreshGrdResults must match the order in
 * which InitializeGrdResults adds the columns.
 */
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.PMAlign;
  using Cognex.VisionPro.PMAlign.Controls;

  /// <exclude/>
  /// <summary>
  /// Control used to display PMAlign results
  /// </summary>
  internal class CogPMAlignResultsGrid :
    CogEditControlBaseV2
  {
    /// <summary>
    /// Delegates to the full constructor with both flags false.
    /// </summary>
    public CogPMAlignResultsGrid() : this(false, false) { }

    // constructor with subject in use indicator
    public CogPMAlignResultsGrid(
      bool subjectInUse, 
      bool enableDelegateQueuing) : 
      base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // The text set here is replaced by LocalizeStrings below, which formats the prompt with a
      // count of zero.
      RefreshLblNumResults();
      // Must run before RefreshGrdResults, which sizes its array from grdResults.Columns.Count and
      // fills the grid through mGrdResultsFacade.
      InitializeGrdResults();
      RefreshGrdResults();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new CogPMAlignResults Subject
    {
      get
      {
        // Casts the base class subject to the PMAlign results type.
        return (CogPMAlignResults)GetSubject();
      }
      set
      {
        SetSubject(value);
      }
    }

    /// <summary>
    /// Returns the adapter that InitializeGrdResults builds over grdResults.
    /// </summary>
    public ICogIDSelector ResultSelector
    {
      get 
      { 
        return mIDSelector; 
      }
    }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      OnNewResults();
    }

    /// <summary>
    /// Clearing the selection stops a row chosen in the old result set from staying selected in the
    /// new one.
    /// </summary>
    protected virtual void OnNewResults()
    {
      RefreshLblNumResults();
      RefreshGrdResults();
      // Clear any previous row selection in the grid
      grdResults.ClearSelection();
    }

    private string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro.PMAlign.Controls.Resources.CogResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      string format = LocalizeString(Resources.CogResourceKeys.ResultsPrompt);
      lblNumResults.Text = String.Format(format, 0);
    }

    private void RefreshLblNumResults()
    {
      AssertSafe();

      // A null subject counts as zero results.
      int numResults = (Subject != null) ? Subject.Count : 0;
      
      // One result uses its own resource string with no placeholder; every other count, zero
      // included, is formatted into ResultsPrompt, so 3 results gives that prompt with 3 filled
      // in.
      if (numResults==1)
      {
        lblNumResults.Text = LocalizeString(
          Resources.CogResourceKeys.OneResult);
      }
      else
      {
        string format = LocalizeString(Resources.CogResourceKeys.ResultsPrompt);
        lblNumResults.Text = String.Format(format, numResults);
      }
    }

    private void InitializeGrdResults()
    {
      mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);
      mGrdResultsFacade = new CogResultsGridFacade(grdResults, false);

      // The header string must split into at least fifteen parts, or the indexing below throws
      // IndexOutOfRangeException.
      string[] columnNames = LocalizeString(Resources.CogResourceKeys.ResultsGridColumnNames).Split('|');

      // Set up the grid control.
      //
      mGrdResultsFacade.AddIDColumn(columnNames[0]);
      // "0.000" shows three decimals, while "###0.00" shows two, so 12.3456 becomes "12.35".
      mGrdResultsFacade.AddColumn(columnNames[1]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[2]).DefaultCellStyle.Format = "###0.00";
      mGrdResultsFacade.AddColumn(columnNames[3]).DefaultCellStyle.Format = "###0.00";
      mGrdResultsFacade.AddColumn(columnNames[4]).DefaultCellStyle.Format = "###0.00"; 
      mGrdResultsFacade.AddColumn(columnNames[5]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[6]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[7]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[8]).DefaultCellStyle.Format = "###0.00";
      mGrdResultsFacade.AddColumn(columnNames[9]).DefaultCellStyle.Format = "###0.00";
      mGrdResultsFacade.AddColumn(columnNames[10]).DefaultCellStyle.Format = "###0.00";
      mGrdResultsFacade.AddColumn(columnNames[11]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[12]).DefaultCellStyle.Format = "0.000";   
      mGrdResultsFacade.AddColumn(columnNames[13]).DefaultCellStyle.Format = "0.000";
      // The last column, FineStage, gets no number format.
      mGrdResultsFacade.AddColumn(columnNames[14]);
    }

    private void RefreshGrdResults()
    {
      AssertSafe();

      if (Subject != null)
      {
        // One row per result and one cell per grid column, fifteen in all.
        object[,] results = new object[Subject.Count, grdResults.Columns.Count];

        for (int i = 0; i < Subject.Count; i++)
        {
          CogPMAlignResult csr = Subject[i];
          CogTransform2DLinear pose = csr.GetPose();
          // The ID cell holds the zero-based index of the result in the collection.
          results[i,0]  = i;
          results[i,1]  = csr.Score;
          results[i,2]  = pose.TranslationX;
          results[i,3]  = pose.TranslationY;
          // Pose rotation is in radians and is shown in degrees, so a rotation of pi/2 is shown as
          // 90.
          results[i,4]  = pose.Rotation * mRadToDeg;
          results[i,5]  = csr.FitError;
          results[i,6]  = csr.Coverage;
          results[i,7]  = csr.Clutter;
          results[i,8]  = pose.Scaling;
          results[i,9]  = pose.ScalingX;
          results[i,10] = pose.ScalingY;
          results[i,11] = csr.OutsideRegionFeatureProportion;
          results[i,12] = csr.OutsideRegionAreaProportion;
          results[i,13] = csr.MaxCoarseAcceptThreshold;
          results[i,14] = csr.FineStage;
        }
        mGrdResultsFacade.PopulateGrid(results);
      }
      else
      {
        // With no subject the rows are removed from the grid directly rather than through the
        // facade.
        grdResults.Rows.Clear();
      }
    }

    private Cognex.VisionPro.ICogIDSelector mIDSelector;
    private CogResultsGridFacade mGrdResultsFacade;
    /// <summary>
    /// Math.PI is a double, so the division is floating point, giving about 57.2958.
    /// </summary>
    private readonly double mRadToDeg = 180/Math.PI;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is disposed only on an explicit Dispose, not from a finalizer.
      if (disposing && (components != null))
      {
        components.Dispose();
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
            // CogPMAlignResultsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdResults);
            this.Controls.Add(this.lblNumResults);
            this.Name = "CogPMAlignResultsGrid";
            this.Size = new System.Drawing.Size(561, 192);
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
    private System.Windows.Forms.Label lblNumResults;
    private System.Windows.Forms.DataGridView grdResults;
  }
}
