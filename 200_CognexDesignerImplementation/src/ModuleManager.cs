using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Plugin;
using NLog;

namespace Cognex.Designer.Implementation
{
    using Profiler = Cognex.Designer.Core.Internal.Process.Profiler; // the namespace Cognex.Designer.Profiler would hide it
    /// <summary>
    /// Adds and initializes bundled designer plug-ins.
    /// </summary>
    public class ModuleManager : IModuleManager
    {
        /// <summary>
        /// Plug-in modules which have been activated.
        /// </summary>
        private readonly List<AddinModule> activatedModules = new List<AddinModule>();

        /// <summary>
        /// Profile assemblies
        /// </summary>
        private readonly IEnumerable<AssemblyName> profileAssemblies;

        /// <summary>
        /// Plug-in modules which are ready to be activated. 
        /// </summary>
        private List<AddinModule> enabledModules = new List<AddinModule>();

        /// <summary>
        /// Set of file names of all plug-in modules which are loaded. Does not take into account file paths (ignores case sensitivity).
        /// </summary>
        private HashSet<string> loadedPluginAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// System log instance.
        /// </summary>
        private static readonly Logger log = SystemLog.GetLogger("Cognex.Designer.Implementation.ModuleManager");

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleManager"/> class.
        /// </summary>
        /// <param name="binDirectory">
        /// Bin directory to perform a search in.
        /// </param>
        /// <param name="profileAssemblies">
        /// User provided list of assemblies to consider as plug-ins.
        /// </param>
        /// <param name="profilePlugins">
        /// User provided list of plug-ins to consider (available via plugins.config)
        /// </param>
        public ModuleManager(string binDirectory, IReadOnlyCollection<AssemblyName> profileAssemblies,
            IEnumerable<PluginConfig> profilePlugins)
        {
            // Kept for CheckInitialization, which reports expected assemblies by name even when no
            // matching file was found.
            this.profileAssemblies = profileAssemblies;

            // The bin directory is scanned first, so its files claim their file names before
            // plug-in folders; a later file with the same name is then skipped with a warning.
            this.LoadAssemblies(binDirectory, profileAssemblies);
            this.LoadPluginAssemblies(profilePlugins);
        }

        /// <summary>
        /// This event is triggered when all plug-in modules have been initialized and may be activated safely.
        /// </summary>
        public event EventHandler ModulesInitialized;

        /// <inheritdoc />
        public AddinModule[] ActivatedModules => this.activatedModules.ToArray();

        /// <inheritdoc />
        public AddinModule[] EnabledModules
        {
            get => this.enabledModules.ToArray();

            // Replaces the list with a copy, so later changes to the passed array do not affect
            // it.
            internal set => this.enabledModules = value.ToList();
        }

        /// <inheritdoc />
        public ModuleLoadInfo[] CheckInitialization()
        {
            var results = new Dictionary<string, ModuleLoadInfo>();

            // report all expected assemblies which have not been loaded
            IEnumerable<string> names = this.profileAssemblies
                .Select(x => x.Name + ".dll")
                .Except(this.loadedPluginAssemblies);

            foreach (var name in names)
            {
                var info = new ModuleLoadInfo();

                info.Name = name;
                info.ErrorMessage = "Could not find assembly";

                results.Add(name, info);
            }

            // Iterates over a copy because failed modules are removed from the list inside the
            // loop.
            foreach (var module in this.enabledModules.ToArray())
            {
                bool initialized = false;
                var info = new ModuleLoadInfo();

                try
                {
                    log.Info("Initializing module component: {0}", module.Name);

                    initialized = module.CheckInitialization();
                }
                catch (Exception ex)
                {
                    var message = "Error occurred while initializing Designer Module. Name = " + module.Name;
                    SystemLog.LogStartupError(message, ex, module.Name);

                    info.ErrorMessage = ex.Message;
                }

                // A module that threw keeps initialized false and its exception message; one that
                // just returned false is reported with an empty message.
                if (!initialized)
                {
                    info.Name = module.Name;
                    this.enabledModules.Remove(module);

                    // A module whose name matches a "could not find" entry keeps that earlier
                    // entry instead of adding a second.
                    if (!results.ContainsKey(info.Name))
                    {
                        results.Add(info.Name, info);
                    }
                }
            }

            return results.Values.ToArray();
        }

        /// <inheritdoc />
        public void CompleteInitialization(IEnumerable<string> availableFeatures = null)
        {
            // Runs only over modules that passed CheckInitialization, so it should be called after
            // it.
            foreach (var module in this.enabledModules)
            {
                log.Debug("FindAddins: {0}", module.Name);

                Profiler.Start("FindAddins");
                module.FindAddins(availableFeatures);
                // Every enabled module's library is made resolvable, including modules that are
                // not activated below.
                SystemTypeResolver.Add(module.Library);
                Profiler.Stop("FindAddins");

                // Modules with no components or services are still activated when they are
                // development-only or named "...Ui", which in run-time mode were already dropped
                // at load.
                if (module.Components.Count > 0 || module.Services.Count > 0 || module.DevelopmentModeOnly
                    || module.Name.EndsWith("Ui"))
                {
                    this.activatedModules.Add(module);
                }
            }

            // Raised once after all modules are found, so handlers see the complete activated
            // list.
            this.OnModulesInitialized();
        }

        /// <summary>
        /// Trigger the <see cref="ModulesInitialized"/> event if subscribed.
        /// </summary>
        protected virtual void OnModulesInitialized()
        {
            this.ModulesInitialized?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks whether the companion file of the assembly is missing
        /// from the directory of the assembly.
        /// </summary>
        /// <param name="path">
        /// Path to an assembly.
        /// </param>
        /// <returns>
        /// True if no companion file exists beside the assembly.
        /// </returns>
        private bool PathNotFoundInBinDirectory(string path)
        {
            // Example: "C:\bin\Foo.dll" looks for "C:\bin\Foo.isp".
            return !File.Exists(Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".isp"));
        }

        /// <summary>
        /// Scans <paramref name="pluginPaths"/> for assemblies
        /// and tries to register them.
        /// </summary>
        /// <param name="pluginPaths">
        /// Path list to activate.
        /// </param>
        private void LoadPluginAssemblies(IEnumerable<PluginConfig> pluginPaths)
        {
            log.Info("Loading plug-ins from");

            foreach (var path in pluginPaths)
            {
                var files = Cognex.Designer.Utils.IO.FileHelper.GetFilesByExtension(path.DirectoryPath, ".dll", SearchOption.TopDirectoryOnly);

                var assemblies = files.Select(file => file.FullName).ToArray();

                foreach (var assembly in assemblies)
                {
                    this.TryAddPlugin(assembly, path.Name);
                }
            }
        }

        /// <summary>
        /// Scans <paramref name="directory"/> for assembly files which are identified in <paramref name="assemblies"/>
        /// and tries to register them.
        /// </summary>
        /// <param name="directory">
        /// Path to bin directory
        /// </param>
        /// <param name="assemblies">
        /// Assembly file paths to activate
        /// </param>
        private void LoadAssemblies(string directory, IReadOnlyCollection<AssemblyName> assemblies)
        {
            log.Info("Loading assemblies");
            
            string[] files = Directory.GetFiles(directory, "*.dll");
            
            foreach (string file in files)
            {
                // Name match is case-sensitive here, unlike the loaded-name set; the full identity
                // check below also requires version, culture and public key token to agree.
                var assemblyName = assemblies
                    .FirstOrDefault(x => x.Name.Equals(Path.GetFileNameWithoutExtension(file)));

                if (assemblyName != null && AssemblyName.GetAssemblyName(file).FullName.Equals(assemblyName.FullName))
                { 
                    this.TryAddPlugin(file, "(Default Assemblies)");
                }
            }
        }

        /// <summary>
        /// Try to register the plug-in with the given file name.
        /// </summary>
        /// <param name="file">
        /// The file to register.
        /// </param>
        /// <param name="providerName">
        /// Name of other profile information.
        /// </param>
        private void TryAddPlugin(string file, string providerName)
        {
            // A file with a companion ".isp" file beside it is never registered, even if it is an
            // expected assembly.
            if (!this.PathNotFoundInBinDirectory(file))
            {
                return;
            }

            // Duplicates are matched by file name only, ignoring case and folder, so two folders
            // cannot both supply the same library.
            if (this.loadedPluginAssemblies.Contains(Path.GetFileName(file)))
            {
                log.Warn("{0} is not available anymore. Please update your profile.", file);

                return;
            }

            try
            {
                var fileInfo = new FileInfo(file);

                // Load the module into the catalog
                this.loadedPluginAssemblies.Add(fileInfo.Name); // must occur before the next step to break initialization cycles

                log.Debug("Trying to add assembly: {0}", file);

                Profiler.Start("AddinModule");
                var module = new AddinModule(providerName, file);
                Profiler.Stop("AddinModule");

                bool isUiModule = Path.GetFileNameWithoutExtension(fileInfo.Name).EndsWith("Ui");

                // Development-only and "Ui" modules are still constructed and counted as loaded in
                // run-time mode, so CheckInitialization does not report them as missing; they are
                // only left out of the enabled list.
                if (HostEnvironment.RunTimeMode && (module.DevelopmentModeOnly || isUiModule))
                {
                    log.Info("Skipping module in run-time mode: {0}", file);
                }
                else
                {
                    this.enabledModules.Add(module);
                }
            }
            catch (Exception ex)
            {
                // Load failures are swallowed after logging, and the file name is removed from the
                // loaded set, so a failed expected assembly is reported as "Could not find assembly".
                log.DebugException("Could not load plug-in module " + file, ex);
                this.loadedPluginAssemblies.Remove(Path.GetFileName(file));
            }
        }
    }
}
