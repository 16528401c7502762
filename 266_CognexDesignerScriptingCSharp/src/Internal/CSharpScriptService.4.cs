using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// The ScriptService is used to trigger the compilation of the scripts.
    /// </summary>
    [TypeName("CSharpScriptService")]
    [Layer(ApplicationLayer.Service, 0d)]
    public partial class CSharpScriptService : ProjectComponentContainerService, ICSharpScriptService, IProjectSettingHost
    {
        #region Settings

        /// <summary>
        /// Gets the settings of the script service.
        /// </summary>
        [Saved]
        public CSharpScriptSettings Settings { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the project settings of this instance.
        /// </summary>
        /// <returns></returns>
        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        #endregion

        #region ProjectComponentContainerService

        /// <summary>
        /// Starts scripting service.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Settings may be absent when nothing was saved; it must exist before
            // UpdateDefaultReferences reads it.
            if (this.Settings == null)
                this.Settings = new CSharpScriptSettings();

            UpdateDefaultReferences();

            this.backgroundCompiler.Start();

            // Compile() is a Rx sequence filtered lazily, so only results with at least one error
            // reach the startup log; an empty Errors array counts as success.
            var results = this.backgroundCompiler.Compile().Where(c => c.Errors != null && c.Errors.Length > 0);

            // Default references are loaded into the type provider after the background compiler
            // has already started and compiled, so code assistance gets them regardless of compile
            // outcome.
            string[] additionalUrls = Settings.DefaultReferences;
            foreach (var url in additionalUrls)
                this.typeProvider.LoadAssembly(url, "DefaultReferences", true);

            foreach (var result in results)
            {
                Cognex.Designer.Core.SystemLog.LogStartupError(
                    string.Format("Script {0} ({1}) has compile errors", result.ScriptableObject.Handle.Name, result.ScriptId),
                    new CSharpScriptCompileException(result.Errors),
                    "C# compile error");
            }
        }


        /// <summary>
        /// Rewrites Settings.DefaultReferences so every entry stays in place and in order; only
        /// rooted paths that no longer exist are re-resolved.
        /// </summary>
        private void UpdateDefaultReferences()
        {
            List<string> references = new List<string>();
            foreach (string default_reference in Settings.DefaultReferences)
            {
                string reference = default_reference;
                // Relative names (not found as files) are kept unchanged, since only rooted paths
                // are passed to the resolver.
                if (!File.Exists(reference))
                {
                    if (Path.IsPathRooted(reference))
                    {
                        reference = ScriptReferenceResolver.ResolveReference(reference);
                        // If the resolver finds nothing, the saved path is kept rather than
                        // dropped, so the list never shrinks.
                        if (string.IsNullOrEmpty(reference))
                        {
                            reference = default_reference;
                        }
                    }
                }

                references.Add(reference);
            }

            Settings.DefaultReferences = references.ToArray();
        }

        /// <summary>
        /// Stop the background compiler.
        /// </summary>
        protected override void OnStop()
        {
            this.backgroundCompiler.Stop();
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Must return the nested services interface type for this service.</remarks>
        protected override string GetServiceName()
        {
            return typeof(ICSharpScriptService).Name;
        }

        /// <summary>
        /// Executed when this instance is enabled.
        /// </summary>
        protected override void OnEnabled()
        {
            base.OnEnabled();

            // In edit mode the compiler started by OnStart is stopped again when the service is
            // enabled.
            if (this.startupInfo.Exists(KnownStartupInfo.EditModeActive))
            {
                this.backgroundCompiler.Stop();
            }
        }

        #endregion

        /// <summary>
        /// Called if a new project is started.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // Saved settings from a loaded project take precedence; only a missing value gets the
            // resolver defaults.
            if (Settings == null)
            {
                Settings = new CSharpScriptSettings(ScriptReferenceResolver.DefaultReferences);
            }
        }
    }
}
