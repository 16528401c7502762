/*
 * Keeps a project's list of external assembly references and answers lookups against it, with
 * entries stored in environment-relative form and serialized as "ExternalReferences". Add and
 * Remove convert an incoming path to that stored form before they touch the list, while
 * ExternalReferences and ContainsReference work with absolute paths. Every one of these uses the
 * path converter, which starts out null, so SetPathConverter has to be called before any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

using Properties = Cognex.Designer.Scripting.CSharp.Properties;
using System.Runtime.Serialization;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
	[DataContract(Name = "ExternalAssemblyReferenceSettings")]
	public partial class ExternalAssemblyReferenceSettings : IProjectSetting, IExternalReferenceProvider
	{
		/// <summary>
		/// Filled from a resource string in the static constructor, and returned by Name.
		/// </summary>
		public static readonly string SettingsKey;

		/// <summary>
		/// This is the only data member, so pathConverter is not restored on deserialization and
		/// must be set again afterwards.
		/// </summary>
		[DataMember(Name = "ExternalReferences")]
		private ScriptReferenceList externalReferences;

		private IEnvironmentPathConverter pathConverter;

		public string Name
		{
			get
			{
				return SettingsKey;
			}
		}

		// the list's getter is not in the sources: it gives the stored references in their absolute form, as
		// ContainsReference expects
		public IEnumerable<string> ExternalReferences
		{
			get
			{
				return externalReferences.Select(pathConverter.ConvertToAbsoluteFilePath);
			}
		}

		public string RequiredFeature
		{
			get
			{
				return null;
			}
		}

		public void Add(string reference)
		{
			string value = pathConverter.ConvertToFilePathWithEnviroment(reference);
			externalReferences.Add(value);
		}

		public bool ContainsReference(string assembly)
		{
			// Both sides are compared in absolute form, ordinally and ignoring case, so
			// "C:\Lib\A.dll" and "c:\lib\a.dll" match.
			assembly = pathConverter.ConvertToAbsoluteFilePath(assembly);
			return this.ExternalReferences.Any((string p) => p.Equals(assembly, StringComparison.OrdinalIgnoreCase));
		}

		public void Remove(string reference)
		{
			string reference2 = pathConverter.ConvertToFilePathWithEnviroment(reference);
			// The match is made in stored form. Only the first match is removed, so a duplicate
			// entry needs another call, and an absent reference changes nothing.
			string text = externalReferences.FirstOrDefault((string r) => string.Equals(r, reference2, StringComparison.OrdinalIgnoreCase));
			if (text == null)
			{
				return;
			}
			externalReferences.Remove(text);
		}

		public void SetPathConverter(IEnvironmentPathConverter pathConverter)
		{
			this.pathConverter = pathConverter;
		}

		public ExternalAssemblyReferenceSettings()
		{
			externalReferences = new ScriptReferenceList(new string[0]);
		}

		static ExternalAssemblyReferenceSettings()
		{
			SettingsKey = Properties.Resources.ExternalAssemblies;
		}
	}
}
