/*
 * Describes a TCP/IP I/O endpoint by its host and port number, and raises an event when a message
 * arrives.
 */
using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.QuickBuild
{
    public interface ICogIOTCPIP
    {
        string Host
        {
            get;
        }

        int PortNumber
        {
            get;
        }

        event CogIOStreamMessageEventHandler MessageReceived;
    }
}
