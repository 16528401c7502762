/*
 * Signature for handlers of a graphic's Invalidated event, taking a sender and event arguments.
 */
namespace Cognex.Telvaren.Drawing
{
	public delegate void TelvarenInvalidatedEventHandler(object sender, TelvarenInvalidatedEventArgs e);
}
