using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// A text box of EasyBuilder, built on the look's text box.
  /// </summary>
  public abstract class EasyBuilderTextBox : IEasyBuilderControl
  {
    public abstract void Dispose();
    public abstract string Name { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract event EventHandler Leave;
    public abstract event EventHandler TextChanged;
    public abstract object Tag { get; set; }
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract bool Enabled { get; set; }
    public abstract string Text { get; set; }
    public abstract DockStyle Dock { get; set; }
    public abstract Control RootControl { get; }
    public abstract void SetToolTip(ToolTip toolTip, string caption);
    public abstract int MaxLength { get; set; }
    public abstract bool Multiline { get; set; }
    public abstract bool AcceptsReturn { get; set; }
    public abstract void SelectAll();
    public abstract int SelectionStart { get; set; }
    public abstract event KeyEventHandler KeyUp;
    public abstract event KeyEventHandler KeyDown;
    public abstract event KeyPressEventHandler KeyPress;
    public abstract event MouseEventHandler MouseClick;
    public abstract event MouseEventHandler MouseUp;
  }
}
