using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Cognex.Conditioning;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Plugin.Checks
{
    /// <summary>
    /// This check will validate against the highest revision and the lowest revision you are comfortable with.
    /// </summary>
    public class DesignerVersionCheck : IPluginCompatibilityCheck
    {
        private readonly string _designerVersion;
        private readonly string _condition = "Version";
        private readonly string _name = "Designer Version Check";
        private string _lastMessage;
        private string _maxVersion;
        private string _minVersion;

        /// <summary>
        /// Designer version check.
        /// </summary>
        /// <param name="assemblyVersion"></param>
        public DesignerVersionCheck(string assemblyVersion)
        {
            _designerVersion = assemblyVersion;
        }

        /// <inheritdoc />
        public string Condition => _condition;

        /// <inheritdoc />
        public string LastMessage
        {
            get => _lastMessage;
            private set => _lastMessage = value;
        }

        /// <summary>
        /// The maximum version of Designer that is supported
        /// </summary>
        public string MaxVersion
        {
            get => _maxVersion;
            set => _maxVersion = value;
        }

        /// <summary>
        /// The minimum version of designer that is supported
        /// </summary>
        public string MinVersion
        {
            get => _minVersion;
            set => _minVersion = value;
        }

        /// <inheritdoc />
        public string Name => _name;

        /// <inheritdoc />
        public IPluginCompatibilityCheck DeepCopy() => new DesignerVersionCheck(_designerVersion)
        {
            MinVersion = MinVersion,
            MaxVersion = MaxVersion
        };


        /// <inheritdoc />
        public void DeserializeData(XElement rootElement)
        {
            MinVersion = rootElement.GetSubElementValue(nameof(MinVersion), false);
            MaxVersion = rootElement.GetSubElementValue(nameof(MaxVersion), false);
        }

        /// <inheritdoc />
        public IEnumerable<XElement> GetSerializedData() => new[]
        {
            new XElement(nameof(MinVersion), MinVersion),
            new XElement(nameof(MaxVersion), MaxVersion)
        };

        /// <inheritdoc />
        public bool RunCheck()
        {
            // Version.Parse throws on null or malformed text, so both MinVersion and MaxVersion
            // must be set before RunCheck is called.
            var bottomVersion = Version.Parse(MinVersion);
            var topVersion = Version.Parse(MaxVersion);
            var designerVersion = Version.Parse(Version.Parse(_designerVersion).ToString(3));
            string message = string.Format("Supported versions: {0} to {1}", bottomVersion, topVersion);

            // A range inside a single Major.Minor without a specific build is reported as Major.Minor only.
            if (bottomVersion.Major == topVersion.Major
                && bottomVersion.Minor == topVersion.Minor
                && (bottomVersion.Build == 0 || bottomVersion.Build == -1)
                && (topVersion.Build == -1 || topVersion.Build == 65535))
            {
                // Build is -1 when the text omits it, so a range of "4.2" to "4.2" is reported as
                // "Supported versions: 4.2".
                message = string.Format("Supported versions: {0}.{1}", bottomVersion.Major, bottomVersion.Minor);
            }

            // A version is rejected as older only when it is below the minimum and FlexyEquals
            // does not also match it.
            if (!VersionExt.FlexyEquals(bottomVersion, designerVersion) && designerVersion < bottomVersion)
            {
                LastMessage = "Designer version is older than supported. " + message;
                return false;
            }

            // If the top version has no build number, treat its build as a wildcard.
            topVersion = new Version(topVersion.Major, topVersion.Minor, (topVersion.Build >= 0) ? topVersion.Build : 65535);

            // With the build filled in, a MaxVersion of "4.2" becomes 4.2.65535, so a Designer
            // version of 4.2.7 passes. A build given in MaxVersion is kept, but its revision is
            // dropped.
            if (VersionExt.FlexyEquals(topVersion, designerVersion))
            {
                return true;
            }

            if (designerVersion > topVersion)
            {
                LastMessage = "Designer version is newer than supported. " + message;
                return false;
            }

            return true;
        }
    }
}
