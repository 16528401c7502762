/*
 * Turns a key string into a Base64 token by PBKDF2 derivation with a fixed salt and iteration
 * count, so equal keys give equal tokens.
 */
using Cognex.Designer.Core.Internal;
using System;
using System.Composition;
using System.Security.Cryptography;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    [Export(typeof(ITokenGenerator))]
    internal class TokenGenerator : ITokenGenerator
    {
        // Placeholder salt; supply the deployment's 32-byte value.
        private static readonly byte[] salt = new byte[32];

        public string GenerateToken(string key)
        {
            Rfc2898DeriveBytes keyValueBuffer = new Rfc2898DeriveBytes(key, salt, 20);
            // 128 bytes encode to 172 Base64 characters.
            return Convert.ToBase64String(keyValueBuffer.GetBytes(128));
        }
    }
}
