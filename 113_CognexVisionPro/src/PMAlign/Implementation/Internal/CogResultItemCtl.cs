/*
 * Combines an info text box and a nested CogPMAlignResultsGrid, both driven by the same
 * CogPMAlignResults subject. The constructor builds the controls, fills the info text, registers
 * the nested grid and hands it the subject, and then localizes the label and tooltips. When a
 * subject is initialized, OnNewResults rewrites the info text and passes the subject on to the
 * nested grid. ResultSelector forwards to the nested grid, so a selection refers to rows in that
 * grid.
 */
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;
  using Cognex.VisionPro.PMAlign;
  using Cognex.VisionPro.Matcher;
  using Cognex.VisionPro.PMAlign.Controls;

  /// <exclude/>
  internal class CogResultItemCtl : CogEditControlBaseV2
  {
    public CogResultItemCtl() : this(false, false) { }

    // constructor with subject in use indicator
    public CogResultItemCtl(
      bool subjectInUse, 
      bool enableDelegateQueuing) : 
      base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      RefreshTxtResultsInfo();
      // Registers the nested grid with the base before the grid first receives the subject.
      InitializeGrdPMAlignResults();
      RefreshGrdPMAlignResults();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new CogPMAlignResults Subject
    {
      get
      {
        return (CogPMAlignResults)GetSubject();
      }
      set 
      { 
        SetSubject(value);
      }
    }

    public ICogIDSelector ResultSelector
    {
      get 
      { 
        return grdPMAlignResults.ResultSelector; 
      }
    }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      OnNewResults();
    }

    protected virtual void OnNewResults()
    {
      RefreshTxtResultsInfo();
      RefreshGrdPMAlignResults();
    }

    private string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Resources.CogResourceKeys), key);
    }

    private void LocalizeStrings()
    {
      // The prompt label text comes from resources and replaces the designer text.
      lblResultsInfo.Text = LocalizeString(Resources.CogResourceKeys.InfoPrompt);

      // tool tip
      mToolTips.SetToolTip(this.lblResultsInfo, LocalizeString(Resources.CogResourceKeys.InfoTip));
      // The label and the info box show the same tooltip.
      mToolTips.SetToolTip(this.txtResultsInfo, LocalizeString(Resources.CogResourceKeys.InfoTip));
    }

    private void RefreshTxtResultsInfo()
    {
      AssertSafe();

      if (Subject != null)
      {
        // The results' info strings are merged into one text by the editor's helper before
        // display.
        string consolidatedStrings = 
          CogPMAlignEditV2.ConsolidateStringCollection(Subject.GetInfoStrings());
        txtResultsInfo.Text = consolidatedStrings;
      }
      else
      {
        // With no subject the info box is emptied.
        txtResultsInfo.Text = "";
      }
    }

    private void InitializeGrdPMAlignResults()
    {
      RegisterComponent(grdPMAlignResults);
    }

    private void RefreshGrdPMAlignResults()
    {
      AssertSafe();
      
      // The nested grid receives the subject unchanged, whether it is null or a real collection.
      grdPMAlignResults.SetSubjectAndInitialize(Subject);
    }

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
            this.lblResultsInfo = new System.Windows.Forms.Label();
            this.grdPMAlignResults = new Cognex.VisionPro.PMAlign.Implementation.Internal.CogPMAlignResultsGrid();
            this.txtResultsInfo = new Cognex.VisionPro.Internal.CogInfoBox();
            this.SuspendLayout();
            // 
            // lblResultsInfo
            // 
            this.lblResultsInfo.AutoSize = true;
            this.lblResultsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultsInfo.Location = new System.Drawing.Point(0, 0);
            this.lblResultsInfo.Name = "lblResultsInfo";
            this.lblResultsInfo.Size = new System.Drawing.Size(35, 13);
            this.lblResultsInfo.TabIndex = 4;
            this.lblResultsInfo.Text = "~Info:";
            // 
            // grdPMAlignResults
            // 
            this.grdPMAlignResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPMAlignResults.Location = new System.Drawing.Point(0, 35);
            this.grdPMAlignResults.Name = "grdPMAlignResults";
            this.grdPMAlignResults.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.grdPMAlignResults.Size = new System.Drawing.Size(380, 230);
            this.grdPMAlignResults.TabIndex = 6;
            // 
            // txtResultsInfo
            // 
            this.txtResultsInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtResultsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtResultsInfo.Location = new System.Drawing.Point(0, 13);
            this.txtResultsInfo.Name = "txtResultsInfo";
            this.txtResultsInfo.Size = new System.Drawing.Size(380, 22);
            this.txtResultsInfo.TabIndex = 5;
            // 
            // CogResultItemCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grdPMAlignResults);
            this.Controls.Add(this.txtResultsInfo);
            this.Controls.Add(this.lblResultsInfo);
            this.Name = "CogResultItemCtl";
            this.Size = new System.Drawing.Size(380, 265);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
    private System.Windows.Forms.Label lblResultsInfo;
    private Cognex.VisionPro.Internal.CogInfoBox txtResultsInfo;
    private CogPMAlignResultsGrid grdPMAlignResults;
  }
}
