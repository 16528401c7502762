#pragma warning disable 1591

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Core.Internal;
	using Cognex.Diagnostics;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
	using System.IO;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// <para>CSharpScriptService Description.</para>
	/// </summary>
	[Layer(ApplicationLayer.Service02)]
    [TypeName("CSharpScriptService")]
	public partial class CSharpScriptService : ProjectComponentContainerService, ICSharpScriptService, IProjectSettingHost
	{
        
        #region Properties

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        [Saved]
        public CSharpScriptSettings Settings { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <returns>Project's settings.</returns>
        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        /// <summary>
        ///   <para>Returns the name of the service.</para>
        /// </summary>
        protected override string GetServiceName()
        {
            return Resources.CSharpScriptServiceServiceName;
        }

        /// <summary>
        /// Called when the service is enabled.
        /// </summary>
        protected override void OnEnabled()
        {
            base.OnEnabled();

            // If the designer is trying to load a project from a test tool that does not have a UI,
            // we do not want to start the proper compilation
            if (startupInfo.Exists(Resources.NoUIFlag))
            {
                // With the no-UI flag set, compilation is stopped and the method returns early.
                backgroundCompiler.Stop();
                return;
            }
            
        }

        /// <summary>
        /// Raised when a new project has been opened.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            if (Settings == null)
            {
                // New projects start with the resolver's default reference list.
                Settings = new CSharpScriptSettings(ScriptReferenceResolver.DefaultReferences);
            }
        }

        /// <summary>
        /// Called when the application has finished loading and initialization.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // For older projects that do not have the C# specific resources
            if (this.Settings == null)
            {
                // Older projects get empty settings here rather than the defaults given to new
                // projects, so they load no default references.
                this.Settings = new CSharpScriptSettings();
            }

            // References must be normalised before the loop below, so the type provider loads the
            // resolved paths rather than stale rooted ones.
            ValidateReferences();

            foreach (var r in this.Settings.DefaultReferences)
            {
                this.typeProvider.LoadAssembly(r, r, true);
            }

            this.backgroundCompiler.Start();
        }

        /// <summary>
        /// Called when this instance is stopped.
        /// </summary>
        protected override void OnStop()
        {
            backgroundCompiler.Stop();
        }

        #endregion

        /// <summary>
        /// Rewrites DefaultReferences so that an existing file or a relative name is kept as
        /// written. A rooted path that no longer exists is resolved through
        /// ScriptReferenceResolver, and the original string is kept when that resolution comes back
        /// null or empty. Entries keep their order and count.
        /// </summary>
        private void ValidateReferences()
        {
            var c = new List<string>();
            // The cast assumes DefaultReferences holds a string array; any other sequence type
            // throws InvalidCastException here.
            var refs = (string[])this.Settings.DefaultReferences;
            string rawref;
            string relref;
            for (int i = 0; i < refs.Length; i++)
            {
                rawref = refs[i];
                relref = rawref;

                // A relative entry is kept even when no such file exists, so only rooted paths
                // that are missing on this machine are sent to the resolver.
                if (File.Exists(relref) || !Path.IsPathRooted(relref))
                {
                    c.Add(rawref);
                }
                else
                {
                    relref = ScriptReferenceResolver.ResolveReference(relref);

                    if (string.IsNullOrEmpty(relref))
                    {
                        relref = rawref;
                    }

                    c.Add(relref);
                }
            }

            this.Settings.DefaultReferences = c.ToArray();
        }
    }
}
