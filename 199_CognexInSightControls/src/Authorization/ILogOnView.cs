/*
 * Contract for a log-on dialog. A presenter reads and writes the user name, password and per-field
 * error texts, switches the log-on button on or off, and listens for log-on, cancel and log-off
 * clicks. Those clicks arrive as parameterless events.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Authorization
{
  public delegate void LogOnViewClickHandler();
  public delegate void PasswordResetRequiredHandler();

  public interface ILogOnView
  {
    string UserName { get; set; }

    string Password { get; set; }

    string UserNameErrorInfo { get; set; }

    string PasswordErrorInfo { get; set; }

    bool LogOnEnabled { get; set; }

    event LogOnViewClickHandler OnLogOn;

    event LogOnViewClickHandler OnCancel;

    event LogOnViewClickHandler OnLogOff;

    DialogResult ShowDialog();

    DialogResult ShowDialog(IWin32Window owner);
  }
}
