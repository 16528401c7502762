using Cognex.Designer.Core.Internal;

using System;
using System.Composition;
using System.Security.Cryptography;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    [Export(typeof(ITokenGenerator))]
    internal class TokenGenerator : ITokenGenerator
    {
        #region Methods

        /// <summary>
        /// Generate a Base64 encoded token of 128 derived bytes based off of the key.
        /// </summary>
        /// <param name="key">key the token is derived from.</param>
        public string GenerateToken(string key)
        {
            var salt = new byte[32];

            var deriveBytes = new Rfc2898DeriveBytes(key, salt, 20);
            return Convert.ToBase64String(deriveBytes.GetBytes(128));
        }

        #endregion Methods
    }
}
