using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Common
{
    /// <summary>
    /// Provides system information about the installed components of Cognex VisionPro® Designer.
    /// </summary>
    public abstract class SystemInformationBase : ISystemInformation, IApplicationNameProvider
    {
        /// <summary>
        /// Used for backward compatible naming
        /// </summary>
        private readonly string[] legacyKnownFeatureNames = { "IScriptingSystemInformation", "IDesigner", "IScriptingAlgorithm", "IDiscoverability", "SystemInformation", "SystemInformationBase", "SystemInformation9xBase", "VisionProSystemInformationBase", "VProSystemInformationBase", "IB48ScriptRuntime", "IScriptingTransform_B48", "LegacyFeature12", "LegacyFeature13" };

        /// <summary>
        /// Provides the additional features
        /// </summary>
        protected abstract string[] AdditionalFeatures { get; }

        /// <summary>
        /// List of assemblies introduced by the plugins
        /// </summary>
        private IEnumerable<Assembly> pluginAssemblies;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemInformationBase"/> class.
        /// </summary>
        protected SystemInformationBase()
        {
            // The adapter version comes from the informational version attribute of this base
            // assembly, not of a derived class, and construction fails if it is absent or empty.
            string displayVersion = typeof(SystemInformationBase).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;

            if (string.IsNullOrEmpty(displayVersion))
                throw new Exception("Internal Error: Unable to determine adapter version.");

            DisplayVersion = displayVersion;
            ApiVersion = PluginManager.ApiVersion;
        }

        /// <summary>
        /// Gets the installed system assemblies.
        /// </summary>
        public abstract IEnumerable<Assembly> SystemAssemblies { get; }

        /// <summary>
        /// Gets the assembly reference from executing assembly.
        /// </summary>
        public Assembly ExecutingAssembly { get; set; }

        /// <summary>
        /// Gets or sets the assemblies of the plugins.
        /// </summary>
        public IEnumerable<Assembly> PluginAssemblies 
        { 
            get => pluginAssemblies;
            set => pluginAssemblies = value;
        }

        /// <summary>
        /// Gets the supported plugin api version
        /// </summary>
        public Version ApiVersion { get; }

        /// <summary>
        /// Return all external assemblies required by the Cognex.Designer.VisionPro.Common.
        /// </summary>
        public IEnumerable<Assembly> Assemblies => SystemAssemblies.Concat(new[] { ExecutingAssembly }).Concat(PluginAssemblies ?? new Assembly[0]);

        public string DisplayVersion { get; }

        public string Name => "VisionPro Designer";

        /// <summary>
        /// Reports "(Not Installed)" when no settings exist or no plugin to load has "Cognex.DL" in
        /// its name. Otherwise it gives the version string of the first such plugin. The check
        /// casts the settings to ProjectPluginSettings, so other settings types throw here.
        /// </summary>
        public string VPDLVersion => PluginManager.CurrentSettings == null || !((ProjectPluginSettings)PluginManager.CurrentSettings).PluginsToLoad.Any(p => p.Name.Contains("Cognex.DL")) ?
                          "(Not Installed)" :
                         PluginManager.CurrentSettings.PluginsToLoad.FirstOrDefault(p => p.Name.Contains("Cognex.DL"))?.VersionStr;
        public string VisionProVersion => VisionProDependency.VisionPro9xVersion?.ToString();

        public string VisionProSupplementVersion => VisionProDependency.GetVisionProSupplementaryVersion();

        /// <summary>
        /// Matching ignores case. Legacy names are always supported, so existing callers that ask
        /// by old names keep working.
        /// </summary>
        public bool IsFeatureSupported(string featureName)
        {
            if (legacyKnownFeatureNames.Contains(featureName, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }

            // A null AdditionalFeatures means no extra features rather than an error.
            return (AdditionalFeatures?.Contains(featureName, StringComparer.OrdinalIgnoreCase) ?? false);
        }
    }
}
