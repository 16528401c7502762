using System.Composition;
using System.Net.Sockets;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Cognex.Remoting.CogSocket;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebServices.Remote
{
    /// <summary>
    /// A class that starts a <see cref="CogSocketServer"/> instance and exposes
    /// the instance as an MEF singleton.  Classes can then inject
    /// this instance wherever it is needed.
    /// </summary>
    [Shared]
    [Export(typeof(ICogSocketServer))]
    internal class CogSocketServer : ICogSocketServer
    {
        private static readonly ILogger log = LogManager.GetLogger(AssemblyReference.Get);
        private readonly IRemoteSerializer remoteSerializer;
        private Remoting.CogSocket.CogSocketServer server;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogSocketServer"/> class.
        /// </summary>
        /// <param name="remoteSerializer">The remote serializer.</param>
        [ImportingConstructor]
        public CogSocketServer(IRemoteSerializer remoteSerializer)
        {
            this.remoteSerializer = remoteSerializer;
            // Lowest port tried; Start raises it while ports are in use, and it is kept for a
            // later restart.
            this.Port = 8085;
        }

        /// <summary>
        /// Gets a value indicating whether the server is listening.
        /// </summary>
        public bool IsListening { get; private set; }

        /// <summary>
        /// Gets the port the server is running on.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            if (this.IsListening)
            {
                return;
            }

            // The resource tree is built once, and the same root is reused on every port attempt.
            RootResource root = this.CreateRootResource(new RootResource());
            // Tries ports 8085 through 8119; if all are busy the loop ends without throwing and
            // IsListening stays false.
            while (this.Port < 8120)
            {
                try
                {
                    this.server = new Remoting.CogSocket.CogSocketServer(this.Port, root, this.remoteSerializer);
                    this.server.Start();
                    log.Debug(string.Format("Listening on port {0}", this.Port));
                    // Set only after the server has started on this port.
                    this.IsListening = true;
                    return;
                }
                catch (SocketException ex)
                {
                    // 10048 is the Winsock address-in-use error; only that moves on to the next
                    // port, and any other socket error propagates.
                    if (ex.ErrorCode == 10048)
                    {
                        this.server.Dispose();
                        this.server = null;
                        ++this.Port;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the server from listening to requests.
        /// </summary>
        public void Stop()
        {
            // Calling Stop before Start, or twice, only clears the flag.
            if (this.server is null)
            {
                this.IsListening = false;
                return;
            }

            this.server.Dispose();
            // Cleared so a later Start creates a new server.
            this.server = null;
            this.IsListening = false;
        }

        private RootResource CreateRootResource(RootResource rootResource)
        {
            foreach (IRemoteResource childResource in Locator.Current.GetInstances<IRemoteResource>())
            {
                // Every exported resource gets this root as parent, but RootResource instances are
                // not added as children.
                childResource.Parent = rootResource;
                if (!(childResource is RootResource))
                {
                    rootResource.AddResource(childResource);
                }
            }

            return rootResource;
        }
    }
}
