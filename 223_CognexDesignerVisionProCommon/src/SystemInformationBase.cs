/*
 * Reports the VisionPro host's name, versions, loaded assemblies and enabled feature names.
 * Derived classes supply the system assemblies and any extra feature names. Feature checks look at
 * a fixed built-in list and then at the subclass list, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class SystemInformationBase : ISystemInformation, IApplicationNameProvider
    {
        /// <summary>
        /// Every instance reports these names as supported, whatever the subclass adds; because
        /// matching ignores case, "discovery" matches "Discovery".
        /// </summary>
        private readonly string[] featuresEnabledByDefault =
        {
            "AppComposeArea",
            "AppVerifyArea",
            "AppDeployArea",
            "Discovery",
            "UnitConversion",
            "EveryPlugin",
            "Sequences",
            "RuntimeOperatorList",
            "FeatureModel",
            "PerformanceModeNormal",
            "LiveImageView",
            "ResultView",
            "CalibrationPointMark",
            "NewGuiFramework"
        };

        private Assembly executingAssembly;
        private IEnumerable<Assembly> pluginAssemblies;
        private readonly Version apiVersion;
        private readonly string displayVersion;

        public abstract IEnumerable<Assembly> SystemAssemblies { get; }

        public Assembly ExecutingAssembly
        {
            get => executingAssembly;
            set => executingAssembly = value;
        }

        public IEnumerable<Assembly> PluginAssemblies
        {
            get => pluginAssemblies;
            set => pluginAssemblies = value;
        }

        public Version ApiVersion => apiVersion;

        /// <summary>
        /// The sequence lists system assemblies, then the executing assembly, then plugin
        /// assemblies; a null PluginAssemblies adds an empty tail instead of throwing.
        /// </summary>
        public IEnumerable<Assembly> Assemblies => SystemAssemblies.Concat(new[] { ExecutingAssembly })
                                                                   .Concat( PluginAssemblies ?? new Assembly[]{});

        public string DisplayVersion => displayVersion;

        public string Name => "VisionPro";

        public string VPDLVersion {
            get {
                return PluginManager.CurrentSettings?.PluginsToLoad.Any(p => p.Name.Contains("Cognex.VPRDeveloper.VisionProDesigner")) ?? false
                           ? PluginManager.CurrentSettings.PluginsToLoad.FirstOrDefault(p => p.Name.Contains("Cognex.VPRDeveloper.VisionProDesigner")).VersionStr
                           : "1.0.0.0";
            }
        }

        /// <summary>
        /// This is null when VisionPro9xVersion is null.
        /// </summary>
        public string VisionProVersion => VisionProDependency.VisionPro9xVersion?.ToString();
        public string VisionProSupplementVersion => VisionProDependency.GetVisionProSupplementaryVersion();

        public bool IsFeatureSupported(string featureName)
        {
            // The built-in list is checked first; a null AdditionalFeatures means only built-in
            // names pass. For example, "sequences" returns true through the built-in list.
            return featuresEnabledByDefault.Contains(featureName, StringComparer.OrdinalIgnoreCase)
                || AdditionalFeatures != null && AdditionalFeatures.Contains(featureName, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// These are the subclass-specific feature names; a null value is allowed and means there
        /// are none.
        /// </summary>
        protected abstract string[] AdditionalFeatures { get; }
    }
}
