/*
 * Declares a callback that receives a single message string and returns nothing.
 */
namespace Cognex.InSight.Opc.Server
{
    public delegate void EventMessagesHandler(string message);
}
