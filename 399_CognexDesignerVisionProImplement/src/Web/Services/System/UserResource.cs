/*
 * Adds a "Users" child to the System resource tree. UserResourceBuilder is exported as a shared
 * ISystemResourceChildBuilder, so SystemResource's child lookup consults it for each path. It
 * answers only "Users", returning a UsersResource that holds the user management service. Each
 * verb on UsersResource throws NotSupportedException.
 */
using Cognex.Designer.Authentication;
using Cognex.Remoting;
using System;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    [Export(typeof(ISystemResourceChildBuilder)), Shared]
    internal class UserResourceBuilder : ISystemResourceChildBuilder
    {
        private readonly UserManagementService _userManagement;

        [ImportingConstructor]
        public UserResourceBuilder(UserManagementService userManagement)
        {
            _userManagement = userManagement;
        }

        /// <summary>
        /// The match ignores case. Any other path returns null, so SystemResource moves on to the
        /// next builder and then to its built-in children. Each match builds a new UsersResource.
        /// </summary>
        public IRemoteResource TryCreate(string path, IRemoteResource parent)
        { 
            if (string.Equals(path, "Users", StringComparison.InvariantCultureIgnoreCase))
                return new UsersResource(parent, _userManagement);

            return null;
        }
    }

    /// <summary>
    /// Users service
    /// </summary>
    internal class UsersResource : BaseResource
    {
        private readonly UserManagementService _userManagement;

        /// <summary>
        /// The parent is the System resource that the builder receives from
        /// SystemResource.CreateChildResource.
        /// </summary>
        public UsersResource(IRemoteResource parent, UserManagementService userManagement)
        {
            _userManagement = userManagement;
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
