/*
 * Exposes disconnection as a remote resource: only Post is handled, taking the client id from the
 * path and passing it to the connection service's Disconnect. Every other verb throws
 * NotSupportedException.
 */
#region Using Directives

using System;

using Cognex.Remoting;

#endregion

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	internal class DisconnectResource : BaseResource
	{
		private readonly IConnectionService _connectionService;

		public DisconnectResource(IRemoteResource parent, IConnectionService connectionService)
		{
			_connectionService = connectionService;

			Name = Constants.Paths.DisconnectPath;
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
			// A non-numeric path throws; a numeric id with no living connection is silently
			// ignored by Disconnect.
			if (!int.TryParse(path, out var clientId))
			{
				throw new NotSupportedException();
			}

			_connectionService.Disconnect(clientId);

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
