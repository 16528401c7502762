/*
 * Fetches a component token by posting to the remote service over the default connection, exported
 * as a shared IComponentTokenService. GetToken blocks on the async helper, which returns an empty
 * string when no connection service was injected or the request throws, logging the failure.
 */
using System;
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Project
{
    using Resources = Cognex.Designer.Remote.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Shared]
    [Export(typeof(IComponentTokenService))]
    public class RemoteComponentTokenService : IComponentTokenService
    {
        [ImportingConstructor]
        public RemoteComponentTokenService(IRemoteConnectionService connectionService)
        {
            _remoteConnectionService = connectionService;
        }

        public string GetToken()
        {
            // Blocks until the post finishes; ConfigureAwait(false) in the helper keeps its
            // continuation off the caller's context.
            return GetTokenAsync().Result;
        }

        private async System.Threading.Tasks.Task<string> GetTokenAsync()
        {
            try
            {
                if (_remoteConnectionService == null)
                    return string.Empty;

                // A response that is not a string yields null, not an empty string.
                return await _remoteConnectionService.GetDefaultConnection().Post("RemoteService/ComponentToken").ConfigureAwait(false) as string;
            }
            catch (Exception e)
            {
                _logger.ErrorException(Resources.UnableToRetrieveComponentToken, e);
                return string.Empty;
            }
        }

        private readonly ILogger _logger = LogManager.GetLogger<RemoteComponentTokenService>();
        private readonly IRemoteConnectionService _remoteConnectionService;
    }
}
