/*
 * Icon choices for a message box, with None at zero.
 */
namespace Cognex.InSight.Controls.Internal
{
  public enum SolmetorMessageBoxIcons
  {
    None,
    Asterisk,
    Error,
    Exclamation,
    Hand,
    Information,
    Question,
    Stop,
    Warning
  }
}
