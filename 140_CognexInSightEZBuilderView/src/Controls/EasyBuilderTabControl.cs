using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
  /// <summary>
  /// Tab pages of EasyBuilder: pages by their text, each holding a control or rows of labels and controls; built on the library's tab control (Windows and Standard looks).
  /// </summary>
  public abstract class EasyBuilderTabControl
  {
    /// <summary>Raised when another tab is selected.</summary>
    public event EventHandler SelectedTabChanged;

    /// <summary>Raises <see cref="SelectedTabChanged"/>; the implementations call it when their tab control selects another page.</summary>
    protected void FireSelectedTabChanged()
    {
      EventHandler handler = SelectedTabChanged;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    public abstract void Dispose();
    public abstract void AddToParent(Control parent);
    public abstract DockStyle Dock { get; set; }
    public abstract void AddTab(string tabText, Control control);
    public abstract void AddTab(string tabText, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls);
    public abstract void AddTab(string tabText, string name, IEasyBuilderControl[] labels, IEasyBuilderControl[] controls);
    public abstract AnchorStyles Anchor { get; set; }
    public abstract Point Location { get; set; }
    public abstract Size Size { get; set; }
    public abstract string SelectedTab { get; set; }
    public abstract int SelectedTabIndex { get; }
    public abstract void SetTabImage(string tabText, Image image);
    public abstract bool IsTabPresent(string tabText);
    public abstract void RemoveTab(string tabText);
    public abstract IEnumerable<Control> Tabs();
  }
}
