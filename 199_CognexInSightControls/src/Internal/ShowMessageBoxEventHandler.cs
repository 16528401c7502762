/*
 * Callback that shows a message box and returns the chosen button.
 */
namespace Cognex.InSight.Controls.Internal
{
  public delegate SolmetorDialogResult ShowMessageBoxEventHandler(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);
}
