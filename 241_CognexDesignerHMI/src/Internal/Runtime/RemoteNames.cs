// The names through which part 241's remote page host publishes itself (no part held them; written from
// RemotePageHost and the client that connects to it, XProcClient, which asks for ipc://CHANNEL/RemoteDocument).
namespace Cognex.Designer.HMI.Internal.Runtime.Remote
{
    public static class StartupInfoNames
    {
        /// <summary>The start value naming the project (and so the channel) of a remote HMI.</summary>
        public const string RemoteProject = "RemoteProject";
    }

    public static class ProcessNames
    {
        /// <summary>The HMI server's name on its channel, the one XProcClient asks for.</summary>
        public const string HMI = "RemoteDocument";
    }
}
