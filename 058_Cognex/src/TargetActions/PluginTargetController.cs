/*
 * Describes one discovered target to the explorer host. The static constructor resolves the paths
 * of three tools from the same environment variable and a fourth from the directory of the
 * PluginConfig assembly, then builds five actions once for the whole process. Each executable
 * action is enabled only if its file existed when the type was initialized, so a tool installed
 * later stays disabled until the process restarts. Every constructor call fills in the target's
 * info and hands it the same five shared action objects.
 */
namespace TargetActions
{
    using System;
    using System.IO;
    using ImageResources;
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.Actions;
    using Cognex.Designer.Plugin;
    using Cognex.Designer.VisionPro.Shell.Editor;
    using Cognex.Designer.VisionPro.Shell.Properties;
    using Cognex.Explorer.Integration;
    using Cognex.Explorer.Common.Targets;

    internal class PluginTargetController : SingleTargetController
    {
        /// <summary>
        /// Set once in the static constructor and never recomputed; each path feeds both
        /// File.Exists and ExecutablePathFormat of its action.
        /// </summary>
        private static readonly string gigEConfigPath;

        private static readonly string commCardConfigPath;

        private static readonly string secondConfigPath;

        private static readonly string pluginConfiguratorPath;

        /// <summary>
        /// Shared by every instance: each constructor places these same references into its Actions
        /// array, so a change to one action shows on all targets.
        /// </summary>
        private static readonly ITargetAction gigEConfigAction;

        private static readonly ITargetAction commCardConfigAction;

        private static readonly ITargetAction secondConfigAction;

        private static readonly ITargetAction startAction;

        private static readonly ITargetAction pluginConfiguratorAction;

        public PluginTargetController(IDiscoveredTarget o) : base(o)
        {
            this.Info.DisplayType = Strings.StringLookup.nlV5E23d9(0);
            this.Info.UserVisibleAttributes.Add(Strings.StringLookup.nlV5E23d9(170), Strings.StringLookup.nlV5E23d9(188));
            this.Info.Icon = ImageLoader.CreateXImage(Strings.StringLookup.nlV5E23d9(198));
            // Array order sets the order of the actions, with startAction first; it is also the
            // only action marked IsDefault.
            this.Info.Actions = new[] { startAction, secondConfigAction, gigEConfigAction, commCardConfigAction, pluginConfiguratorAction };
        }

        /// <summary>
        /// Runs once before the first instance is built; an exception from any step here becomes a
        /// TypeInitializationException and leaves the type unusable for the rest of the process.
        /// </summary>
        static PluginTargetController()
        {
            // The same variable is read three times. If it is unset, the empty fallback makes
            // Path.Combine return just the second part, so File.Exists checks relative to the
            // current directory.
            string pathCommand = System.Environment.GetEnvironmentVariable(Strings.StringLookup.nlV5E23d9(228)) ?? "";
            gigEConfigPath = Path.Combine(pathCommand, Strings.StringLookup.nlV5E23d9(250));

            string pathCommPro = System.Environment.GetEnvironmentVariable(Strings.StringLookup.nlV5E23d9(228)) ?? "";
            commCardConfigPath = Path.Combine(pathCommPro, Strings.StringLookup.nlV5E23d9(302));

            string pathAllCam2 = System.Environment.GetEnvironmentVariable(Strings.StringLookup.nlV5E23d9(228)) ?? "";
            secondConfigPath = Path.Combine(pathAllCam2, Strings.StringLookup.nlV5E23d9(406));

            // This tool is looked for beside the PluginConfig assembly rather than under the
            // environment variable.
            pluginConfiguratorPath = Path.Combine(new FileInfo(typeof(PluginConfig).Assembly.Location).DirectoryName, Strings.StringLookup.nlV5E23d9(452));
            // Name, display name and description all take the same lookup entry, while the other
            // actions use Resources strings; IsEnabled is fixed at this moment.
            gigEConfigAction = new ExecutableTargetAction()
            {
                Name = Strings.StringLookup.nlV5E23d9(552),
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Strings.StringLookup.nlV5E23d9(552),
                Description = Strings.StringLookup.nlV5E23d9(552),
                AccessMode = TargetAccessMode.All,
                MultiTargetMode = MultiTargetMode.All,
                IsEnabled = System.IO.File.Exists(gigEConfigPath),
                ExecutablePathFormat = gigEConfigPath,
                Icon = ImageLoader.LoadBitmap(Strings.StringLookup.nlV5E23d9(578)),
            };

            commCardConfigAction = new ExecutableTargetAction()
            {
                Name = Strings.StringLookup.nlV5E23d9(612),
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Resources.CommCardConfig,
                Description = Resources.CognexCommCardConfigurator,
                AccessMode = TargetAccessMode.All,
                MultiTargetMode = MultiTargetMode.All,
                IsEnabled = System.IO.File.Exists(commCardConfigPath),
                ExecutablePathFormat = commCardConfigPath,
                Icon = ImageLoader.LoadBitmap(Strings.StringLookup.nlV5E23d9(656)),
            };

            secondConfigAction = new ExecutableTargetAction()
            {
                Name = Strings.StringLookup.nlV5E23d9(684),
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Resources.GigEConfig,
                Description = Resources.CognexGigEVisionConfigurator,
                AccessMode = TargetAccessMode.All,
                MultiTargetMode = MultiTargetMode.All,
                IsEnabled = System.IO.File.Exists(secondConfigPath),
                ExecutablePathFormat = secondConfigPath,
                Icon = ImageLoader.LoadBitmap(Strings.StringLookup.nlV5E23d9(708)),
            };

            // Unlike the other four, this action has no file check and is always enabled; its
            // EntryPoint is the location of the assembly that contains VProDevEnvControl.
            startAction = new XProcDocumentAction
            {
                Name = Strings.StringLookup.nlV5E23d9(728),
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Resources.Start,
                Description = Resources.StartVisionPro,
                EntryPoint = typeof(VProDevEnvControl).Assembly.Location,
                IsDefault = true,
                IsEnabled = true,
                Icon = ImageLoader.LoadBitmap(Strings.StringLookup.nlV5E23d9(742)),
            };

            pluginConfiguratorAction = new ExecutableTargetAction()
            {
                Name = Strings.StringLookup.nlV5E23d9(764),
                UniqueId = Guid.NewGuid().ToString(),
                DisplayName = Cognex.Designer.VisionPro.Shell.Properties.Resources.ProjectPluginConfigurator,
                Description = Cognex.Designer.VisionPro.Shell.Properties.Resources.AddOrRemovePluginsToBeUsedByAProject,
                AccessMode = TargetAccessMode.All,
                MultiTargetMode = MultiTargetMode.All,
                IsEnabled = System.IO.File.Exists(pluginConfiguratorPath),
                ExecutablePathFormat = pluginConfiguratorPath,
                Icon = ImageLoader.LoadBitmap(Strings.StringLookup.nlV5E23d9(818)),
            };
        }
    }
}
