using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  /// <summary>
  /// Written from its caller (the scripting console, which polls the camera only while it is seen).
  /// </summary>
  internal static class ControlExtensions
  {
    /// <summary>True when the control is disposed or not shown (itself or one of its parents hidden).</summary>
    public static bool IsHiddenOrNotVisible(this Control control)
    {
      return control.IsDisposed || !control.Visible;
    }
  }
}
