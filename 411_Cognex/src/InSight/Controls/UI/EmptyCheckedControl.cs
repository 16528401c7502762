using System;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Checked only stores the value. Setting it never raises CheckedChanged.
  /// </summary>
  public class EmptyCheckedControl : EmptyBaseControl, ICheckedControl
  {
    bool ICheckedControl.Checked { get; set; }
    event EventHandler ICheckedControl.CheckedChanged
    {
      add
      {
        mCheckedChanged += value;
      }
      remove
      {
        mCheckedChanged -= value;
      }
    }
    // Create this instance so the owning program code doesn't have to check for nulls all over the place.
    private EventHandler mCheckedChanged = delegate { };
  }
}
