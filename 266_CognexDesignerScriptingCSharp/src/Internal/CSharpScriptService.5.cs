/*
 * Project-level service that owns the C# script settings, loads their default reference assemblies
 * into the type provider and drives the background compiler through the service lifecycle. OnStart
 * supplies settings if none were loaded and repairs stale rooted reference paths. It then loads
 * each reference, subscribes to the compiler's CompilationCompleted and CompileNotNeeded events
 * and starts the compiler. Either event sets a completion flag that ends a polling task, which is
 * exposed through GetBackgroundLoadingTask. OnStop detaches both handlers and stops the compiler.
 */
using System;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.Internal.DesignTimeAssemblyLoading;
using Cognex.Designer.Scripting.CSharp.Properties;
using TypeName = Cognex.Designer.Core.TypeNameAttribute;
using Layer = Cognex.Designer.Core.ObjectModel.Internal.LayerAttribute;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Holds the methods required to invoke C# compilation on DesTM.
    /// </summary>
    [TypeName("CSharpScriptService")]
    [Layer(ApplicationLayer.MainModelServices, 0d)]
    public class CSharpScriptService : ProjectComponentContainerService, ICSharpScriptService, IProjectSettingHost, IBackgroundLoadingService
    {
        public const string RegisteredName = nameof(CSharpScriptService);

        private readonly CSharpBackgroundCompiler _backgroundCompiler;
        private readonly IStartupInfo _startupInfo;
        private readonly ICSharpTypeProvider _typeProvider;

        // Fields related to active documents compilation completion.
        private bool _activeDocumentsScriptsCompileIsDone;
        /// <summary>
        /// Null until OnStart runs; GetBackgroundLoadingTask substitutes a completed task in the
        /// meantime.
        /// </summary>
        private Task _backgroundTask;

        public CSharpScriptService(IStartupInfo startupInfo, IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration,
            ICSharpTypeProvider typeProvider, CSharpBackgroundCompiler backgroundCompiler) :
            base(projectSource, projectOverrideConfiguration)
        {
            _startupInfo = startupInfo;
            _typeProvider = typeProvider;
            _backgroundCompiler = backgroundCompiler;
        }

        /// <summary>
        /// Stays null until it is loaded with the project or created by OnNewProjectStarted or
        /// OnStart.
        /// </summary>
        [Saved]
        public CSharpScriptSettings Settings { get; set; }

        /// <inheritdoc />
        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        
        void BackgroundCompiler_CompilationCompleted(object sender, CompileResultsEventArgs e)
        {
            _activeDocumentsScriptsCompileIsDone = true;
        }


        /// <summary>
        /// This handler is needed as well as the completed one: without it, a start where nothing
        /// needs compiling would leave the polling task looping forever.
        /// </summary>
        void BackgroundCompiler_CompileNotNeeded(object sender, EventArgs e)
        {
            _activeDocumentsScriptsCompileIsDone = true;
        }

        /// <inheritdoc />
        protected override string GetServiceName()
        {
            return nameof(CSharpScriptService);
        }

        /// <inheritdoc />
        protected override void OnEnabled()
        {
            base.OnEnabled();

            // Only the "noscripts" startup option stops the compiler here; without that option the
            // method returns right after the base call.
            if (!_startupInfo.Exists("noscripts"))
                return;

            _backgroundCompiler.Stop();
        }

        /// <inheritdoc />
        protected override void OnNewProjectStarted()
        {
            if (Settings == null)
            {
                // A new project gets ScriptReferenceResolver.DefaultReferences, and the
                // constructor removes duplicates from them.
                Settings = new CSharpScriptSettings(ScriptReferenceResolver.DefaultReferences);
            }
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            base.OnStart();

            if (Settings == null)
            {
                // Unlike the new-project case, this fallback has no references, so
                // DefaultReferences reads as an empty array and the loading loop below does
                // nothing.
                Settings = new CSharpScriptSettings();
            }

            // Runs before loading so that the type provider receives the repaired paths, not the
            // stale ones.
            EnsureDefaultReferencedAssembliesExist();

            foreach (string reference in Settings.DefaultReferences)
            {
                _typeProvider.LoadAssembly(reference, @"CSharpScriptService.OnStart", true);
            }

            // Handlers are attached before Start so that a completion raised as soon as the
            // compiler starts is not missed.
            _backgroundCompiler.CompilationCompleted += BackgroundCompiler_CompilationCompleted;
            _backgroundCompiler.CompileNotNeeded += BackgroundCompiler_CompileNotNeeded;

            _backgroundCompiler.Start();
            // Polls every 300 ms instead of awaiting the events, so the task ends up to 300 ms
            // after either handler sets the flag, and it keeps looping if neither event fires.
            _backgroundTask = Task.Run(async () =>
            {
                while (!_activeDocumentsScriptsCompileIsDone)
                {
                    await Task.Delay(300);
                }
            });
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
            _backgroundCompiler.CompilationCompleted -= BackgroundCompiler_CompilationCompleted;
            _backgroundCompiler.CompileNotNeeded -= BackgroundCompiler_CompileNotNeeded;
            _backgroundCompiler.Stop();
        }

        private void EnsureDefaultReferencedAssembliesExist()
        {
            // Rooted references whose file no longer exists are resolved again.
            // References that cannot be resolved are kept as they were.
            var resolvedDefaultReferenced = Settings.DefaultReferences;
            // DefaultReferences returns a copy, so the repaired list has to be written back
            // through the setter at the end.
            var updatedReferences = new System.Collections.Generic.List<string>();
            foreach (var reference in resolvedDefaultReferenced)
            {
                var resolvedPath = reference;

                // Only missing files with absolute paths are resolved again; relative references
                // pass through unchanged. For example, an absent "C:\old\A.dll" becomes the
                // resolver's result, or stays "C:\old\A.dll" if the resolver returns null or
                // empty.
                if (!File.Exists(resolvedPath) && Path.IsPathRooted(resolvedPath))
                {
                    resolvedPath = ScriptReferenceResolver.ResolveReference(resolvedPath);

                    if (string.IsNullOrEmpty(resolvedPath))
                        resolvedPath = reference;
                }

                updatedReferences.Add(resolvedPath);
            }
            // The setter removes duplicates, so two stale references that resolve to the same path
            // collapse into one entry.
            Settings.DefaultReferences = updatedReferences.ToArray();
        }

        /// <inheritdoc />
        public string GetName()
        {
            return GetServiceName();
        }

        /// <inheritdoc />
        public bool IsBackgroundTaskComplete()
        {
            return _activeDocumentsScriptsCompileIsDone;
        }

        /// <inheritdoc />
        public Task GetBackgroundLoadingTask()
        {
            return _backgroundTask ?? Task.CompletedTask;
        }
    }
}
