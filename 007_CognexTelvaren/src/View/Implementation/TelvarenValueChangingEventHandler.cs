/*
 * Delegate for handlers that receive the sender and a TelvarenValueChangingEventArgs.
 */
namespace Cognex.Telvaren.View.Implementation
{
    public delegate void TelvarenValueChangingEventHandler(object sender, TelvarenValueChangingEventArgs e);
}
