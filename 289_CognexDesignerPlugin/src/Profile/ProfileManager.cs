/*
 * Selects the profile configuration for the running application from XML files in the executing
 * assembly's folder. On first access, ReadConfigurationsFromFiles parses every such file except
 * ProfileConfigurations.xml, skipping any that fail, and appends the assemblies listed in
 * ProfileConfigurations.xml to each one. GetProjectProfileConfiguration then matches a profile by
 * name, taken either from the project's saved settings or from the command line, and records the
 * settings it used in CurrentSettings. Both caches are static fields filled lazily, so once a list
 * is produced the folder is not scanned again in that process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Plugin.Profile
{
    /// <summary>
    /// We want to be exceptionally defensive about reading profile config files. Cognex, as well as third party vendors
    /// and end-users will be putting these into the folder, and they might be corrupt.  There are multiple layers
    /// of indirection and the result will be some kind of project-specific profile configuration that can be brought
    /// into the application
    ///
    /// This class is responsible for holding all the different profile configurations and testing various conditions to
    /// determine which one needs to be used.
    /// </summary>
    public static class ProfileManager
    {
        private static IEnumerable<AssemblyName> defaultAssemblies;
        private static IEnumerable<ProfileConfiguration> profileConfigurations;

        /// <summary>
        /// The cache is filled only when the scan returns a list. A null result from a missing
        /// directory leaves the field null, so the next access scans again.
        /// </summary>
        public static IEnumerable<ProfileConfiguration> ProfileConfigurations =>
            profileConfigurations ?? (profileConfigurations = ReadConfigurationsFromFiles());

        public static ProjectProfileSettings CurrentSettings { get; private set; }

        /// <summary>
        /// With saved settings, the name comes from them and those settings become current. Without
        /// them, the name is CommandLineArgs.Profile, or "No Profile" when that is null, and new
        /// settings carrying the matched profile's name become current. If no profile matches,
        /// ApplicationException is thrown and CurrentSettings is left unchanged.
        /// </summary>
        public static ProfileConfiguration GetProjectProfileConfiguration(ProjectProfileSettings loadedProfileSettings)
        {
            ProfileConfiguration plc = null;
            string profileName;

            if (loadedProfileSettings != null)
            {
                plc = GetProfileConfigurationForProjectProfileSettings(loadedProfileSettings);
                profileName = loadedProfileSettings.Name;
            }
            else
            {
                profileName = CommandLineArgs.Profile ?? "No Profile";
                plc = GetProfileConfigurationForName(profileName);

                if (plc != null)
                {
                    loadedProfileSettings = new ProjectProfileSettings
                    {
                        Name = plc.Name
                    };
                }
            }

            if (plc == null)
            {
                throw new ApplicationException("Unable to find a profile configuration named " + profileName);
            }

            SetCurrentSettings(loadedProfileSettings);

            return plc;
        }

        internal static void SetCurrentSettings(ProjectProfileSettings testProfileSettings)
        {
            CurrentSettings = testProfileSettings;
        }

        /// <summary>
        /// Read once from ProfileConfigurations.xml by relative path and cached as an array.
        /// </summary>
        private static IEnumerable<AssemblyName> DefaultAssemblies => defaultAssemblies ??
                                                                      (defaultAssemblies =
                                                                          ProfileConfiguration
                                                                              .DeserializeFromFile(
                                                                                  "ProfileConfigurations.xml")
                                                                              .AssembliesToLoad.ToArray());

        private static ProfileConfiguration GetProfileConfigurationForProjectProfileSettings(
            ProjectProfileSettings profileSettings)
        {
            // The == comparison is ordinal and case-sensitive, and when several profiles share a
            // name, the first in enumeration order wins.
            return ProfileConfigurations.FirstOrDefault(pc => pc.Name == profileSettings.Name);
        }

        private static ProfileConfiguration GetProfileConfigurationForName(string profileName)
        {
            return ProfileConfigurations.FirstOrDefault(pc => pc.Name == profileName);
        }

        private static IEnumerable<ProfileConfiguration> ReadConfigurationsFromFiles()
        {
            var profilesPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var profileDir = new DirectoryInfo(profilesPath);

            if (!profileDir.Exists)
            {
                return null;
            }

            var profileList = new List<ProfileConfiguration>();

            foreach (var file in profileDir.GetFiles("*.xml", SearchOption.TopDirectoryOnly))
            {
                // This file holds the shared default assemblies, so it is kept out of the profile
                // list and read only through DefaultAssemblies.
                if (file.Name == "ProfileConfigurations.xml") continue;

                // Any exception while parsing or merging one file discards only that file, so a
                // corrupt profile does not stop the others from loading.
                try
                {
                    var plm = ProfileConfiguration.DeserializeFromFile(file.FullName);
                    // A null result, from a missing root or a failed signature check, is skipped
                    // without being added.
                    if (plm != null)
                    {
                        // Concat followed by Distinct keeps the profile's own assemblies first and
                        // appends the defaults after them.
                        plm.AssembliesToLoad = plm.AssembliesToLoad.Concat(DefaultAssemblies).Distinct().ToArray();
                        profileList.Add(plm);
                    }
                }
                catch
                {
                }
            }

            return profileList;
        }
    }
}
