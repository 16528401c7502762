#region Using directives

using System.Collections.Generic;

#endregion

namespace Cognex.InSight.Internal.SdkLicense
{
    /// <summary>
    /// Holds the licensed feature flags as a bit set, so features combine with bitwise OR.
    /// </summary>
    internal struct SdkFeatureLicense
    {
        /// <summary> Defines the licensable features. </summary>
        [System.Flags]
        public enum Feature : System.UInt64
        {
            /// <summary> Nothing is enabled. </summary>
            None = 0,

            /// <summary> Connect to emulator. </summary>
            EmulatorPlayback = 1,
        }

        // List of licensed features
        public Feature LicensedFeatures { get; set; }
        public string ApplicationID { get; set; }

        /// <summary>
        /// The key is a comma-separated list of decimal byte values, such as "1,200,3". Any entry
        /// outside 0 to 255 or not a number makes Byte.Parse throw, and an empty entry such as
        /// "1,,2" throws as well.
        /// </summary>
        public static byte[] KeyToArray(string key)
        {
            var keyValues = new List<byte>();
            foreach (var keyValue in key.Split(new char[] { ',' }))
            {
                var value = System.Byte.Parse(keyValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                keyValues.Add(value);
            }
            return keyValues.ToArray();
        }


    }
}
