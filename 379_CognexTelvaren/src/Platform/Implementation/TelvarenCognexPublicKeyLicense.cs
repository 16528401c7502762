// Stands in for the licence of applications signed with the maker's public key. The maker's key is
// not part of these sources (see TelvarenCognexPublicKeyBase), so this licence always refuses.
using System.Reflection;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Platform.Implementation
{
    /// <summary>
    /// Licensed when the application's entry assembly is signed with the maker's public key.
    /// </summary>
    internal class TelvarenCognexPublicKeyLicense : TelvarenCognexPublicKeyBase
    {
        /// <summary>The maker's application key. Not known here, so it is empty.</summary>
        internal static readonly byte[] CognexKey = new byte[0];

        public TelvarenCognexPublicKeyLicense()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            _license = entry != null && ValidateKey(CognexKey, entry.GetName().GetPublicKey());
        }
    }
}
