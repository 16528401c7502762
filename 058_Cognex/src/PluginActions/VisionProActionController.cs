/*
 * Builds, once per process, the actions this controller exposes: four launch external executables,
 * and one is the default document action whose entry point is the assembly holding
 * VProDevEnvControl. Each executable path comes from the ProgramFiles environment variable or from
 * the folder of the assembly containing PluginConfig. Each executable action is enabled only if
 * its file existed when the type was initialized. The actions are public static fields, so every
 * caller shares the same instances.
 */
using Cognex.Explorer.Integration;
using System;
using System.IO;
using Cognex.Explorer.Common.Actions;
using System.Windows.Media.Imaging;
using System.Reflection;
using Cognex.Explorer.Common;
using Cognex.Designer.Plugin;
using Cognex.Designer.VisionPro.Shell.Editor;
using Properties = Cognex.Designer.VisionPro.Shell.Properties;

namespace PluginActions
{
    internal class VisionProActionController : SingleTargetController
    {
        /// <summary>
        /// Static field initializers run before this body, so the path fields below are already set
        /// when File.Exists reads them. The existence checks happen only here, so a tool installed
        /// later is not seen by them.
        /// </summary>
        static VisionProActionController()
        {
            // Guid.NewGuid gives every action a new UniqueId on each run, so only Name stays the
            // same between runs.
            ExecuteAction = new ExecutableTargetAction()
            {
                Name = "VPro.Execute",
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Properties.Resources.VojPXchVB(),
                Description = Properties.Resources.ejK6MFnYe(),
                AccessMode = TargetAccessMode.ReadWrite,
                MultiTargetMode = MultiTargetMode.Single,
                IsEnabled = File.Exists(GigECfgFileProgram),
                ExecutablePathFormat = GigECfgFileProgram,
                Icon = LoadIcon("pack://application:,,,/Cognex.Designer.VisionPro.Shell;component/Resources/LaunchCCG.png")
            };

            GigEConfigAction = new ExecutableTargetAction()
            {
                Name = "VPro.GigEConfig",
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Properties.Resources.GigEConfig,
                Description = Properties.Resources.Y734YOFyb(),
                AccessMode = TargetAccessMode.ReadWrite,
                MultiTargetMode = MultiTargetMode.Single,
                IsEnabled = File.Exists(gigEConfigPath),
                ExecutablePathFormat = gigEConfigPath,
                Icon = LoadIcon("pack://application:,,,/Cognex.Designer.VisionPro.Shell;component/Resources/GigEConfig.png")
            };

            // Unlike the other actions, its display name and description are literal strings, not
            // taken from Properties.Resources.
            SettingsAction = new ExecutableTargetAction()
            {
                Name = "VproSetting",
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = "VproSetting",
                Description = "VproSetting",
                AccessMode = TargetAccessMode.ReadWrite,
                MultiTargetMode = MultiTargetMode.Single,
                IsEnabled = File.Exists(pluginConfigstring),
                ExecutablePathFormat = pluginConfigstring,
                Icon = LoadIcon("pack://application:,,,/Cognex.Designer.VisionPro.Shell;component/Resources/Setting.png")
            };

            // Enabled only when PluginConfigurator.exe is in the same folder as the assembly that
            // contains PluginConfig.
            PluginConfiguratorAction = new ExecutableTargetAction()
            {
                Name = "PluginConfigurator",
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Properties.Resources.ProjectPluginConfigurator,
                Description = Properties.Resources.xKbsjS4KT(),
                AccessMode = TargetAccessMode.ReadWrite,
                MultiTargetMode = MultiTargetMode.Single,
                IsEnabled = File.Exists(pluginConfiguratorPath),
                ExecutablePathFormat = pluginConfiguratorPath,
                Icon = LoadIcon("pack://application:,,,/Cognex.Designer.VisionPro.Shell;component/Resources/Project_Plugin_Configurator.png")
            };

            // This is the default document 
            DocumentAction = new XProcDocumentAction()
            {
                Name = "CognexDesignerXProcDocument",
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Properties.Resources.Start,
                Description = Properties.Resources.TlQDmyQVw(),
                EntryPoint = typeof(VProDevEnvControl).Assembly.Location,
                IsDefault = true,
                IsEnabled = true,
                Icon = LoadIcon("pack://application:,,,/Cognex.Designer.VisionPro.Shell;component/Resources/Structured.png")
            };
        }

        /// <summary>
        /// If ProgramFiles is unset, Path.Combine with an empty string gives the relative path
        /// "VisionPro\GigE Config\vpro.GigEConfig.exe", which File.Exists resolves against the
        /// current working directory.
        /// </summary>
        private static readonly string GigECfgFileProgram = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles") ?? "", "VisionPro\\GigE Config\\vpro.GigEConfig.exe");

        public static ExecutableTargetAction SettingsAction;
        public static ExecutableTargetAction ExecuteAction;
        public static ExecutableTargetAction GigEConfigAction;
        public static ExecutableTargetAction PluginConfiguratorAction;
        /// <summary>
        /// Set in the static constructor with IsDefault true and always enabled, with no file
        /// check.
        /// </summary>
        public static XProcDocumentAction DocumentAction;

        static string pluginConfigstring = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles") ?? "", "Plugin Configurator\\visionPro.plugin.configurator.exe");
        static string gigEConfigPath = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles") ?? "", "VisionPro\\bin\\GigEConfig.exe");
        /// <summary>
        /// Uses the folder of the assembly holding PluginConfig instead of ProgramFiles, so the
        /// result moves with wherever that assembly is loaded from.
        /// </summary>
        static string pluginConfiguratorPath = Path.Combine(new FileInfo(typeof(PluginConfig).Assembly.Location).DirectoryName, "PluginConfigurator.exe");

        private static BitmapSource LoadIcon(string name)
        {
            // The direct cast throws InvalidCastException if the returned object is not a
            // BitmapSource, while null passes through. Because this runs from the static
            // constructor, such an exception would surface as TypeInitializationException and
            // leave the type unusable.
            return (BitmapSource)IconResources.ynNJ7PwDNOctN6QEUK.etY2IcRvA(name);
        }
    }
}
