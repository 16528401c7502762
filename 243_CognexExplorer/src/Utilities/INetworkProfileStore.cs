using System.Collections.Generic;
using Cognex.Explorer.NetworkInterface;

namespace Cognex.Explorer.Utilities
{
    /// <summary>
    /// Saves network profiles.
    /// </summary>
    public interface INetworkProfileStore
    {
        /// <summary>
        /// Saves the provided profile to the qsh store.
        /// </summary>
        /// <param name="profile">The profile to save.</param>
        void SaveProfile(NetworkProfile profile);

        /// <summary>
        /// Get the network profiles stored in the qsh store.
        /// </summary>
        /// <returns>A collection of network profiles.</returns>
        IEnumerable<NetworkProfile> GetProfiles();
        /// <summary>
        /// Removes the saved profile with the given name.
        /// </summary>
        void Remove(string profileName);
    }
}
