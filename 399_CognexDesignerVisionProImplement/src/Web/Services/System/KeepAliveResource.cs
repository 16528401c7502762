/*
 * Exposes keep-alive as a remote resource: only Post is handled, taking the client id from the
 * path and refreshing that client's timestamp through the connection service. Every other verb
 * throws NotSupportedException.
 */
#region Using Directives

using System;

using Cognex.Remoting;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	internal class KeepAliveResource : BaseResource
	{
		private readonly IConnectionService _connectionService;

		public KeepAliveResource(IRemoteResource parent, IConnectionService connectionService)
		{
			_connectionService = connectionService;

			Name = Constants.Paths.KeepAlivePath;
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
			// A non-numeric path throws; an unknown numeric id is ignored by KeepAlive, so an
			// expired client is not revived.
			if (!int.TryParse(path, out var clientId))
			{
				throw new NotSupportedException();
			}

			_connectionService.KeepAlive(clientId);

			// Nothing is returned to the caller on success.
			return null;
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
