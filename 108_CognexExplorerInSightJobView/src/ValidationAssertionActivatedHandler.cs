#region Using directives
using Cognex.InSight.Validation;
#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// Handler for the activation of a validation assertion.
  /// </summary>
  /// <param name="sender">The validation control raising the event.</param>
  /// <param name="e">Event arguments.</param>
  public delegate void ValidationAssertionActivatedHandler(ValidationControl sender, ValidationAssertionArgs e);
}
