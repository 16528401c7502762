// Stands in for the public-key licence check of the framework (the comparison of an assembly's
// public key with the maker's SDK key). The maker's keys are not part of these sources, so the
// keys here are empty and no assembly's public key matches them: the licence always refuses.
using System;
using Cognex.Telvaren.Platform.Implementation;

namespace Cognex.Telvaren.Framework
{
    /// <summary>
    /// A licence that is granted when an assembly's public key matches a known key.
    /// </summary>
    internal abstract class TelvarenCognexPublicKeyBase : TelvarenLicenseBase
    {
        /// <summary>
        /// The SDK's public key. Not known here, so it is empty and nothing matches it.
        /// </summary>
        internal static readonly byte[] ISDKKey = new byte[0];

        /// <summary>
        /// True only when the public key is present and equal, byte for byte, to a non-empty key.
        /// </summary>
        internal static bool ValidateKey(byte[] key, byte[] publicKey)
        {
            if (key == null || publicKey == null || key.Length == 0 || key.Length != publicKey.Length)
                return false;
            for (int i = 0; i < key.Length; i++)
            {
                if (key[i] != publicKey[i])
                    return false;
            }
            return true;
        }
    }
}
