/*
 * Asks for operator authorization through a callback that receives approval, exposes logon state,
 * offers log-off and raises an event on logon changes.
 */
using System;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenLogonService {
    void RequestAuthorization (TelvarenAuthorizationDeterminedHandler onAuthorizationDetermined);
    bool OperatorIsLoggedOn { get; }
    bool OperatorNeedsToLogOn { get; }
    void LogOffOperator ();
    event EventHandler OperatorLogonChanged;
  }
}
