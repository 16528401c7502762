/*
 * Declares a callback that receives only an unsigned count of clients still connected.
 */
namespace Cognex.InSight.Opc.Server
{
    public delegate void DisconnectNotificationHandler(uint clientsStillConnected);
}
