/*
 * Edits a Cog3DRangeImageCrossSectionIntersectLineLine subject by letting the user pick two
 * line-segment operators by name. The constructor builds the designer layout, then replaces its
 * placeholder texts with localized strings and tool tips. When a subject is attached or its values
 * change, both combo boxes are refilled from the subject's line-segment operator names, and a
 * choice in either box is written back to LineSegment1 or LineSegment2. The X and Y tolerance
 * controls are bound to the subject through designer property paths, so no code here handles them.
 */
using Cognex.VisionPro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
namespace Cognex.VisionPro3D
{
  [ToolboxItem(false)]
  public partial class Cog3DRangeImageCrossSectionIntersectLineLineEditV2 : CogEditControlBaseV2
  {
    public Cog3DRangeImageCrossSectionIntersectLineLineEditV2() : this(false, false)
    {
    }

    /// <summary>
    /// Holds every gate made by CreateGate, in creation order.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();

    /// <summary>
    /// The base always gets false for subjectInUse; the requested value is set through SubjectInUse
    /// only after InitializeComponent and LocalizeStrings have created and labelled the bound
    /// controls.
    /// </summary>
    public Cog3DRangeImageCrossSectionIntersectLineLineEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows Form Designer.
      this.InitializeComponent();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
    }

    private ICogGate CreateGate(params String[] path)
    {
      this.AssertSafe();
      // Builds a gate on the current Subject for the given property path and records it in mGates.
      ICogGate gate = new CogGate(this, Subject, path);
      mGates.Add(gate);
      return gate;
    }

    public Cog3DRangeImageCrossSectionIntersectLineLine Subject
    {
      get
      {
        return (Cog3DRangeImageCrossSectionIntersectLineLine)GetSubject();
      }
      set
      {
        this.SetSubject(value);
      }
    }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();

      // Refilling reads Subject, so it is skipped while no subject is attached.
      if (Subject != null)
      {
        updateComboBoxContent();
      }
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      updateComboBoxContent();
    }

    /// <summary>
    /// Rebuilds both lists from scratch on each call, so operators added, removed or renamed since
    /// the last call are reflected and no name is listed twice.
    /// </summary>
    void updateComboBoxContent()
    {
      cboLineSegment1.Items.Clear();
      cboLineSegment2.Items.Clear();

      ArrayList lineSegments = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.LineSegment);

      if (lineSegments != null)
      {
        for (int i = 0; i < lineSegments.Count; i++)
        {
          // Leaves out the operator being edited, so it is never offered as one of its own inputs.
          if (lineSegments[i].ToString() != Subject.Name)
          {
            cboLineSegment1.Items.Add(lineSegments[i]);
            cboLineSegment2.Items.Add(lineSegments[i]);            
          }
        }
      }

      // Assigns Text rather than SelectedItem, so the subject's current name is shown even when it
      // is not in the list.
      cboLineSegment1.Text = Subject.LineSegment1;
      cboLineSegment2.Text = Subject.LineSegment2;
    }

    private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Writes only when the box text differs from the subject's value, which skips the case where
      // the box was just set from that value.
      if (Subject.LineSegment1 != cboLineSegment1.Text)
      {
        Subject.LineSegment1 = cboLineSegment1.Text;        
      }
    }

    private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (Subject.LineSegment2 != cboLineSegment2.Text)
      {
        Subject.LineSegment2 = cboLineSegment2.Text;        
      }
    }

    /// <summary>
    /// Overwrites the designer's placeholder texts, which begin with '~', with strings looked up in
    /// the Cog3DResourceKeys resources, and attaches tool tips whose keys end in TT.
    /// </summary>
    private void LocalizeStrings()
    {
      lblMin.Text = LocalizeString("RkTolMin");
      lblMax.Text = LocalizeString("RkTolMax");
      chkXEnable.Text = LocalizeString("RkTolX");
      chkYEnable.Text = LocalizeString("RkTolY");
      grpTolerances.Text = LocalizeString("RkTolerances");
      SetToolTip(lblMin, "RkTolMinTT");
      SetToolTip(numXMin, "RkTolMinTT");
      SetToolTip(numYMin, "RkTolMinTT");
      SetToolTip(lblMax, "RkTolMaxTT");
      SetToolTip(numXMax, "RkTolMaxTT");
      SetToolTip(numYMax, "RkTolMaxTT");
      SetToolTip(chkXEnable, "RkTolXTT");
      SetToolTip(chkYEnable, "RkTolYTT");
      SetToolTip(grpTolerances, "RkTolerancesTT");

      lblLineSegment1.Text = LocalizeString("RkLineSegment1");
      lblLineSegment2.Text = LocalizeString("RkLineSegment2");

      SetToolTip(lblLineSegment1, "RkLineSegment1TT");
      SetToolTip(cboLineSegment1, "RkLineSegment1TT");
      SetToolTip(lblLineSegment2, "RkLineSegment2TT");
      SetToolTip(cboLineSegment2, "RkLineSegment2TT");
    }

    private static string LocalizeString(String key)
    {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
    }

    private void SetToolTip(Control ctl, String rkey)
    {
      mToolTips.SetToolTip(ctl, LocalizeString(rkey));
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container only on explicit disposal, then always passes on to the
      // base class.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }
  }
}
