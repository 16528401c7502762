using System;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.Properties;

namespace Cognex.Designer.Devices.Internal
{
    using Resources = Cognex.Designer.Devices.Properties.Resources;
    /// <summary>
    /// This class provides the <see cref="AddressedSource"/> out of a <see cref="string"/>.
    /// </summary>
    public sealed partial class DeviceAddressResolver
    {
        private DeviceAddressResolver() { }

        /// <summary>The domain under which devices are registered ("Devices." + name).</summary>
        public const string DevicesDomain = "Devices.";

        /// <summary>
        /// Returns the Source of the given path.
        /// </summary>
        /// <param name="path">The path that will be parsed.</param>
        /// <returns>The corresponding device adress, or null if the path was malformed.</returns>
        public static AddressedSource Resolve(string path)
        {
            var sourceDevice =  string.Empty;
            var sourcePath = string.Empty;
            // The parse error text is discarded; callers of Resolve only see null for a malformed
            // path.
            if (ParsePath(path, ref sourceDevice, ref sourcePath, out var _))
            {
                var component = new AddressedSource { SourceDevice = sourceDevice };
                component.SourcePath = sourcePath;
                return component;
            }
            return null;
        }

        /// <summary>
        /// Parse a fully qualified device path.
        /// </summary>
        /// <param name="fullPath">The full path to parse.</param>
        /// <param name="deviceName">The name of the device in the path.</param>
        /// <param name="devicePath">The path inside the device.</param>
        /// <param name="errorMessage">If the parsing fails, this returns the error description.</param>
        /// <returns>True if the device was properly parsed.</returns>
        public static bool ParsePath(string fullPath, ref string deviceName, ref string devicePath, out string errorMessage)
        {
            string remainingPath;

            if (string.IsNullOrEmpty(fullPath))
            {
                errorMessage = Resources.CantBeEmpty;
                return false;
            }

            // Trimming comes after the empty check, so whitespace-only input fails the '[' check
            // instead.
            fullPath = fullPath.Trim();

            if (!fullPath.StartsWith("["))
            {
                errorMessage = Resources.MustStartWith;
                return false;
            }

            // Get the device name
            var endBracketPosition = fullPath.IndexOf(']');
            if (endBracketPosition == -1)
            {
                errorMessage = Resources.MustHaveA;
                return false;
            }
            // The name is the text between the leading '[' and the first ']'. "[]" yields an empty
            // name, which is left to IsFullyQualifiedNameValid. The name is assigned even when
            // validation then rejects it.
            deviceName = fullPath.Substring(1, endBracketPosition - 1);

            errorMessage = string.Empty;
            if (ObjectRegister.IsFullyQualifiedNameValid(deviceName, ref errorMessage))
            {
                // Prefix is the name and the 2 brackets [ ]
                remainingPath = fullPath.Remove(0, deviceName.Length + 2);

                // Remove the leading '(' and trailing ')'
                remainingPath = remainingPath.Trim(new char[] { '(', ')' });
                devicePath = remainingPath;
                return true;
            }
            // The validator's own message is appended after this prefix.
            errorMessage = Resources.DeviceNameIsNotValid + errorMessage;
            return false;
        }
    }
}
