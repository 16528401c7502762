/*
 * Adds a "Users" child to the runtime resource. The builder is shared as one instance and exported
 * as a child builder. It answers only the path "Users", compared without regard to case, and
 * returns null for any other path. The UsersResource it creates holds its parent and the user
 * management service, but every verb on it throws NotSupportedException.
 */
using System;
using System.Composition;
using Cognex.Designer.Authentication;
using Cognex.Remoting;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
	[Shared]
	[Export(typeof(ISystemResourceChildBuilder))]
	internal class UserResourceBuilder : ISystemResourceChildBuilder
	{
		private readonly UserManagementService userManagement;

		[ImportingConstructor]
		public UserResourceBuilder(UserManagementService userManagement)
		{
			this.userManagement = userManagement;
		}

		public IRemoteResource TryCreate(string path, IRemoteResource parent)
		{
			if (!String.Equals(path, "Users", StringComparison.InvariantCultureIgnoreCase)) {
				// For SystemResource, null means this builder does not handle the path, so it goes
				// on to the remaining builders and then to its fixed children.
				return null;
			}

			return new UsersResource(parent, userManagement);
		}
	}

	internal class UsersResource : BaseResource
	{
		readonly UserManagementService	userManagement;

		public UsersResource(IRemoteResource parent, UserManagementService userManagement)
		{
			this.userManagement = userManagement;

			// The name matches the path that TryCreate answers to.
			Name = "Users";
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
