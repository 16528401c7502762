// The SDK feature licence check. No part holds the licence file's format or the key that signs an
// unlock response, so this check refuses every licence: a challenge is issued, but no response and
// no licence file unlocks a feature.
using System.Security.Cryptography;

namespace Cognex.InSight.Internal.SdkLicense
{
    internal static class SdkFeatureLicenseCheck
    {
        private const int ChallengeLength = 16;

        /// <summary>A fresh random challenge for the unlock handshake.</summary>
        public static byte[] IssueChallenge()
        {
            var challenge = new byte[ChallengeLength];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(challenge);
            }
            return challenge;
        }

        /// <summary>No unlock response is accepted; the licence file is left as it is.</summary>
        public static bool ChallengeResponse(string licenseFile, byte[] response)
        {
            return false;
        }

        /// <summary>No feature is licensed.</summary>
        public static bool CheckLicense(string licenseFile, SdkFeatureLicense.Feature feature)
        {
            return false;
        }
    }
}
