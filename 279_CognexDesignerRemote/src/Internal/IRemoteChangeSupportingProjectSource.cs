using System;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.Remote.Internal
{
    /// <summary>
    /// A project source that tells when the project on the device was changed from elsewhere.
    /// </summary>
    public interface IRemoteChangeSupportingProjectSource : IProjectSource
    {
        /// <summary>
        /// Raised when the device's project changed unexpectedly.
        /// </summary>
        event EventHandler UnexpectedProjectChange;
    }
}
