/*
 * Callback that receives whether authorization was approved.
 */
namespace Cognex.Telvaren.UserInterface {
  public delegate void TelvarenAuthorizationDeterminedHandler (bool bApproved);
}
