using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using Cognex.Diagnostics.Logging;
using System;

namespace Cognex.Designer.Remote.Project
{
    /// <summary>
    /// The implementation of <see cref="IProject"/> that communicates with the 
    /// remote process hosting the active project.
    /// </summary>
    internal class RemoteProject : IProject
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RemoteProject));
        private readonly IRemoteConnectionService _connectionService;
        /// <summary>
        /// Fetched on first request and then reused; nothing resets it afterwards.
        /// </summary>
        private IRemoteConnection _remoteConnection;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connectionService">The remote connection service.</param>
        public RemoteProject(IRemoteConnectionService connectionService)
        {
            _connectionService = connectionService;
        }

        /// <summary>
        /// Request the data for the project content at <paramref name="path"/>.
        /// </summary>
        /// <param name="path">The path of the project content.</param>
        /// <returns>The <see cref="ProjectContent"/> data.</returns>
        public ProjectContent GetContent(string path)
        {
            if (_remoteConnection == null)
                _remoteConnection = _connectionService.GetDefaultConnection();
            // Content paths go under ApplicationProject/, metadata paths under ProjectMetaData/.
            var task = _remoteConnection.Get("ApplicationProject/" + path);
            // Blocks on the request. Errors are not caught here and surface wrapped in an
            // AggregateException; a reply of another type yields null.
            return task.Result as ProjectContent;
        }

        /// <summary>
        /// Always returns <c>null</c>.
        /// </summary>
        /// <param name="path">The project content path.</param>
        /// <returns>The serialized project value.</returns>
        public string GetValue(string path)
        {
            return null;
        }

        /// <summary>
        ///  Gets the metadata for the specified project content path. 
        /// </summary>
        /// <typeparam name="T">The metadata type required.</typeparam>
        /// <param name="path">The project content path.</param>
        /// <returns>The metadata of the specified content.</returns>
        public T GetMetaData<T>(string path) where T : class
        {
            if (_remoteConnection == null)
                _remoteConnection = _connectionService.GetDefaultConnection();

            // Any failure yields null, including a null connection that leaves task null. A reply
            // that is not of type T also yields null.
            try
            {
                var task = _remoteConnection?.Get("ProjectMetaData/" + path);
                return task.Result as T;
            }
            catch (Exception)
            {
                //expected if we request metadata when there is no external data available.
                return null;
            }
        }

        /// <summary>
        /// Gets the large object (resource) data.
        /// </summary>
        public ILargeObjectTable ResourceData
        {
            get
            {
                // Returns the shared default table, not one fetched over the remote connection.
                return LargeObjectConverters.DefaultLargeObjectTable;
            }
        }
    }
}
