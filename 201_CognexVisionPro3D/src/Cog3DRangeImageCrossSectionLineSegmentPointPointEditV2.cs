/*
 * Edits a Cog3DRangeImageCrossSectionLineSegmentPointPoint subject by letting the user pick the
 * two point operators that define the segment. The constructor builds the designer layout,
 * localizes its texts and tool tips, then links the angle tolerance buttons to their numeric
 * fields. When a subject is attached or its values change, both combo boxes are refilled from the
 * subject's point operator names, and a choice in either box is written back to Point1 or Point2.
 * The angle tolerance controls are bound through designer property paths rather than handled here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
namespace Cognex.VisionPro3D
{
  [ToolboxItem(false)]
  public partial class Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2 : CogEditControlBaseV2
  {
    public Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2() : this(false, false)
    {
    }

    /// <summary>
    /// Holds every gate made by CreateGate, in creation order.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();

    /// <summary>
    /// The base always gets false for subjectInUse; the requested value is applied afterwards, once
    /// the designer controls exist and are labelled.
    /// </summary>
    public Cog3DRangeImageCrossSectionLineSegmentPointPointEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows Form Designer.
      this.InitializeComponent();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
      // Attaches each CogDegRadButton to the angle field beside it; this must follow
      // InitializeComponent, which creates both controls.
      this.btnAngleMin.NumericControl = numAngleMin;
      this.btnAngleMax.NumericControl = numAngleMax;
    }

    private ICogGate CreateGate(params String[] path)
    {
      this.AssertSafe();
      // Builds a gate on the current Subject for the given property path and records it in mGates.
      ICogGate gate = new CogGate(this, Subject, path);
      mGates.Add(gate);
      return gate;
    }

    public Cog3DRangeImageCrossSectionLineSegmentPointPoint Subject
    {
      get
      {
        return (Cog3DRangeImageCrossSectionLineSegmentPointPoint)GetSubject();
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
    /// Rebuilds both lists from scratch, so each box offers the same set of current point operators
    /// with no duplicates left from earlier calls.
    /// </summary>
    void updateComboBoxContent()
    {
      cboPoint1.Items.Clear();
      cboPoint2.Items.Clear();

      ArrayList points = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Point);

      if (points != null)
      {
        for (int i = 0; i < points.Count; i++)
        {
          // Excludes the operator being edited, so it cannot be chosen as its own endpoint.
          if (points[i].ToString() != Subject.Name)
          {
            cboPoint1.Items.Add(points[i]);            
            cboPoint2.Items.Add(points[i]);
          }
        }
      }

      // Text is assigned directly, so a stored name missing from the list still appears in the
      // box.
      cboPoint1.Text = Subject.Point1;
      cboPoint2.Text = Subject.Point2;
    }

    private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Skips the write when the box already shows the subject's value, as it does right after
      // updateComboBoxContent sets it.
      if (Subject.Point1 != cboPoint1.Text)
      {
        Subject.Point1 = cboPoint1.Text;        
      }
    }

    private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (Subject.Point2 != cboPoint2.Text)
      {
        Subject.Point2 = cboPoint2.Text;        
      }
    }

    /// <summary>
    /// Replaces the '~' placeholder texts from the designer with resource strings and sets tool
    /// tips from keys ending in TT.
    /// </summary>
    private void LocalizeStrings()
    {
      lblMin.Text = LocalizeString("RkTolMin");
      lblMax.Text = LocalizeString("RkTolMax");
      chkAngleEnable.Text = LocalizeString("RkTolAngle");
      grpTolerances.Text = LocalizeString("RkTolerances");
      SetToolTip(lblMin, "RkTolMinTT");
      SetToolTip(numAngleMin, "RkTolMinTT");
      SetToolTip(lblMax, "RkTolMaxTT");
      SetToolTip(numAngleMax, "RkTolMaxTT");
      SetToolTip(chkAngleEnable, "RkTolAngleTT");
      SetToolTip(grpTolerances, "RkTolerancesTT");

      lblPoint1.Text = LocalizeString("RkPoint1");
      lblPoint2.Text = LocalizeString("RkPoint2");

      SetToolTip(lblPoint1, "RkPoint1TT");
      SetToolTip(cboPoint1, "RkPoint1TT");
      SetToolTip(lblPoint2, "RkPoint2TT");
      SetToolTip(cboPoint2, "RkPoint2TT");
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
      // Disposes the designer container only on explicit disposal; the base class is disposed in
      // both cases.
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
