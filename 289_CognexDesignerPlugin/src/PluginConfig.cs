/*
 * Reads a plugin's XML descriptor into a PluginConfig and uses it to decide whether the plugin can
 * run in the current process. Deserialize loads the root element, checks an optional signature,
 * reads the version fields and turns each known Compatibility child into a check object.
 * RunCompatibilityChecks then applies fixed process and API gates followed by those checks, and
 * caches the result in _isCompatible, which IsCompatible reads lazily. SetOtherVersionsList and
 * GetUpdateList compare a plugin with its other installed versions to build an ordered update
 * list, and GetDllsToLoad picks the assemblies in the plugin's directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Cognex.Designer.Plugin.Checks;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Plugin
{
    #region PluginConfig Class

    /// <summary>
    /// Only the members marked DataMember belong to the data contract; the runtime state such as
    /// IsInstalled, IsLoaded, IsSigned and the directory paths does not.
    /// </summary>
    [DataContract(Name = "Plugin")]
    public class PluginConfig
    {
        #region Private members
        /// <summary>
        /// Null means the checks have not run yet; RunCompatibilityChecks sets it and IsCompatible
        /// reads it.
        /// </summary>
        private bool? _isCompatible;
        private CpuArchitecture _architecture;
        private static readonly string _assemblyVersion;
        private bool _autoSelectPlugin;
        private string _companyName;
        private string _displayVersion;
        private bool _isInstalled;
        private bool _isLoaded;
        private bool _isRequired;
        private bool _isSigned;
        private string _name;
        private Version _targetApi;
        private Version _version;

        #endregion

        /// <summary>
        /// Runs once per AppDomain, before any use of the type, so AssemblyVersion is ready when
        /// Deserialize builds a DesignerVersionCheck.
        /// </summary>
        static PluginConfig()
        {
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(typeof(PluginConfig).Assembly.Location);
            // The string is built from the four FileVersion parts of the assembly that contains
            // PluginConfig.
            _assemblyVersion = $"{version.FileMajorPart}.{version.FileMinorPart}.{version.FileBuildPart}{version.FilePrivatePart}";
        }

        public PluginConfig()
        {
            CompatibilityChecks = new List<IPluginCompatibilityCheck>();
        }

        /// <summary>
        /// Copies only the descriptive and version fields. Runtime flags, paths, OtherVersions and
        /// CompatibilityChecks are left at their defaults, so the copy's checks are not set by this
        /// constructor.
        /// </summary>
        public PluginConfig(PluginConfig pluginConfig)
        {
            CompanyName = pluginConfig.CompanyName;
            Name = pluginConfig.Name;
            Architecture = pluginConfig.Architecture;
            // Assigns through the string properties, which parse the text again and normalize it
            // the same way as the source.
            TargetApiStr = pluginConfig.TargetApiStr;
            VersionStr = pluginConfig.VersionStr;
            CompanyName = pluginConfig.CompanyName;
            DisplayVersion = pluginConfig.DisplayVersion;
            AutoSelectPlugin = pluginConfig.AutoSelectPlugin;
        }

        [DataMember]
        public CpuArchitecture Architecture
        {
            get => _architecture;
            set => _architecture = value;
        }

        public static string AssemblyVersion => _assemblyVersion;

        [DataMember]
        public bool AutoSelectPlugin
        {
            get => _autoSelectPlugin;
            set => _autoSelectPlugin = value;
        }

        [DataMember]
        public string CompanyName
        {
            get => _companyName;
            set => _companyName = value;
        }

        public List<IPluginCompatibilityCheck> CompatibilityChecks { get; set; }

        public string ConfigFileName { get; set; }

        public string DirectoryPath { get; set; }

        [DataMember]
        public string DisplayVersion
        {
            get => _displayVersion;
            set => _displayVersion = value;
        }

        /// <summary>
        /// The first read runs RunCompatibilityChecks with unsigned plugins allowed and caches the
        /// result. Later reads return the cached value until RunCompatibilityChecks is called
        /// again.
        /// </summary>
        public bool IsCompatible
        {
            get
            {
                if (_isCompatible == null)
                {
                    // if we haven't already run the checks try running them
                    RunCompatibilityChecks();
                }

                return _isCompatible.Value;
            }
        }

        public bool IsInstalled
        {
            get => _isInstalled;
            set => _isInstalled = value;
        }

        public bool IsLoaded
        {
            get => _isLoaded;
            set => _isLoaded = value;
        }

        [DataMember]
        public bool IsRequired
        {
            get => _isRequired;
            set => _isRequired = value;
        }

        public bool IsSigned
        {
            get => _isSigned;
            set => _isSigned = value;
        }

        /// <summary>
        /// Holds the failure text of the last RunCompatibilityChecks call, or an empty string when
        /// every check passed.
        /// </summary>
        public string LastMessage { get; private set; }

        [DataMember]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// Set only by SetOtherVersionsList; it stays null until then, and GetUpdateList handles
        /// that case.
        /// </summary>
        public List<PluginConfig> OtherVersions { get; private set; }

        public Version TargetApi
        {
            get => _targetApi;
            private set => _targetApi = value;
        }

        [DataMember(Name = "TargetApi")]
        public string TargetApiStr
        {
            get
            {
                if (TargetApi == null)
                {
                    return null;
                }

                return TargetApi.ToString();
            }
            set
            {
                if (Version.TryParse(value, out Version version))
                {
                    if (version.Build == -1)
                    {
                        version = new Version(version.Major, version.Minor, 0);
                    }

                    TargetApi = Version.Parse(version.ToString(3));
                }
                else
                {
                    TargetApi = null;
                }
            }
        }

        public Version Version
        {
            get => _version;
            private set => _version = value;
        }

        [DataMember(Name = "Version")]
        public string VersionStr
        {
            get
            {
                if (Version != null)
                {
                    return Version.ToString();
                }

                return default(string);
            }
            // Same normalization as TargetApiStr: "2.5" is stored as 2.5.0, a four-part version
            // loses its revision, and text that cannot be parsed sets Version to null.
            set
            {
                if (Version.TryParse(value, out Version version))
                {
                    if (version.Build == -1)
                    {
                        version = new Version(version.Major, version.Minor, 0);
                    }

                    Version = Version.Parse(version.ToString(3));
                }
                else
                {
                    Version = null;
                }
            }
        }

        /// <summary>
        /// Only this overload sets DirectoryPath and ConfigFileName, and GetDllsToLoad needs
        /// DirectoryPath. The using block closes the file even when parsing throws.
        /// </summary>
        public static PluginConfig Deserialize(string fullName)
        {
            FileInfo fi = new FileInfo(fullName);
            using (FileStream fs = fi.OpenRead())
            {
                PluginConfig pc = Deserialize(fs);
                pc.DirectoryPath = fi.DirectoryName;
                pc.ConfigFileName = fi.Name;

                return pc;
            }
        }

        /// <summary>
        /// Does not close the stream. XML load errors are wrapped in one message; every later
        /// error, including a bad signature, is wrapped by the outer catch with "Unable to
        /// deserialize the file." and the inner message.
        /// </summary>
        public static PluginConfig Deserialize(Stream stream)
        {
            XElement pluginElement;

            // Load the XML
            try
            {
                pluginElement = XElement.Load(stream);
            }
            catch (Exception ex)
            {
                throw new Exception("Could not deserialize plugin configuration", ex);
            }

            try
            {
                PluginConfig plugin = new PluginConfig();
                string name = pluginElement.Name.ToString();

                // The root element must be named Plugin, compared without regard to case; any
                // other root fails.
                if (!name.Equals("Plugin", StringComparison.OrdinalIgnoreCase))
                {
                    throw new SerializationException($"Plugin Deserialize Error: Compatibility Check Type '{
                        name
                    }' Not Supported");
                }

                // The signature is optional. Without it the plugin loads with IsSigned false, and
                // that only matters when RunCompatibilityChecks is called with unsigned plugins
                // disallowed.
                XElement signature = pluginElement.Element("Signature");
                if (signature != null)
                {
                    // Builds a synthetic "Signed" element from every child except Signature and
                    // validates it against the signature, so any change to another child makes
                    // validation fail.
                    if (SignatureValidator.CheckSignature(
                            new XElement("Signed",
                                pluginElement.Elements()
                                    .Except(new[] { signature })
                                    .Cast<object>()
                                    .ToArray()),
                            signature))
                    {
                        plugin.IsSigned = true;
                    }
                    else
                    {
                        throw new Exception("Plugin signature is not valid");
                    }
                }

                plugin.CompanyName = pluginElement.GetSubElementValue("Company", false);
                plugin.Name = pluginElement.GetSubElementValue("Name", false);
                plugin.DisplayVersion = pluginElement.GetSubElementValue("DisplayVersion", false);
                // The versions are converted to text and go through the string setters, so they
                // get the same three-part normalization as values set directly.
                plugin.TargetApiStr = pluginElement.GetSubElementValueAsVersion("TargetApi", false).ToString();
                plugin.VersionStr = pluginElement.GetSubElementValueAsVersion("Version", false).ToString();
                plugin.Architecture = pluginElement.GetSubElementValueAsEnum<CpuArchitecture>("Architecture", true);
                plugin.AutoSelectPlugin = pluginElement.GetSubElementValueAsBool("AutoSelectPlugin", true, false);

                plugin.CompatibilityChecks.Clear();
                var compatibility = pluginElement.GetSubElement("Compatibility", true);
                if (compatibility != null)
                {
                    const string installedProductCheck = "InstalledProductCheck";
                    const string executableCheck = "ExecutableCheck";
                    const string designerVersionCheck = "DesignerVersionCheck";

                    // Children are matched by name without regard to case. Elements with any other
                    // name are skipped silently, and the order of the list follows the order in
                    // the document.
                    foreach (var check in compatibility.Elements())
                    {
                        string checkName = check.Name.ToString();

                        if (checkName.Equals(installedProductCheck, StringComparison.OrdinalIgnoreCase))
                        {
                            var compatInstallProductCheck = new InstalledProductCheck();
                            compatInstallProductCheck.DeserializeData(check);
                            plugin.CompatibilityChecks.Add(compatInstallProductCheck);
                        }
                        else if (checkName.Equals(executableCheck, StringComparison.OrdinalIgnoreCase))
                        {
                            var compatExecutableCheck = new ExecutableCheck();
                            compatExecutableCheck.DeserializeData(check);
                            plugin.CompatibilityChecks.Add(compatExecutableCheck);
                        }
                        else if (checkName.Equals(designerVersionCheck, StringComparison.OrdinalIgnoreCase))
                        {
                            // The designer version check is given this assembly's version string,
                            // computed in the static constructor.
                            var compatDesignerVerCheck = new DesignerVersionCheck(PluginConfig.AssemblyVersion);
                            compatDesignerVerCheck.DeserializeData(check);
                            plugin.CompatibilityChecks.Add(compatDesignerVerCheck);
                        }
                    }
                }

                return plugin;
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to deserialize the file. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists the top-level DLLs in DirectoryPath except those that have a matching deps.json.
        /// For example, "Foo.deps.json" loses two extensions to become "Foo", so "Foo.dll" is
        /// excluded.
        /// </summary>
        public IEnumerable<FileInfo> GetDllsToLoad()
        {
            DirectoryInfo dir = new DirectoryInfo(DirectoryPath);
            FileInfo[] allDlls = FileHelper.GetFilesByExtension(dir, "*.dll", SearchOption.TopDirectoryOnly);

            string[] deps = FileHelper.GetFilesByExtension(dir, "*.deps.json", SearchOption.TopDirectoryOnly).Select(f => Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(f.Name)) + ".dll").ToArray();

            return allDlls.Where(d => !deps.Contains(d.Name, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the updateable (newest installed, other not installed versions) plugin versions including this plugin instance.
        /// </summary>
        public List<PluginConfig> GetUpdateList()
        {
            // Get a list of all versions to return
            List<PluginConfig> pluginList = new List<PluginConfig>();

            // Add the current plugin to the list if need be
            if (IsInstalled && IsCompatible)
            {
                pluginList.Add(this);
            }

            if (OtherVersions == null)
            {
                return pluginList;
            }

            if (IsInstalled && IsCompatible)
            {
                // If this one is installed and compatible, then also add any newer versions
                var installedCompatibleOtherVersions = OtherVersions.Where(a => a.Version > Version).ToList();
                pluginList.AddRange(installedCompatibleOtherVersions);
            }
            else
            {
                //Else, either the wrapper is not installed, or it's incompatible. In either case, add the compatible or newer versions.
                var notInstalledOtherVersions = OtherVersions.Where(a => PluginManager.IsVersionCompatible(Version, a.Version) || Version < a.Version).ToList();

                pluginList.AddRange(notInstalledOtherVersions);

                // If the wrapper is not installed, and there are no "higher" version numbers, Then add all the installed versions, even if they are incompatible.
                if (notInstalledOtherVersions.Count == 0)
                {
                    // Falls back to every entry in OtherVersions. Those entries already passed the
                    // installed and compatible filter in SetOtherVersionsList.
                    pluginList.AddRange(OtherVersions);
                }
            }

            // Return the list of all plugins
            return pluginList.OrderBy(p => p.Version).ToList();
        }

        /// <summary>
        /// Same company and name, plus a version match through VersionExt.FlexyEquals rather than
        /// plain Version equality.
        /// </summary>
        public bool IsSamePlugin(PluginConfig other)
        {
            return IsSamePluginName(other) &&
                   VersionExt.FlexyEquals(Version, other.Version);
        }

        /// <summary>
        /// Ordinal comparison without regard to case, calling Equals on this instance's CompanyName
        /// and Name.
        /// </summary>
        public bool IsSamePluginName(PluginConfig other)
        {
            return CompanyName.Equals(other.CompanyName, StringComparison.OrdinalIgnoreCase) &&
                   Name.Equals(other.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Tests the gates in a fixed order, and only the first failing gate sets LastMessage and
        /// the result. The declared CompatibilityChecks run only when every gate passes. The result
        /// is also cached for IsCompatible.
        /// </summary>
        public bool RunCompatibilityChecks(bool allowUnsignedPlugins = true)
        {
            LastMessage = string.Empty;

            // Checked first, so a plugin whose name the PluginManager reports as already in the
            // codebase is rejected before any other test.
            if (PluginManager.IsPluginAlreadyInCodebase(Name))
            {
                LastMessage = Properties.Resources.ThePluginAlreadyExistsInDesignerCodebase;
                _isCompatible = false;
            }
            else if (!IsInstalled)
            {
                LastMessage = Properties.Resources.ThePluginIsNotInstalledOnThisMachine;
                _isCompatible = false;
            }
            else if (Architecture == CpuArchitecture.x86 && Environment.Is64BitProcess)
            {
                LastMessage = Properties.Resources.ThePluginSupports32bitOnlyButYouAreRunningIn;
                _isCompatible = false;
            }
            else if (Architecture == CpuArchitecture.x64 && Environment.Is64BitProcess == false)
            {
                LastMessage = Properties.Resources.ThePluginSupports64bitOnlyButYouAreRunningIn;
                _isCompatible = false;
            }
            else if (TargetApi == null)
            {
                LastMessage = string.Format(Properties.Resources.MissingTargetAPI);
                _isCompatible = false;
            }
            else if (!PluginManager.IsVersionCompatible(TargetApi, PluginManager.ApiVersion))
            {
                LastMessage = string.Format(
                    Properties.Resources.ThePluginIsNotSupportedInThisVersion,
                    TargetApi,
                    PluginManager.ApiVersion);
                _isCompatible = false;
            }
            else if (allowUnsignedPlugins == false && IsSigned == false)
            {
                LastMessage = Properties.Resources.ThePluginHasNotBeenSignedCorrectly;
                _isCompatible = false;
            }
            else
            {
                // Starts as compatible; any failing check below sets it to false, and each failure
                // adds its message on a new line.
                _isCompatible = true;

                if (CompatibilityChecks != null)
                {
                    // Installed-product checks are grouped by upgrade code and by product code. A
                    // group passes when any one of its members passes (OR), and every group must
                    // pass (AND).
                    var ipcGroups = GetUpgradeCodeChecksGroupByUpgradeCode(out var upgradeCodeChecks)
                        .Concat(GetInstalledProductChecksGroupedByCode(ProductCheckType.ProductCode, out var productCodeChecks));

                    foreach (var group in ipcGroups)
                    {
                        // Any stops at the first check that passes, so the remaining members of
                        // that group are not run.
                        if (group.Any(c => c.RunCheck()))
                        {
                            continue;
                        }

                        _isCompatible = false;

                        // When a group fails, every member's message is appended, because every
                        // member was run and failed.
                        foreach (var c in group)
                        {
                            LastMessage = LastMessage + c.LastMessage + System.Environment.NewLine;
                        }
                    }

                    // Both sequences are lazy queries over CompatibilityChecks, evaluated again
                    // for each Contains call. This keeps installed-product checks of those two
                    // types from being run a second time below.
                    var installedProductChecks = upgradeCodeChecks.Concat(productCodeChecks);
                    var checks = CompatibilityChecks
                        .Where(c => !installedProductChecks.Contains(c));

                    // Every remaining check must pass on its own, and each failure adds its
                    // message.
                    foreach (var check in checks)
                    {
                        if (!check.RunCheck())
                        {
                            _isCompatible = false;
                            LastMessage = LastMessage + check.LastMessage + System.Environment.NewLine;
                        }
                    }
                }
            }

            // Removes the trailing newline left by the last appended message.
            LastMessage = LastMessage.TrimEnd();
            return _isCompatible.Value;
        }

        /// <summary>
        /// Returns the upgrade-code checks both grouped and ungrouped. RunCompatibilityChecks uses
        /// the ungrouped sequence to leave these checks out of its general loop.
        /// </summary>
        internal IEnumerable<IGrouping<Guid, InstalledProductCheck>> GetUpgradeCodeChecksGroupByUpgradeCode(out IEnumerable<InstalledProductCheck> upgradeCodeChecks)
        {
            upgradeCodeChecks = CompatibilityChecks
                .OfType<InstalledProductCheck>()
                .Where(ipc => ipc.Type == ProductCheckType.UpgradeCode);

            return upgradeCodeChecks.GroupBy(c => c.UpgradeCode);
        }

        /// <summary>
        /// Product-code checks are grouped by ProductCode; checks of any other type are grouped by
        /// UpgradeCode.
        /// </summary>
        internal IEnumerable<IGrouping<Guid, InstalledProductCheck>> GetInstalledProductChecksGroupedByCode(ProductCheckType type, out IEnumerable<InstalledProductCheck> checksOfType)
        {
            checksOfType = CompatibilityChecks
                .OfType<InstalledProductCheck>()
                .Where(ipc => ipc.Type == type);

            return type switch
            {
                ProductCheckType.ProductCode => checksOfType.GroupBy(c => c.ProductCode),
                _ => checksOfType.GroupBy(c => c.UpgradeCode),
            };
        }

        /// <summary>
        /// Keeps only other instances with the same company and name that are installed and
        /// compatible. Reading IsCompatible may run each candidate's checks. Passing null clears
        /// the list, and GetUpdateList treats a null list as having no other versions.
        /// </summary>
        public void SetOtherVersionsList(List<PluginConfig> plugins)
        {
            if (plugins == null)
            {
                OtherVersions = null;
            }
            else
            {
                OtherVersions = plugins.Where(a => a != this && a.IsSamePluginName(this) && a.IsInstalled && a.IsCompatible).ToList();
            }
        }

        /// <summary>
        /// Gives output like "Company - Name - 1.2.0"; the version part is left out when Version is
        /// null.
        /// </summary>
        public override string ToString()
        {
            return $"{CompanyName} - {Name}{(Version != null ? " - " + Version : "")}";
        }
    }

    #endregion
}
