using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// The host table of the network settings: up to 32 host names with their addresses.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorHostTableCollection
    {
        private const int MaxHostTableEntries = 32;
        private readonly string[] mNames = new string[MaxHostTableEntries];
        private readonly string[] mAddresses = new string[MaxHostTableEntries];

        internal SolmetorHostTableCollection()
        {
        }

        /// <summary>
        /// Reads the 32 name fields, then the 32 address fields; an address of 0.0.0.0 is empty.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            for (int i = 0; i < MaxHostTableEntries; i++)
                mNames[i] = br.ReadString(64);
            for (int i = 0; i < MaxHostTableEntries; i++)
            {
                string address = br.ReadString(16);
                mAddresses[i] = address == "0.0.0.0" ? string.Empty : address;
            }
        }
    }
}
