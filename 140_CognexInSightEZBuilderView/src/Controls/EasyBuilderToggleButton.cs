using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// A toggle button of EasyBuilder (checked or not), with text and image.
  /// </summary>
  public abstract class EasyBuilderToggleButton : IEasyBuilderControl
  {
    public abstract event EventHandler CheckedChanged;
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
    public abstract string Text { get; set; }
    public abstract Image Image { get; set; }
    public abstract ContentAlignment ImageAlignment { get; set; }
    public abstract bool IsChecked { get; set; }
    public abstract void SetToolTip(ToolTip toolTip, string caption);
  }
}
