/*
 * Callback invoked with the result a screen closed with.
 */
namespace Cognex.Telvaren.UserInterface {
  public delegate void TelvarenScreenClosedHandler (TelvarenDialogResult result);
}
