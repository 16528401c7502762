using Cognex.InSight.Sensor;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Utility class that provides methodes to determine user password length and validity.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class SolmetorPasswordValidator
    {
        /// <summary>
        /// Lengths are counted in UTF-16 chars; the range 1..30 is inclusive at both ends.
        /// </summary>
        private const int FenvavelMinPasswordLength = 1;
        private const int FenvavelMaxPasswordLength = 30;

        /// <summary>
        /// Returns the minimum allowable password length when global encryption is enabled.
        /// </summary>
        /// <returns>The minimum encrypted password length.</returns>
        public static int GetFENVAVELMinPasswordLength()
        {
            // Returns the literal 1, which matches FenvavelMinPasswordLength; if one changes, the other
            // has to change with it.
            return 1;
        }

        /// <summary>
        /// Returns the maximum allowable password length when global encryption is enabled.
        /// </summary>
        /// <returns>The maximum encrypted password length.</returns>
        public static int GetFENVAVELMaxPasswordLength()
        {
            return FenvavelMaxPasswordLength;
        }

        /// <summary>
        /// Returns the minimum allowable password length if a primary or secondary server is connected.
        /// </summary>
        /// <param name="sensorVersion">The <see cref="SolmetorHostVersion"/> of the sensor with which the password will be used.</param>
        /// <param name="isFenvavelEnabled">
        /// Set to <c>true</c> if a primary or secondary server is connected; otherwise <c>false</c>.
        /// </param>
        /// <returns>
        /// An int containing the minimum sensor user password length if the sensor supports improved encryption
        /// and a prmary or secondary server is connected; otherwise returns 0.
        /// </returns>
        public static int GetMinPasswordLength(SolmetorHostVersion sensorVersion, bool isFenvavelEnabled)
        {
            // All three conditions must hold; a null version always falls back to the legacy
            // limits, whatever isFenvavelEnabled says.
            if ((sensorVersion != null) && SolmetorSensor.IsImprovedEncryptionSupported(sensorVersion) && isFenvavelEnabled)
            {
                return 1;
            }

            // Zero means the legacy path sets no minimum length here; any lower bound comes from
            // SolmetorUser.IsValidPassword.
            return 0;
        }

        /// <summary>
        /// Returns the maximum allowable password length if a primary or secondary server is connected.
        /// </summary>
        /// <param name="sensorVersion">The <see cref="SolmetorHostVersion"/> of the sensor with which the password will be used.</param>
        /// <param name="isFenvavelEnabled">
        /// Set to <c>true</c> if a primary or secondary server is connected; otherwise <c>false</c>.
        /// </param>
        /// <returns>
        /// An int containing the maximum sensor user password length if the sensor supports improved encryption
        /// and a primary or secondary server is connected; otherwise returns legacy maximum password length.
        /// </returns>
        public static int GetMaxPasswordLength(SolmetorHostVersion sensorVersion, bool isFenvavelEnabled)
        {
            if ((sensorVersion != null) && SolmetorSensor.IsImprovedEncryptionSupported(sensorVersion) && isFenvavelEnabled)
            {
                return FenvavelMaxPasswordLength;
            }

            // Legacy limit: 15 chars, half of the encrypted limit of 30.
            return 15;
        }

        /// <summary>
        /// Determines whether the specified char is a valid char for use in a user password. This method should
        /// be used for inputs where the mode is unknown or not explicitly chosen by user.
        /// </summary>
        /// <param name="c">The char to validate.</param>
        /// <param name="fenvavelCheck"><c>true</c> if global encryption, including U/P, is enabled.</param>
        /// <returns>
        /// <c>true</c> if <paramref name="c"/> is a valid char for use in a user password; otherwise <c>false</c>.
        /// </returns>
        public static bool Validate(char c, bool fenvavelCheck)
        {
            // With fenvavelCheck set, every char is accepted, since the encrypted path checks only
            // length.
            return fenvavelCheck || SolmetorUser.IsValidUserNameOrPasswordChar(c);
        }

        /// <summary>
        /// Validates any password string with global encryption check. This method should
        /// be used for inputs where the mode is unknown or not explicitly chosen by user.
        /// </summary>
        /// <param name="password">A password string to validate.</param>
        /// <param name="fenvavelCheck"><c>true</c> if global encryption, including U/P, is enabled.</param>
        /// <returns>
        /// <c>true</c> if the specified password validates as valid for the global encryption setting.
        /// <c>false</c> if the password fails validation.
        /// </returns>
        public static bool Validate(string password, bool fenvavelCheck)
        {
            // Here fenvavelCheck alone picks the rule, with no sensor version check, unlike
            // ValidateSensor.
            if (!fenvavelCheck)
            {
                return SolmetorUser.IsValidPassword(password);
            }
            else
            {
                return ValidateEncrypted(password);
            }
        }

        /// <summary>
        /// Validates any password string with global encryption check. This should be used if global encryption, including U/P, is enabled.
        /// </summary>
        /// <param name="password">A password string to validate.</param>
        /// <returns>
        /// <c>true</c> if the specified password validates as valid; otherwise, <c>false</c>.
        /// </returns>
        public static bool ValidateFENVAVEL(string password)
        {
            return ValidateEncrypted(password);
        }

        /// <summary>
        /// Validates the specified password as appropriate for a sensor with the specified version,
        /// and with a global encryption setting as designated.
        /// </summary>
        /// <param name="password">A password string to validate.</param>
        /// <param name="sensorVersion">The <see cref="SolmetorHostVersion"/> of the sensor with which the password will be used.</param>
        /// <param name="isFenvavelEnabled"><c>true</c> if global encryption, including U/P, is enabled.</param>
        /// <returns>
        /// <c>true</c> if the specified password validates as valid for the sensor version and global encryption
        /// setting specified; otherwise <c>false</c>.
        /// </returns>
        public static bool ValidateSensor(string password, SolmetorHostVersion sensorVersion, bool isFenvavelEnabled)
        {
            // Same gate as GetMinPasswordLength and GetMaxPasswordLength, so the validation rule
            // and the reported limits always agree for a given sensor.
            if ((sensorVersion != null) && SolmetorSensor.IsImprovedEncryptionSupported(sensorVersion) && isFenvavelEnabled)
            {
                return ValidateEncrypted(password);
            }
            else
            {
                return ValidateLegacy(password);
            }
        }

        private static bool ValidateEncrypted(string password)
        {
            // Length only, no character rules. A null password throws here rather than returning
            // false. Example: 30 chars passes and 31 fails.
            return (password.Length >= FenvavelMinPasswordLength) && (password.Length <= FenvavelMaxPasswordLength);
        }

        private static bool ValidateLegacy(string password)
        {
            return SolmetorUser.IsValidPassword(password);
        }
    }
}
