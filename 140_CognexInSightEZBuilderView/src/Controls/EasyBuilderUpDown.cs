using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// A numeric up-down of EasyBuilder (value, range and decimal places), built on the look's up-down control.
  /// </summary>
  public abstract class EasyBuilderUpDown : IEasyBuilderControl
  {
    public abstract void Dispose();
    public abstract string Name { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract object Tag { get; set; }
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract DockStyle Dock { get; set; }
    public abstract Control RootControl { get; }
    public abstract bool Enabled { get; set; }
    public abstract int DecimalPlaces { get; set; }
    public abstract double Value { get; set; }
    public abstract double Minimum { get; set; }
    public abstract double Maximum { get; set; }
    public abstract string Text { get; set; }
    public abstract void Select(int start, int length);
    public abstract void SetToolTip(ToolTip toolTip, string caption);
    public abstract event EventHandler ValueChanged;
    public abstract event EventHandler Leave;
    public abstract event KeyEventHandler KeyUp;
    public abstract event KeyPressEventHandler KeyPress;
  }
}
