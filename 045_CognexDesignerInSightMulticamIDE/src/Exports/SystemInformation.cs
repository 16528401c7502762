/*
 * Describes the multicam system to the host through MEF composition. One shared instance is
 * exported under both ISystemInformation and IRemoteConnectionInformation, so importers of either
 * contract get the same object. It reports a name, a fixed API version, a display version
 * normalised through System.Version, a client connection version, a case-insensitive feature check
 * and a static list of the system's assemblies. The instance members read readonly fields, which
 * can only be assigned during construction, so their results stay the same for the life of the
 * instance. A private helper fetches one custom attribute from an assembly and throws when that
 * attribute is absent.
 */
using Cognex.Designer.Core;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.Multicam;
using Cognex.Designer.InSight.Multicam.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Exports.ViewModel;
using Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors;
using Cognex.Designer.Communications;
using Cognex.Designer.Database;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE;
using Cognex.Designer.Editor.WPF;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Implementation;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Database.IDE;
using Cognex.Designer.InSight.IO;
using Cognex.Designer.Recipes;
using Cognex.Designer.Recipes.IDE;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Resources;
using Cognex.Designer.Resources.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.JavaScript;
using Cognex.Designer.Scripting.JavaScript.IDE;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Templates.IDE;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE;
using Cognex.Designer.WebServices;
using Cognex.Diagnostics.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Composition;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
	/// <summary>
	/// Because of [Shared], the container creates one instance and serves it for both exports,
	/// rather than one instance per import.
	/// </summary>
	[Export(typeof(ISystemInformation))]
	[Export(typeof(IRemoteConnectionInformation))]
	[Shared]
	public class SystemInformation : ISystemInformation, IRemoteConnectionInformation
	{
		private readonly ILogger _logger = LogManager.GetLogger(typeof(SystemInformation));
		private readonly String _displayVersion;
		private readonly String _clientConnectionVersion;
		/// <summary>
		/// This list is built once for the type and shared by every instance. Each element comes
		/// from a namespace's AssemblyReference.Get, and the list is handed out unchanged through
		/// Assemblies.
		/// </summary>
		public static readonly IEnumerable<Assembly> SystemAssemblies = new List<Assembly>
			{
				Cognex.Designer.Core.AssemblyReference.Get,
				Cognex.Designer.Communications.AssemblyReference.Get,
				Cognex.Designer.Database.AssemblyReference.Get,
				Cognex.Designer.Devices.AssemblyReference.Get,
				Cognex.Designer.Devices.IDE.AssemblyReference.Get,
				Cognex.Designer.Devices.IO.AssemblyReference.Get,
				Cognex.Designer.Devices.IO.IDE.AssemblyReference.Get,
				Cognex.Designer.Editor.WPF.AssemblyReference.Get,
				Cognex.Designer.IDE.AssemblyReference.Get,
				Cognex.Designer.IDE.Controls.AssemblyReference.Get,
				Cognex.Designer.IDE.Explorer.AssemblyReference.Get,
				Cognex.Designer.Implementation.AssemblyReference.Get,
				Cognex.Designer.InSight.AssemblyReference.Get,
				Cognex.Designer.InSight.IDE.AssemblyReference.Get,
				Cognex.Designer.InSight.Database.IDE.AssemblyReference.Get,
				Cognex.Designer.InSight.Multicam.AssemblyReference.Get,
				Cognex.Designer.InSight.Multicam.IDE.AssemblyReference.Get,
				Cognex.Designer.InSight.IO.AssemblyReference.Get,
				Cognex.Designer.Recipes.AssemblyReference.Get,
				Cognex.Designer.Recipes.IDE.AssemblyReference.Get,
				Cognex.Designer.Remote.AssemblyReference.Get,
				Cognex.Designer.Remote.Editor.AssemblyReference.Get,
				Cognex.Designer.Remote.IDE.AssemblyReference.Get,
				Cognex.Designer.Resources.AssemblyReference.Get,
				Cognex.Designer.Resources.IDE.AssemblyReference.Get,
				Cognex.Designer.Scripting.AssemblyReference.Get,
				Cognex.Designer.Scripting.JavaScript.AssemblyReference.Get,
				Cognex.Designer.Scripting.JavaScript.IDE.AssemblyReference.Get,
				Cognex.Designer.Scripting.IDE.AssemblyReference.Get,
				Cognex.Designer.Sequences.AssemblyReference.Get,
				Cognex.Designer.Sequences.IDE.AssemblyReference.Get,
				Cognex.Designer.Serialization.Json.AssemblyReference.Get,
				Cognex.Designer.Templates.IDE.AssemblyReference.Get,
				Cognex.Designer.WebHMI.Controls.AssemblyReference.Get,
				Cognex.Designer.WebHMI.IDE.AssemblyReference.Get,
				Cognex.Designer.WebServices.AssemblyReference.Get,
				Cognex.Designer.InSight.Devices.AssemblyReference.Get
			};
		/// <summary>
		/// These are the names that IsFeatureSupported matches against. Matching ignores case.
		/// </summary>
		private readonly string[] _supportedFeatures;

		public string Name
		{
			get
			{
				return Constants.SystemName;
			}
		}

		public System.Version ApiVersion
		{
			get
			{
				// A new Version object is created on every call, with the fixed value 5.11.2. It
				// does not follow DisplayVersion.
				return new System.Version( 5, 11, 2 );
			}
		}

		public string DisplayVersion
		{
			get
			{
				// Parsing and reformatting normalises the stored text. For example, "05.011.2"
				// becomes "5.11.2". Text that is not a valid version throws here instead of being
				// returned as it is.
				return System.Version.Parse( _displayVersion ).ToString();
			}
		}

		public string ClientConnectionVersion
		{
			get
			{
				return _clientConnectionVersion;
			}
		}

		public bool IsFeatureSupported(string featureName)
		{
			// This is a linear scan that uses ordinal, case-insensitive comparison, so "Foo"
			// matches "FOO" and no culture rules apply.
			return _supportedFeatures.Contains( featureName, StringComparer.OrdinalIgnoreCase );
		}

		public IEnumerable<Assembly> Assemblies
		{
			get
			{
				// Every instance returns the same static list.
				return SystemAssemblies;
			}
		}

		private static T GetCustomAttribute<T>(Assembly c) where T : Attribute
		{
			// Passing false means only attributes declared directly on the assembly are read.
			object[] attrs = c.GetCustomAttributes( typeof( T ), false );
			if (attrs.Length == 0)
			{
				// A missing attribute is treated as an error. The message is formatted from
				// Constants.AssemblyVersionNotFound using the attribute type and the assembly's
				// full name.
				throw new Exception(String.Format(Constants.AssemblyVersionNotFound, typeof( T ), c.FullName));
			}
			// When several matching attributes exist, only the first one is used. The cast cannot
			// yield null, because the lookup above returns only instances of T.
			return attrs[0] as T;
		}
	}
}
