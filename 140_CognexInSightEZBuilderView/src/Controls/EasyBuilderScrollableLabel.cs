using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// A label of EasyBuilder whose text scrolls when it does not fit, optionally with a sunken border.
  /// </summary>
  public abstract class EasyBuilderScrollableLabel : IEasyBuilderControl
  {
    public abstract void Dispose();
    public abstract Point Location { get; set; }
    public abstract bool SunkenBorder { get; set; }
    public abstract Size Size { get; set; }
    public abstract object Tag { get; set; }
    public abstract void AddToParent(Control parent);
    public abstract int GetPreferredWidth();
    public abstract Control RootControl { get; }
    public abstract string Text { get; set; }
    public abstract int TabIndex { get; set; }
    public abstract string Name { get; set; }
    public abstract AnchorStyles Anchor { get; set; }
    public abstract Color BackColor { get; set; }
    public abstract Color ForeColor { get; set; }
    public abstract bool Visible { get; set; }
    public abstract event System.EventHandler Click;
    public abstract DockStyle Dock { get; set; }
  }
}
