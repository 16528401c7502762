/*
 * Exposes a remote resource whose only supported verb is Post. The path carries a numeric session
 * id whose keep-alive timestamp the connection service refreshes. Every other verb throws
 * NotSupportedException.
 */
using Cognex.Remoting;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    internal class KeepAliveResource : BaseResource
    {
        private readonly IConnectionService _connectionService;

        public KeepAliveResource(IRemoteResource parent, IConnectionService connectionService)
        {
            _connectionService = connectionService;
            Name = Strings.KeepAliveResourceName;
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
            // The whole path must parse as an int: "42" refreshes session 42, while "abc" or an
            // out-of-range number throws. An id the service no longer tracks is silently ignored.
            if (int.TryParse(path, out int result))
            {
                _connectionService.KeepAlive(result);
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
