using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// A Vision Studio exclusive service for use by an IEntryPoint exposing access to the target and target list
    /// together with the SetUserData() member (not available from the IDiscoveredTarget interface itself).
    /// </summary>
    public interface ITargetServices : IHostService
    {
        /// <summary>
        /// Retrieve the latest list of discovered targets from the Cognex Explorer. This list may not actually include the same
        /// target your plug-in is representing at this instant. The only way to determine this is to lookup the 
        /// target via the identifier field using database methods. This API may change in the future to include
        /// a standard search API so that this is not necessary (since it was not a part of the original AppSpace 
        /// interface).
        /// </summary>
        /// <returns>An array of discovered targets.</returns>
        IDiscoveredTarget[] GetTargetList();

        /// <summary>
        /// Forces a complete reload of all targets from the EQP database, including back to the host by reloading
        /// the base target database json.
        /// </summary>
        void Reset();

        /// <summary>
        /// Embeds user-defined target information back into the the EQP directly.
        /// </summary>
        /// <param name="targetIdentifier"></param>
        /// <param name="attributes"></param>
        void SetUserData(string targetIdentifier, Dictionary<string, object> attributes);

    }

}
