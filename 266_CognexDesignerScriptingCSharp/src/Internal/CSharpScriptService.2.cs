/*
 * Keeps the C# script settings as this service's saved project setting and ties the background
 * compiler to the service lifecycle. On start it makes sure settings exist, rewrites the stored
 * reference paths, loads each reference assembly into the project, and only then starts the
 * compiler. Stopping the service stops the compiler, and enabling it with the disable-scripting
 * startup switch stops it as well.
 */
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.DataStructures;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Feedback;
using Cognex.Designer.Core.I18N;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Utils;
using Cognex.Designer.Core.Utils.Hashing;
using Cognex.Designer.Diagnostics;
using Cognex.Designer.Scripting.CSharp.Forms;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Utils;
using Cognex.Diagnostics;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Resolver;
using ICSharpCode.NRefactory.TypeSystem;
using Mono.Cecil;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	/// <summary>
	/// <see cref="CSharpScriptService"/> implements the <see cref="ICSharpScriptService"/> interface.
	/// </summary>
	[TypeName( "CSharpScriptService" )]
	[Layer( ApplicationLayer.Presentation )]
	public partial class CSharpScriptService : ProjectComponentContainerService, ICSharpScriptService, IProjectSettingHost
	{
		/// <inheritdoc/>
		[Saved]
		public CSharpScriptSettings Settings { get; set; }


		/// <inheritdoc/>
		public IProjectSetting GetSetting()
		{
			return Settings;
		}


		/// <inheritdoc/>
		protected override string GetServiceName()
		{
			return Resources.CsScriptServiceName;
		}


		/// <inheritdoc/>
		protected override void OnEnabled()
		{
			base.OnEnabled();

			// When scripting is disabled at launch, the compiler is stopped here, before OnStart
			// runs.
			if( StartupInfo.Exists( Startup.DisableScriptingSwitch ) )
				csharpBackgroundCompiler.Stop();
		}


		/// <inheritdoc/>
		protected override void OnNewProjectStarted()
		{
			// Only a new project with no settings gets the default reference list; settings
			// already set are left untouched.
			if( Settings == null )
				this.Settings = new CSharpScriptSettings( ScriptReferenceResolver.DefaultReferences );
		}


		/// <inheritdoc/>
		protected override void OnStart()
		{
			base.OnStart();

			// Settings may still be null at this point, so an instance is created before
			// DefaultReferences is read.
			if( Settings == null )
				Settings = new CSharpScriptSettings();

			// This must come before the load loop so each assembly is loaded from its rewritten
			// path.
			UpdateReferenceFullPath();

			string[] references = Settings.DefaultReferences;

			foreach( string reference in references )
			{
				ProjectServices.LoadAssembly( reference, Resources.CsScriptReferenceLoadContext, true );
			}

			csharpBackgroundCompiler.Start();
		}


		/// <inheritdoc/>
		protected override void OnStop()
		{
			csharpBackgroundCompiler.Stop();
		}


		/// <summary>
		/// Only rooted paths that do not exist on disk are passed to the resolver; relative paths,
		/// existing files and unresolved entries are kept unchanged, so the list keeps its count
		/// and order.
		/// </summary>
		private void UpdateReferenceFullPath()
		{
			//Get references from application setting
			var oldReferencePath      = Settings.DefaultReferences;
			var updatedReferencePaths = new List<string>();

			foreach( string old in oldReferencePath )
			{
				string path = old;

				if( !File.Exists( path ) && Path.IsPathRooted( path ) )
				{
					//Try resolving reference
					path = ScriptReferenceResolver.ResolveReference( path );

					//If resolved name is empty,
					//use the original path.
					if( string.IsNullOrEmpty( path ) )
						path = old;
				}

				//add path
				updatedReferencePaths.Add( path );
			}

			Settings.DefaultReferences = updatedReferencePaths.ToArray();
		}
	}
}
