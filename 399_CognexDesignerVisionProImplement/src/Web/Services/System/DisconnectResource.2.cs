/*
 * Exposes a remote resource whose only supported verb is Post. The path carries a numeric session
 * id, which is passed to the connection service to end that session. Every other verb throws
 * NotSupportedException.
 */
using Cognex.Remoting;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    internal class DisconnectResource : BaseResource
    {
        private readonly IConnectionService _connectionService;

        public DisconnectResource(IRemoteResource parent, IConnectionService connectionService)
        {
            _connectionService = connectionService;
            Name = Strings.DisconnectResourceName;
            Parent = parent;
        }

        public override object Get(string path)
        {
            throw new NotSupportedException();
        }

        public override void Listen(string path)
        {
            throw new NotSupportedException();
        }

        public override object Post(string path, object[] args)
        {
            // The whole path must parse as an int: "42" disconnects session 42, while "abc" or an
            // out-of-range number throws. An id the service no longer holds is ignored and raises
            // no expiry event.
            if (int.TryParse(path, out int result))
            {
                _connectionService.Disconnect(result);
                return null;
            }

            throw new NotSupportedException();
        }

        public override void Put(string path, object value)
        {
            throw new NotSupportedException();
        }

        public override void Unlisten(string path)
        {
            throw new NotSupportedException();
        }
    }
}
