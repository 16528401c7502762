/*
 * Builds a ProfileConfiguration from an XML file whose root holds a Profile element and a
 * Signature element. DeserializeFromFile loads the document, checks the signature over the Profile
 * element, and then copies the profile's name, unsigned-plugin flag, assembly list, plugin list
 * and feature list into a new instance. The private constructor means that method is the only way
 * to create one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Plugin.Profile
{
    public class ProfileConfiguration
    {
        #region Properties

        public string Name { get; private set; }
        /// <summary>
        /// The setter is internal so the profile manager can replace this list with one merged with
        /// the default assemblies after parsing.
        /// </summary>
        public IReadOnlyCollection<AssemblyName> AssembliesToLoad { get; internal set; }
        public IReadOnlyCollection<PluginConfig> PluginsToLoad { get; private set; }
        public IReadOnlyCollection<string> Features { get; private set; }
        public bool AllowUnsignedPlugins { get; private set; }

        #endregion

        private ProfileConfiguration()
        {
        }

        /// <summary>
        /// Returns null when the document has no root or the signature check fails, and throws
        /// XmlException when the Profile element has no AssembliesToLoad child.
        /// </summary>
        public static ProfileConfiguration DeserializeFromFile(string filename)
        {
            var doc = XmlHelper.DeserializeFromFile(filename, typeof(ProfileConfiguration).Name);

            var profileConfigurationElement = doc.Root;
            if (profileConfigurationElement == null)
            {
                return null;
            }

            var profileElement = profileConfigurationElement.Element("Profile");

            var loadElement = profileElement?.Element("PluginsToLoad");
            var sigElement = profileConfigurationElement.Element("Signature");

            if (!SignatureValidator.CheckSignature(profileElement, sigElement))
            {
                return null;
            }

            var profileConfig = new ProfileConfiguration();

            profileConfig.Name = profileElement.GetSubElementValue("Name", false);

            profileConfig.AllowUnsignedPlugins = profileElement.GetSubElementValueAsBool("AllowUnsignedPlugins", true);

            var loadedAssemblies = profileElement.Element("AssembliesToLoad");
            if (loadedAssemblies == null)
            {
                throw new XmlException("Profile settings signature invalid.");
            }

            // Each Assembly element's text is parsed as an assembly display name, so a malformed
            // name makes the AssemblyName constructor throw.
            profileConfig.AssembliesToLoad = loadedAssemblies.Elements("Assembly")
                .Select(o => new AssemblyName(o.Value)).ToArray();

            // When there is no PluginsToLoad element, PluginsToLoad stays null rather than empty.
            // Every listed plugin is marked required, and duplicates are removed using
            // PluginConfig's own equality.
            if (loadElement != null)
            {
                profileConfig.PluginsToLoad = loadElement.Elements("Plugin").Select(o => new PluginConfig
                {
                    Name = o.GetSubElementValue("Name", false),
                    CompanyName = o.GetSubElementValue("CompanyName", false),
                    IsRequired = true
                }).Distinct().ToArray();
            }

            var featureList = profileElement.Element("Features");
            if (featureList != null)
            {
                profileConfig.Features = featureList.Elements("Feature").Select(o => o.Value).Distinct().ToArray();
            }
            else
            {
                // Features is never null, because a missing Features element gives an empty
                // collection.
                profileConfig.Features = new ReadOnlyCollection<string>(new string[0]);
            }

            return profileConfig;
        }
    }
}
