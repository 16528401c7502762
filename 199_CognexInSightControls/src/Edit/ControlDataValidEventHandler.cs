/*
 * Signature for handlers that receive ControlDataValidEventArgs from a control.
 */
namespace Cognex.InSight.Controls.Edit
{
  public delegate void ControlDataValidEventHandler(object sender, ControlDataValidEventArgs e);
}
