using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Cognex.Designer.Plugin.Checks;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics;

namespace Cognex.Designer.Plugin
{
    using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    ///  Holds all configuration properties that can be stored in the PluginDeclaration.xml file.
    /// </summary>
    [DataContract(Name = "Plugin")]
    public class PluginConfig
    {
        #region Fields

        private bool? _isCompatible = null;
        private CpuArchitecture _architecture;

        private static readonly string _assemblyVersion;

        private bool _autoSelectPlugin;
        private string _companyName;
        private List<IPluginCompatibilityCheck> _compatibilityChecks;
        private string _configFileName;
        private string _directoryPath;
        private string _displayVersion;
        private bool _isInstalled;
        private bool _isLoaded;
        private bool _isRequired;
        private bool _isSigned;
        private string _lastMessage;
        private string _name;
        private List<PluginConfig> _otherVersions;
        private Version _targetApi;
        private Version _version;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Contains the CPU architecture the plugin can be installed for.
        /// </summary>
        [DataMember]
        public CpuArchitecture Architecture
        {
            get { return _architecture; }
            set { _architecture = value; }
        }

        /// <summary>
        ///  Gets the file version of this assembly.
        /// </summary>
        public static string AssemblyVersion
        {
            get { return _assemblyVersion; }
        }

        /// <summary>
        /// Gets or sets the flag indicating if the plugin framework
        /// should automatically select and start this plugin if all
        /// other plugins are failing.
        /// </summary>
        [DataMember]
        public bool AutoSelectPlugin
        {
            get { return _autoSelectPlugin; }
            set { _autoSelectPlugin = value; }
        }

        /// <summary>
        ///  Gets or sets the name of the company.
        /// </summary>
        [DataMember]
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        /// <summary>
        ///  Gets a list of checks to run before starting the plugin
        /// </summary>
        public List<IPluginCompatibilityCheck> CompatibilityChecks
        {
            get { return _compatibilityChecks; }
            set { _compatibilityChecks = value; }
        }

        /// <summary>
        ///  Gets the name of the configuration file on disk.
        /// </summary>
        public string ConfigFileName
        {
            get { return _configFileName; }
            set { _configFileName = value; }
        }

        /// <summary>
        /// Gets the directory path where the dlls are installed.
        /// </summary>
        public string DirectoryPath
        {
            get { return _directoryPath; }
            set { _directoryPath = value; }
        }

        /// <summary>
        /// Gets an optional human-readable version
        /// </summary>
        [DataMember]
        public string DisplayVersion
        {
            get { return _displayVersion; }
            set { _displayVersion = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the PluginConfig is compatible with the current environment
        /// </summary>
        /// <value><c>true</c> if this instance is compatible; otherwise, <c>false</c>.</value>
        public bool IsCompatible
        {
            get
            {
                // Lazily runs the checks once and caches the result. This path always uses the
                // default allowUnsignedPlugins of true, so an unsigned plugin can report
                // compatible here. Call RunCompatibilityChecks(false) directly to enforce signing;
                // that also replaces the cached value.
                if (!_isCompatible.HasValue)
                {
                    RunCompatibilityChecks();
                }

                return _isCompatible.Value;
            }
        }

        /// <summary>
        ///  Gets a boolean indicating that the plugin is installed on this computer.
        /// </summary>
        public bool IsInstalled
        {
            get { return _isInstalled; }
            set { _isInstalled = value; }
        }

        /// <summary>
        ///  Gets a boolean indicating that the dlls have been loaded.
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }

        /// <summary>
        /// Gets or sets if the plugin is required to open the solution
        /// </summary>
        [DataMember]
        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        /// <summary>
        /// Gets if the plugin declaration carries a valid signature
        /// </summary>
        public bool IsSigned
        {
            get { return _isSigned; }
            set { _isSigned = value; }
        }

        /// <summary>
        ///  Gets the reason why the plugin is not compatible with the current environment, or empty
        ///  if it is.
        /// </summary>
        /// <value>The last message.</value>
        public string LastMessage
        {
            get { return _lastMessage; }
            private set { _lastMessage = value; }
        }

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets a list of all other installed and compatible versions of this plugin.
        /// <remarks>Sort order does not specify which version is best</remarks>
        /// </summary>
        public List<PluginConfig> OtherVersions
        {
            get { return _otherVersions; }
            private set { _otherVersions = value; }
        }

        /// <summary>
        ///  Gets the version of the API in the plugin
        /// </summary>
        public Version TargetApi
        {
            get { return _targetApi; }
            private set { _targetApi = value; }
        }

        /// <summary>
        ///  Gets a string for serializing TargetApi Version. Sets TargetApi to Null if value == null.
        /// </summary>
        [DataMember(Name = "TargetApi")]
        public string TargetApiStr
        {
            get
            {
                return TargetApi == null ? null : TargetApi.ToString();
            }
            set
            {
                // Unparseable or null input clears TargetApi rather than throwing, so a missing
                // value shows up later as the "missing target API" result in
                // RunCompatibilityChecks.
                if (Version.TryParse(value, out var version))
                {
                    if (version.Build == -1)
                        version = new Version(version.Major, version.Minor, 0);

                    TargetApi = Version.Parse(version.ToString(3));
                }
                else
                {
                    TargetApi = null;
                }
            }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        public Version Version
        {
            get { return _version; }
            private set { _version = value; }
        }

        /// <summary>
        ///  Gets a string for serializing. Sets Version to Null if value == null.
        /// </summary>
        [DataMember(Name = "Version")]
        public string VersionStr
        {
            get { return Version == null ? null : Version.ToString(); }
            set
            {
                if (Version.TryParse(value, out var version))
                {
                    if (version.Build == -1)
                        version = new Version(version.Major, version.Minor, 0);

                    Version = Version.Parse(version.ToString(3));
                }
                else
                {
                    Version = null;
                }
            }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginConfig"/> class.
        /// </summary>
        public PluginConfig()
        {
            CompatibilityChecks = new List<IPluginCompatibilityCheck>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginConfig"/> class.
        /// </summary>
        /// <param name="pluginConfig">The plugin configuration.</param>
        public PluginConfig(PluginConfig pluginConfig)
        {
            // Copies only the declared identity fields. Versions go through the string setters so
            // they are normalised. Checks, paths, installation, loaded and signed state are not
            // copied.
            Name = pluginConfig.Name;
            CompanyName = pluginConfig.CompanyName;
            VersionStr = pluginConfig.VersionStr;
            DisplayVersion = pluginConfig.DisplayVersion;
            TargetApiStr = pluginConfig.TargetApiStr;
            Architecture = pluginConfig.Architecture;
            AutoSelectPlugin = pluginConfig.AutoSelectPlugin;
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        ///  Produces a PluginConfig object from a config file on disk.
        /// </summary>
        /// <param name="fullName">The full name of the file to open.</param>
        /// <returns>PluginConfig</returns>
        public static PluginConfig Deserialize(String fullName)
        {
            FileInfo fileInfo = new FileInfo(fullName);
            using (FileStream fs = fileInfo.OpenRead())
            {
                PluginConfig pc = Deserialize(fs);
                // DirectoryPath is set only on this overload. A config read from a bare stream has
                // no directory, and GetDllsToLoad needs one.
                pc.DirectoryPath = fileInfo.DirectoryName;
                pc.ConfigFileName = fileInfo.Name;

                return pc;
            }
        }

        /// <summary>
        ///  Produces a PluginConfig object from a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>PluginConfig</returns>
        /// <exception cref="System.Exception">The stream does not contain a valid plugin declaration.</exception>
        public static PluginConfig Deserialize(Stream stream)
        {
            XElement ele;
            try
            {
                ele = XElement.Load(stream);
            }
            catch (Exception e)
            {
                throw new Exception(Resources.YourPluginDeclarationsFileContainsMalformed, e);
            }

            // Everything in this block, including the root-name and signature failures, is
            // rethrown as one generic exception whose message carries the inner message. Callers
            // cannot tell the causes apart by exception type.
            try
            {
                const string rootEleName = "Plugin";
                const string checksEleName = "Checks";
                const string executableCheckEleName = "ExecutableCheck";
                const string installedProductCheckEleName = "InstalledProductCheck";
                const string designerVersionCheckEleName = "DesignerVersionCheck";

                PluginConfig pluginConfig = new PluginConfig();
                string eleName = ele.Name.ToString();

                if (!eleName.Equals(rootEleName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new SerializationException("The top-level element '" + eleName + "' is not in the expected format.");
                }

                XElement signedEle = ele.Element(XName.Get("PublicKey"));
                if (signedEle != null)
                {
                    // The signature covers every child of the root except PublicKey itself,
                    // wrapped in a new "Signed" element. Adding, removing or reordering any other
                    // element in the file therefore changes what is verified. A PublicKey element
                    // with a bad signature rejects the whole file; a file without PublicKey loads
                    // as unsigned.
                    if (SignatureValidator.CheckSignature(new XElement("Signed", (from y in ele.Elements() where (y != signedEle) select y).ToArray()), signedEle))
                    {
                        pluginConfig.IsSigned = true;
                    }
                    else
                    {
                        throw new Exception("Invalid Signature");
                    }
                }

                pluginConfig.CompanyName = XElementExt.GetSubElementValue(ele, "CompanyName", false);
                pluginConfig.Name = XElementExt.GetSubElementValue(ele, "Name", false);
                pluginConfig.DisplayVersion = XElementExt.GetSubElementValue(ele, "DisplayVersion", false);
                // The version values are parsed, turned back into strings and re-parsed by the Str
                // setters, so the three-part normalisation applies to values read from the file as
                // well.
                pluginConfig.TargetApiStr = XElementExt.GetSubElementValueAsVersion(ele, "TargetApi", false).ToString();
                pluginConfig.VersionStr = XElementExt.GetSubElementValueAsVersion(ele, "Version", false).ToString();
                pluginConfig.Architecture = XElementExt.GetSubElementValueAsEnum<CpuArchitecture>(ele, "Architecture", true);
                pluginConfig.AutoSelectPlugin = XElementExt.GetSubElementValueAsBool(ele, "AutoSelectPlugin", true, false);

                // Checks is optional. When it is absent, the plugin has no extra checks, and only
                // the built-in installation, architecture, API and signature rules apply.
                pluginConfig.CompatibilityChecks.Clear();
                XElement checksEle = XElementExt.GetSubElement(ele, checksEleName, true);
                if (checksEle == null)
                {
                    return pluginConfig;
                }

                // Element names are matched case-insensitively. Child elements with any other name
                // are skipped silently, not reported.
                foreach (XElement checkEle in checksEle.Elements())
                {
                    string typeName = checkEle.Name.ToString();

                    if (typeName.Equals(installedProductCheckEleName, StringComparison.OrdinalIgnoreCase))
                    {
                        InstalledProductCheck msi = new InstalledProductCheck();
                        msi.DeserializeData(checkEle);
                        pluginConfig.CompatibilityChecks.Add(msi);
                        continue;
                    }

                    if (typeName.Equals(executableCheckEleName, StringComparison.OrdinalIgnoreCase))
                    {
                        ExecutableCheck exe = new ExecutableCheck();
                        exe.DeserializeData(checkEle);
                        pluginConfig.CompatibilityChecks.Add(exe);
                        continue;
                    }

                    if (typeName.Equals(designerVersionCheckEleName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The designer check compares against this assembly's four-part file
                        // version, which the static constructor captures once.
                        DesignerVersionCheck designerVersionCheck = new DesignerVersionCheck(AssemblyVersion);
                        designerVersionCheck.DeserializeData(checkEle);
                        pluginConfig.CompatibilityChecks.Add(designerVersionCheck);
                        continue;
                    }
                }

                return pluginConfig;
            }
            catch (Exception e)
            {
                throw new Exception(Resources.YourPluginDeclarationsFileContainsMalformed + e.Message + ". You'll need to obtain a new copy of the plugin", e);
            }
        }

        /// <summary>
        ///  Collects all of the dlls in the directory of the PluginConfig file,
        ///  leaving out those whose name matches a declaration file.
        /// </summary>
        /// <returns>Enumeration of fileinfo not including the PluginConfig.xml file</returns>
        public IEnumerable<FileInfo> GetDllsToLoad()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(DirectoryPath);
            FileInfo[] dlls = FileHelper.GetFilesByExtension(directoryInfo, ".dll", SearchOption.TopDirectoryOnly);
            // A declaration is paired with a DLL by the declaration's name without its extension.
            // For example, "Foo.dll.xml" excludes "Foo.dll", while "Foo.xml" does not, because
            // "Foo" never equals "Foo.dll".
            string[] names = (from f in FileHelper.GetFilesByExtension(directoryInfo, ".xml", SearchOption.TopDirectoryOnly)
                              select Path.GetFileNameWithoutExtension(f.Name)).ToArray();

            return from d in dlls
                   where !names.Contains(d.Name, StringComparer.OrdinalIgnoreCase)
                   select d;
        }

        /// <summary>
        /// Create a list of PluginConfigs which the PluginManger can use
        /// to determine which version of several Plugins to load. 
        /// The list holds this plugin if it is installed and compatible,
        /// followed by the other versions that qualify, ordered by version.
        /// </summary>
        /// <returns>List of all plugins that can be loaded</returns>
        public List<PluginConfig> GetUpdateList()
        {
            List<PluginConfig> returnList = new List<PluginConfig>();

            // IsCompatible may run the checks here for the first time, with unsigned plugins
            // allowed.
            if (IsInstalled && IsCompatible)
            {
                returnList.Add(this);
            }

            if (OtherVersions == null)
            {
                return returnList;
            }

            // When this version is usable, only strictly newer versions are added, so older ones
            // are never offered as alternatives.
            if (IsInstalled && IsCompatible)
            {
                // add versions that are newer than this one
                List<PluginConfig> newer = OtherVersions
                    .Where(p => Version < p.Version)
                    .ToList();

                returnList.AddRange(newer);
            }
            else
            {
                // When this version is not usable, versions whose API is compatible with this one,
                // or that are newer, are offered instead. If none match, every other version is
                // offered so the caller still has candidates.
                List<PluginConfig> compatPlugins = OtherVersions
                    .Where(p => PluginManager.IsVersionCompatible(Version, p.Version) || Version < p.Version)
                    .ToList();

                returnList.AddRange(compatPlugins);

                // if no other versions are compatible, add the full list anyway

                if (compatPlugins.Count == 0)
                {
                    returnList.AddRange(OtherVersions);
                }
            }

            // The final list is ordered by version, not with this instance first. For example,
            // this at 2.0.0 with others 1.0.0 and 3.0.0 yields 2.0.0, 3.0.0 when this is usable,
            // and 3.0.0 alone when it is not.
            return returnList
                .OrderBy(p => p.Version)
                .ToList();
        }

        /// <summary>
        /// Determines whether the specified <see cref="PluginConfig"/>
        /// is the same plugin (name and version).
        /// </summary>
        /// <param name="other">The plugin config to compare against</param>
        /// <returns><c>true</c> if the specified plugin config is same plugin; otherwise, <c>false</c>.</returns>
        public bool IsSamePlugin(PluginConfig other)
        {
            if (!IsSamePluginName(other))
            {
                return false;
            }

            // Names must match first. The version comparison is delegated to FlexyEquals.
            return Version.FlexyEquals(other.Version);
        }

        /// <summary>
        /// Determines whether the other plugin is the same as the specified <see cref="PluginConfig"/>
        /// Same plugin name regardless of version.
        /// </summary>
        /// <param name="other"></param>
        /// <returns><c>true</c> if this instancespecified is the same plugin name as this instance; otherwise, <c>false</c>.</returns>
        public bool IsSamePluginName(PluginConfig other)
        {
            // Both company and name must match, ignoring case. Two nulls also compare equal here.
            if (string.Equals(CompanyName, other.CompanyName, StringComparison.OrdinalIgnoreCase))
            {
                return string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Determines if Pluing is compatible with the current environment by checking installation,
        /// architecture, target API and signature, then running each check in the CompatibilityChecks property.
        /// </summary>
        /// <param name="allowUnsignedPlugins">if set to <c>true</c> [allow unsigned plugins].</param>
        /// <returns><c>true</c> if this instance is compatible; otherwise, <c>false</c>.</returns>
        public bool RunCompatibilityChecks(bool allowUnsignedPlugins = true)
        {
            // The branches are tried in order and only the first failing basic rule is reported.
            // The product and custom checks run only when all basic rules pass.
            LastMessage = string.Empty;

            if (!IsInstalled)
            {
                LastMessage = Resources.ThePluginIsNotInstalledOnThisMachine;
                _isCompatible = false;
            }
            else if (Architecture == CpuArchitecture.x86 && Environment.Is64BitProcess)
            {
                LastMessage = Resources.ThePluginSupports32bitOnlyButYouAreRunningIn;
                _isCompatible = false;
            }
            else if (Architecture == CpuArchitecture.x64 && !Environment.Is64BitProcess)
            {
                LastMessage = Resources.ThePluginSupports64bitOnlyButYouAreRunningIn;
                _isCompatible = false;
            }
            else if (TargetApi == null)
            {
                LastMessage = string.Format(Resources.MissingTargetAPI);
                _isCompatible = false;
            }
            else if (!PluginManager.IsVersionCompatible(TargetApi, PluginManager.ApiVersion))
            {
                LastMessage = string.Format(Resources.ThePluginIsNotSupportedInThisVersion, TargetApi, PluginManager.ApiVersion);
                _isCompatible = false;
            }
            else if (!allowUnsignedPlugins && !IsSigned)
            {
                LastMessage = Resources.ThePluginHasNotBeenSignedCorrectly;
                _isCompatible = false;
            }
            else
            {
                _isCompatible = true;

                // CompatibilityChecks can be null, for example on an instance made by the copy
                // constructor, which does not create the list.
                if (CompatibilityChecks != null)
                {
                    IEnumerable<InstalledProductCheck> upgradeCodeChecks;
                    // The out sequence is a deferred query over CompatibilityChecks. It is
                    // re-evaluated in the Contains filter below, which excludes the grouped checks
                    // from the individual pass.
                    IEnumerable<IGrouping<Guid, InstalledProductCheck>> upgradeCodeChecksGrouped = GetUpgradeCodeChecksGroupByUpgradeCode(out upgradeCodeChecks);

                    // Upgrade-code checks sharing one upgrade code are alternatives: the group
                    // passes if any one of them passes. If the whole group fails, every member's
                    // message is appended.
                    foreach (IGrouping<Guid, InstalledProductCheck> g in upgradeCodeChecksGrouped)
                    {
                        // RunCheck is evaluated lazily by Any, so checks after the first passing
                        // one in a group are not run.
                        if (g.Any(p => p.RunCheck()))
                        {
                            continue;
                        }

                        _isCompatible = false;

                        foreach (InstalledProductCheck ipc in g)
                        {
                            LastMessage += ipc.LastMessage + Environment.NewLine;
                        }
                    }

                    // All remaining checks must pass individually. Each failure adds its own
                    // message on its own line.
                    foreach (IPluginCompatibilityCheck check in CompatibilityChecks.Where(c => !upgradeCodeChecks.Contains(c)))
                    {
                        if (!check.RunCheck())
                        {
                            _isCompatible = false;
                            LastMessage += check.LastMessage + Environment.NewLine;
                        }
                    }
                }
            }

            // get rid of errant /r/n at the end
            LastMessage = LastMessage.TrimEnd(null);
            return _isCompatible.Value;
        }

        internal IEnumerable<IGrouping<Guid, InstalledProductCheck>> GetUpgradeCodeChecksGroupByUpgradeCode(out IEnumerable<InstalledProductCheck> upgradeCodeChecks)
        {
            upgradeCodeChecks = CompatibilityChecks.OfType<InstalledProductCheck>()
                                                   .Where(ipc => ipc.Type == ProductCheckType.UpgradeCode);

            return upgradeCodeChecks.GroupBy(c => c.UpgradeCode);
        }

        /// <summary>
        /// Sets the other versions of this plugin.
        /// </summary>
        /// <param name="plugins">The plugins.</param>
        public void SetOtherVersionsList(List<PluginConfig> plugins)
        {
            if (plugins == null)
            {
                // A null input clears the list, and GetUpdateList then returns at most this
                // instance.
                OtherVersions = null;
            }
            else
            {
                // The current instance is excluded by reference, not by name and version. A
                // separate instance with the same version can still appear in the list.
                OtherVersions = plugins.Where(a =>
                                              {
                                                  if (a != this)
                                                  {
                                                      if (a.IsSamePluginName(this))
                                                      {
                                                          if (a.IsInstalled)
                                                          {
                                                              // Reading IsCompatible runs and caches each
                                                              // candidate's checks with unsigned plugins allowed.
                                                              // Only installed, compatible versions with the same
                                                              // company and name are kept.
                                                              return a.IsCompatible;
                                                          }
                                                      }
                                                  }

                                                  return false;
                                              })
                                       .ToList();
            }
        }

        #endregion Public Methods

        /// <summary>
        ///  Outputs the company name, plugin name and plugin version
        /// </summary>
        /// <returns>Company name, plugin name and version #.#.#</returns>
        public override string ToString()
        {
            // A null Version is left out, giving just "Company Name".
            string data = string.Format("{0} {1}", CompanyName, Name);

            if (Version != null)
            {
                data += " " + Version;
            }

            return data;
        }

        static PluginConfig()
        {
            global::System.Diagnostics.FileVersionInfo fvi = global::System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(PluginConfig).Assembly.Location);
            _assemblyVersion = string.Format("{0}.{1}.{2}.{3}", fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart, fvi.FilePrivatePart);
        }
    }
}
