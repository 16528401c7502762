using System.Drawing;

namespace Cognex.InSight.Controls.Authorization
{
  /// <summary>
  /// Log-on view with a title, image, a classic mode switch and a configurable close button.
  /// </summary>
  public interface IExplorerLogOnView : ILogOnView
  {
    string Title { get; set; }

    Bitmap Image { get; set; }

    /// <summary>
    /// Switch between new user interface and the classic one.
    /// </summary>
    bool SwitchToClassicMode { get; set; }

    /// <summary>
    /// Enable the switch between new user interface and the classic one.
    /// </summary>
    bool SwitchToClassicModeEnabled { get; set; }

    /// <summary>
    /// Show the switch between new user interface and the classic one.
    /// </summary>
    bool SwitchToClassicModeVisible { get; set; }

    /// <summary>
    /// Caption and enabled state of the close button are set by the caller rather than fixed.
    /// </summary>
    string CloseButtonText { get; set; }

    bool CloseButtonEnabled { get; set; }
  }
}
