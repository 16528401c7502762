using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Platform.Implementation
{
    /// <summary>
    /// Base class for implementing a license.  Supports basic operations
    /// </summary>
    internal abstract class TelvarenLicenseBase : ITelvarenLicense
    {
        /// <summary>
        /// Defines weather this instance is licensed or not.
        /// </summary>
        protected bool _license;

        /// <summary>
        /// Checks to see if this instance is licensed
        /// </summary>
        /// <returns>true if licensed, false otherwise</returns>
        public bool IsLicensed()
        {
            // Subclasses decide the result by setting _license in their constructors; it stays
            // false unless they do.
            return _license;
        }
    }


    /// <summary>
    /// This license always reports itself licensed.
    /// </summary>
    internal class TelvarenAsapLicense : TelvarenLicenseBase
    {
        /// <summary>
        /// Construct a new ASAP License.
        /// </summary>
        public TelvarenAsapLicense()
        {
            _license = true;
        }
    }
}
