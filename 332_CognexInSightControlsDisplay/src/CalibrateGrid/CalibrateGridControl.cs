/*
 * Base user control for grid-calibration steps. It offers a Step text property that derived
 * controls can override, and helpers that place a value control beside its label and widen a
 * control to fit its item texts. The helpers read Height and Font, so they give stale results if
 * called before these are final.
 */
using Cognex.InSight.Controls.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  /// <summary>
  /// Summary description for CalibrateGridControl.
  /// </summary>
  internal partial class CalibrateGridControl : UserControl
  {
    #region — Constants —
    protected const int StepLeft  = 4;
    protected const int LabelLeft = 8;
    protected const int PanelLeft = 5;
    protected const int Spacing = 10;
    #endregion

    #region — Automatic Controls —
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private readonly System.ComponentModel.Container components;
    #endregion

    #region — Construction —
    public CalibrateGridControl()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();
    }
    #endregion

    #region — Dispose —
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region — Step —
    /// <summary>
    /// The base version always returns the unknown-step resource string and discards assignments.
    /// Because it is virtual, a derived control can supply its own step text.
    /// </summary>
    public virtual string Step
    {
      get
      {
        return Resources.InSightDisplay.CalibGridUnknown;
      }
      set
      {
      }
    }
    #endregion

    #region — Helpers —
    /// <summary>
    /// Places val Spacing to the right of left and centres it vertically on label. For example,
    /// label Top 10 and Height 20 with val Height 16 give val.Top 12, and left 8 gives val.Left 18.
    /// </summary>
    protected void AlignControls(Control label, Control val, int left)
    {
      val.Left = left + Spacing;
      val.Top  = label.Top + (label.Height - val.Height)/2;
    }

    /// <summary>
    /// Measures each item in the control's own font and sets Width to the widest truncated text
    /// width plus the control's Height. For example, widths 40.7 and 55.2 with Height 21 give Width
    /// 76.
    /// </summary>
    protected void SizeComboWidth(Control ctrl, string[] items)
    {
      // Starting at -1 means an empty array yields Width = Height - 1.
      int maxWidth = -1;
      SizeF textSize = new SizeF();

      Graphics g = ctrl.CreateGraphics();
      Font f = ctrl.Font;
      foreach (string s in items)
      {
        textSize =  g.MeasureString(s, f);
        if ((int)textSize.Width > maxWidth)
          maxWidth = (int)textSize.Width;
      }
      ctrl.Width = ctrl.Height + maxWidth;
      g.Dispose();
    }
    #endregion
  }
}
