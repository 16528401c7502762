/*
 * Hosts a CogSocketServer for the application. On start it gathers the IRemoteResource instances
 * returned by the service locator under one new RootResource, then binds the server to the first
 * port from 8085 upward, below 8120, that it can take. Port keeps the chosen number afterwards,
 * and OnStop disposes the server if one exists.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Cognex.Remoting.CogSocket;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebServices.Remote
{
    [Layer(ApplicationLayer.DataAcquisition)]
    public class CogSocketServerService : ApplicationService
    {
        public CogSocketServerService()
        {
            Port = 8085;
        }

        private static readonly ILogger _log = LogManager.GetLogger(typeof(CogSocketServerService));

        private Cognex.Remoting.CogSocket.CogSocketServer _server;

        public const string Name = "CogSocketServer";

        public int Port { get; private set; }

        protected override string GetServiceName()
        {
            return Name;
        }

        protected override void OnStart()
        {
            RootResource root = new RootResource();
            FindResources(root);

            // Tries ports 8085 through 8119; if every attempt fails with error code 10048, the
            // loop ends with _server null and no exception raised.
            while (Port < 8120)
            {
                try
                {
                    _server = new Cognex.Remoting.CogSocket.CogSocketServer(Port, root, DefaultJsonSerializer.DefaultSettings);
                    _server.Start();
                    break;
                }
                catch (SocketException ex)
                {
                    // Only error code 10048 moves the search to the next port; any other socket
                    // error leaves OnStart through the rethrow.
                    if (ex.ErrorCode == 10048)
                    {
                        _server.Dispose();
                        _server = null;
                        Port++;
                    }
                    else
                        throw;
                }
            }
        }

        protected override void OnStop()
        {
            if (_server != null)
                _server.Dispose();
            _server = null;
        }

        private RootResource FindResources(RootResource root)
        {
            foreach (IRemoteResource res in GetResources())
            {
                // Every located resource, a RootResource included, gets the new root as Parent,
                // but RootResource instances are not added as children.
                res.Parent = root;
                if (res is RootResource)
                    continue;

                root.AddResource(res);
            }
            return root;
        }

        private System.Collections.Generic.IEnumerable<IRemoteResource> GetResources()
        {
            try
            {
                return Locator.Current.GetInstances<IRemoteResource>();
            }
            catch (Exception ex)
            {
                // A failing lookup is logged as a warning instead of stopping the service, and the
                // server then starts with an empty root.
                _log.WarnException("Error locating remote resources in current appdomain.", ex);
            }
            return Enumerable.Empty<IRemoteResource>();
        }

    }
}
