/*
 * Declares the event signature for client state changes: sender plus ClientStateChangedEventArgs.
 */
namespace Cognex.InSight.Opc.Server
{
    public delegate void ClientStateChangedEventHandler(object sender, ClientStateChangedEventArgs e);
}
