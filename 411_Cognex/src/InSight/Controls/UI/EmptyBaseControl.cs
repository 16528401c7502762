using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Do-nothing IBaseControl for absent UI parts. Properties only store values, and nothing here
  /// raises Click.
  /// </summary>
  public class EmptyBaseControl : IBaseControl
  {
    string IBaseControl.Text { get; set; }
    bool IBaseControl.Enabled { get; set; }
    DockStyle IBaseControl.Dock { get; set; }
    event EventHandler IBaseControl.Click
    {
      add
      {
        mClick += value;
      }
      remove
      {
        mClick -= value;
      }
    }
    // Create this instance so the owning program code doesn't have to check for nulls all over the place.
    private EventHandler mClick = delegate { };
  }
}
