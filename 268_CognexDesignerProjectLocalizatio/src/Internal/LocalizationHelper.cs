using System;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    /// <summary>
    /// A helper class for common localization operations.
    /// </summary>
    public abstract class LocalizationHelper
    {
        /// <summary>
        /// Determines if the two given keys are identical, ignoring casing.
        /// </summary>
        /// <param name="keyOne">First localization key.</param>
        /// <param name="keyTwo">Second localization key.</param>
        /// <returns>True if keys are equal, false otherwise.</returns>
        public static bool AreKeysEqual(string keyOne, string keyTwo)
                => string.Equals(keyOne, keyTwo, StringComparison.OrdinalIgnoreCase);
    }
}
