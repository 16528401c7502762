using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.Properties;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Project component container that handles C# scripting
    /// </summary>
    [TypeName( "CSharpScriptService" )]
    [Layer( ApplicationLayer.Tools )]
    public class CSharpScriptService : ProjectComponentContainerService, ICSharpScriptService, IProjectSettingHost, IBackgroundLoadingService
    {
        /// <summary>
        /// Registered Name of the service in the framework
        /// </summary>
        public const string RegisteredName = "CSharpScriptService";

        private readonly ICSharpTypeProvider _typeProvider;
        private readonly IStartupInfo _startupInfo;
        private readonly CSharpBackgroundCompiler _compileHandler;
        private bool _isBackgroundTaskCompleted;
        private Task _backgroundTask;

        /// <summary>
        /// Initializes the <see cref="CSharpScriptService"/>
        /// </summary>
        /// <param name="startupInfo"></param>
        /// <param name="projectSource"></param>
        /// <param name="projectOverrideConfiguration"></param>
        /// <param name="typeProvider"></param>
        public CSharpScriptService(IStartupInfo startupInfo, IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, ICSharpTypeProvider typeProvider, CSharpBackgroundCompiler backgroundCompiler)
            : base(projectSource, projectOverrideConfiguration)
        {
            _startupInfo = startupInfo;
            _typeProvider = typeProvider;
            _compileHandler = backgroundCompiler;
        }

        /// <summary>
        /// Project settings (references and usings)
        /// </summary>
        [Saved]
        public CSharpScriptSettings Settings { get; set; }

        /// <summary>
        /// get's project settings
        /// </summary>
        /// <returns>Setting</returns>
        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        private void CompileCompleted( object sender, CompileResultsEventArgs e )
        {
            _isBackgroundTaskCompleted = true;
        }
        private void BackgroundLoadComplete( object sender, EventArgs e )
        {
            _isBackgroundTaskCompleted = true;
        }

        /// <summary>
        /// Gets service name
        /// </summary>
        protected override string GetServiceName()
        {
            return "C# Script Service";
        }

        /// <summary>
        /// Loads settings when the project is loaded
        /// </summary>
        protected override void OnEnabled()
        {
            base.OnEnabled();
            
            if( _startupInfo.Exists( StartupInfoProperty.AppDesigner ) )
            {
                _compileHandler.Stop();
            }
        }

        /// <summary>
        /// When a new project is created sets up the settings with the defaults
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            if( Settings != null )
                return;

            // Only a project with no saved settings gets the default references. A loaded project
            // keeps its own list.
            Settings = new CSharpScriptSettings( ScriptReferenceResolver.DefaultReferences );
        }

        /// <summary>
        /// Starts the service
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Unlike a new project, this fallback starts with no references at all.
            if ( Settings == null )
                Settings = new CSharpScriptSettings();

            // Must run before the loop below, so the type provider loads the repaired paths and
            // not the stale ones.
            ApplyMissingSettings();

            // registed reference assemblies
            foreach ( var reference in Settings.DefaultReferences )
                _typeProvider.LoadAssembly( reference, "Script", true );

            //Compile Cs Scripts in background
            _compileHandler.CompilationCompleted += this.CompileCompleted;
            // Either event ends the polling in BackgroundLoadWrapper. The handlers are attached
            // before Start so that an event raised during Start is not missed.
            _compileHandler.CompileNotNeeded += this.BackgroundLoadComplete;
            _compileHandler.Start();
            _backgroundTask = Task.Run( this.BackgroundLoadWrapper );
        }

        /// <summary>
        /// Stops the service
        /// </summary>
        protected override void OnStop()
        {
            // Detaches both handlers so a stopped service no longer reacts to the shared
            // compiler's events.
            _compileHandler.CompilationCompleted -= this.CompileCompleted;
            _compileHandler.CompileNotNeeded -= this.BackgroundLoadComplete;
            _compileHandler.Stop();
        }

        /// <summary>
        /// Applies any missing settings in the project file
        /// </summary>
        private void ApplyMissingSettings()
        {
            var settings = Settings.DefaultReferences;

            var list = new List<string>();
            //for each reference
            foreach ( var dllName in settings )
            {
                // An existing file is kept as written. A missing rooted path is passed to the
                // resolver, and a null or empty result keeps the original entry. A missing
                // relative name is kept unchanged. Order is preserved.
                if ( File.Exists( dllName ) )
                {
                    list.Add( dllName );
                    continue;
                }

                if ( Path.IsPathRooted( dllName ) )
                {
                    var path = ScriptReferenceResolver.ResolveReference( dllName );
                    if ( !string.IsNullOrEmpty( path ) )
                    {
                        list.Add( path );
                        continue;
                    }
                }

                list.Add( dllName );
            }

            // The setter removes duplicates, so two entries that resolve to the same path end up
            // as one.
            Settings.DefaultReferences = list.ToArray();
        }

        public string GetName()
        {
            return "CSharpScriptService";
        }

        public bool IsBackgroundTaskComplete()
        {
            return _isBackgroundTaskCompleted;
        }
        public Task GetBackgroundLoadingTask()
        {
            return _backgroundTask ?? Task.CompletedTask;
        }
        /// <summary>
        /// Polls every 300 ms until one of the compiler events sets the flag. If neither event is
        /// raised, this task never completes.
        /// </summary>
        private async Task BackgroundLoadWrapper()
        {
            while( !_isBackgroundTaskCompleted )
            {
                await Task.Delay( 300 );
            }
        }
    }

    /// <summary>
    /// Represents project settings of c# scripts, such as references and usings
    /// </summary>
    [DataContract( Name = "CSharpScriptSettings" )]
    public class CSharpScriptSettings : IProjectSetting
    {
        public static readonly string SettingsKey = Properties.Resources.Scripts;
        private string[] _defaultReferences;
        private List<string> _defaultUsings;
        /// <summary>
        /// Initializes <see cref="CSharpScriptSettings"/>
        /// </summary>
        public CSharpScriptSettings()
        {
            _defaultUsings = new List<string>();
        }

        /// <summary>
        /// Initializes <see cref="CSharpScriptSettings"/>
        /// </summary>
        public CSharpScriptSettings(IEnumerable<string> references)
        {
            _defaultUsings = new List<string>();
            if ( references != null )
            {
                // Distinct keeps the first occurrence of each entry in order. For example, a, b, a
                // becomes a, b. With null references the array stays null and the getter returns
                // an empty array.
                _defaultReferences = references.Distinct().ToArray();
            }
        }

        /// <summary>
        /// Default references
        /// </summary>
        [DataMember]
        public string[] DefaultReferences
        {
            get
            {
                // The field can be null after the parameterless constructor, or after
                // deserialization when the member is absent.
                if ( _defaultReferences == null )
                    return new string[0];

                // Returns a copy, so changing the returned array does not change the settings. To
                // change the list, assign it through the setter.
                return (string[])_defaultReferences.Clone();
            }

            set
            {
                // Duplicates are removed here as well. A null value throws ArgumentNullException
                // from Distinct.
                _defaultReferences = value.Distinct().ToArray();
            }
        }

        /// <summary>
        /// Default usings
        /// </summary>
        [DataMember]
        public List<string> DefaultUsings
        {
            get
            {
                // The DataContract serializer does not run constructors, so the field can be null
                // after loading. In that case a new list is returned but not stored, and items
                // added to it are not kept.
                return _defaultUsings ?? new List<string>();
            }
            set { _defaultUsings = value; }
        }

        /// <summary>
        /// Name of settings section
        /// </summary>
        public string Name
        {
            get { return SettingsKey; }
        }

        /// <summary>
        /// Required feature of company to enable editing
        /// </summary>
        public string RequiredFeature
        {
            get { return null; }
        }
    }
}
