namespace Cognex.Designer.Scripting.CSharp.IDE.Properties
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	public class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string _0Of1
		{
			get { return ResourceManager.GetString("_0Of1", resourceCulture); }
		}

		public static string Accept
		{
			get { return ResourceManager.GetString("Accept", resourceCulture); }
		}

		public static string AddDefaultNamespaces
		{
			get { return ResourceManager.GetString("AddDefaultNamespaces", resourceCulture); }
		}

		public static string AddFile
		{
			get { return ResourceManager.GetString("AddFile", resourceCulture); }
		}

		public static string And10MoreEllipses
		{
			get { return ResourceManager.GetString("And10MoreEllipses", resourceCulture); }
		}

		public static string AreYouSureYouWantToReplaceAllOccurrencesOf0With
		{
			get { return ResourceManager.GetString("AreYouSureYouWantToReplaceAllOccurrencesOf0With", resourceCulture); }
		}

		public static string Array
		{
			get { return ResourceManager.GetString("Array", resourceCulture); }
		}

		public static string AssembliesAlreadyLoaded
		{
			get { return ResourceManager.GetString("AssembliesAlreadyLoaded", resourceCulture); }
		}

		public static string Assembly
		{
			get { return ResourceManager.GetString("Assembly", resourceCulture); }
		}

		public static string AssemblyPath
		{
			get { return ResourceManager.GetString("AssemblyPath", resourceCulture); }
		}

		public static string AssemblyMetadataText
		{
			get { return ResourceManager.GetString("AssemblyMetadataText", resourceCulture); }
		}

		public static string AutoFixErrors
		{
			get { return ResourceManager.GetString("AutoFixErrors", resourceCulture); }
		}

		public static string BrowseAssembly
		{
			get { return ResourceManager.GetString("BrowseAssembly", resourceCulture); }
		}

		public static string BrowseForANewAssembly
		{
			get { return ResourceManager.GetString("BrowseForANewAssembly", resourceCulture); }
		}

		public static string Cancel
		{
			get { return ResourceManager.GetString("Cancel", resourceCulture); }
		}

		public static string CollapseAll
		{
			get { return ResourceManager.GetString("CollapseAll", resourceCulture); }
		}

		public static string CompiledScript0HasCachedAnIncorrectFunction
		{
			get { return ResourceManager.GetString("CompiledScript0HasCachedAnIncorrectFunction", resourceCulture); }
		}

		public static string CompiledScript0HasCachedAnIncorrectTagDataType
		{
			get { return ResourceManager.GetString("CompiledScript0HasCachedAnIncorrectTagDataType", resourceCulture); }
		}

		public static string CompiledScript0ReferencesAnFunction1ThatNo
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesAnFunction1ThatNo", resourceCulture); }
		}

		public static string CompiledScript0ReferencesAnObsoleteFunction
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesAnObsoleteFunction", resourceCulture); }
		}

		public static string CompiledScript0ReferencesAnObsoleteTag1
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesAnObsoleteTag1", resourceCulture); }
		}

		public static string CompiledScript0ReferencesANonexistentFunction
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesANonexistentFunction", resourceCulture); }
		}

		public static string CompiledScript0ReferencesANonexistentTag1
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesANonexistentTag1", resourceCulture); }
		}

		public static string CompiledScript0ReferencesARenamedTag1
		{
			get { return ResourceManager.GetString("CompiledScript0ReferencesARenamedTag1", resourceCulture); }
		}

		public static string CompileErrorAutoFixCouldNotResolveAllErrors
		{
			get { return ResourceManager.GetString("CompileErrorAutoFixCouldNotResolveAllErrors", resourceCulture); }
		}

		public static string ComplexTypeSelector
		{
			get { return ResourceManager.GetString("ComplexTypeSelector", resourceCulture); }
		}

		public static string ConfigurationOfJaggedArraysCannotBeModified
		{
			get { return ResourceManager.GetString("ConfigurationOfJaggedArraysCannotBeModified", resourceCulture); }
		}

		public static string Details
		{
			get { return ResourceManager.GetString("Details", resourceCulture); }
		}

		public static string Dimension
		{
			get { return ResourceManager.GetString("Dimension", resourceCulture); }
		}

		public static string DiscoveredReferences
		{
			get { return ResourceManager.GetString("DiscoveredReferences", resourceCulture); }
		}

		public static string DotNetAssembliesFilter
		{
			get { return ResourceManager.GetString("DotNetAssembliesFilter", resourceCulture); }
		}

		public static string Edit
		{
			get { return ResourceManager.GetString("Edit", resourceCulture); }
		}

		public static string EnterAListOfNamespacesToBeIncludedByDefault
		{
			get { return ResourceManager.GetString("EnterAListOfNamespacesToBeIncludedByDefault", resourceCulture); }
		}

		public static string Error
		{
			get { return ResourceManager.GetString("Error", resourceCulture); }
		}

		public static string ExpandAll
		{
			get { return ResourceManager.GetString("ExpandAll", resourceCulture); }
		}

		public static string ExternalAssemblies
		{
			get { return ResourceManager.GetString("ExternalAssemblies", resourceCulture); }
		}

		public static string ExternalReference
		{
			get { return ResourceManager.GetString("ExternalReference", resourceCulture); }
		}

		public static string Filter
		{
			get { return ResourceManager.GetString("Filter", resourceCulture); }
		}

		public static string Find
		{
			get { return ResourceManager.GetString("Find", resourceCulture); }
		}

		public static string FindAndReplace
		{
			get { return ResourceManager.GetString("FindAndReplace", resourceCulture); }
		}

		public static string FindNext
		{
			get { return ResourceManager.GetString("FindNext", resourceCulture); }
		}

		public static string FindOptions
		{
			get { return ResourceManager.GetString("FindOptions", resourceCulture); }
		}

		public static string FixingScriptPleaseWait
		{
			get { return ResourceManager.GetString("FixingScriptPleaseWait", resourceCulture); }
		}

		public static string GenericParameterError
		{
			get { return ResourceManager.GetString("GenericParameterError", resourceCulture); }
		}

		public static string GenericParameters
		{
			get { return ResourceManager.GetString("GenericParameters", resourceCulture); }
		}

		public static string InvalidAssemblies
		{
			get { return ResourceManager.GetString("InvalidAssemblies", resourceCulture); }
		}

		public static string InvalidTagError
		{
			get { return ResourceManager.GetString("InvalidTagError", resourceCulture); }
		}

		public static string LocalReferences
		{
			get { return ResourceManager.GetString("LocalReferences", resourceCulture); }
		}

		public static string MainType
		{
			get { return ResourceManager.GetString("MainType", resourceCulture); }
		}

		public static string MakeArrayType
		{
			get { return ResourceManager.GetString("MakeArrayType", resourceCulture); }
		}

		public static string MatchCase
		{
			get { return ResourceManager.GetString("MatchCase", resourceCulture); }
		}

		public static string MatchWholeWord
		{
			get { return ResourceManager.GetString("MatchWholeWord", resourceCulture); }
		}

		public static string MissingDependency
		{
			get { return ResourceManager.GetString("MissingDependency", resourceCulture); }
		}

		public static string Name
		{
			get { return ResourceManager.GetString("Name", resourceCulture); }
		}

		public static string Namespace
		{
			get { return ResourceManager.GetString("Namespace", resourceCulture); }
		}

		public static string NotSupportedType
		{
			get { return ResourceManager.GetString("NotSupportedType", resourceCulture); }
		}

		public static string OneOfTheSelectedTypesGenericParametersDoesNot
		{
			get { return ResourceManager.GetString("OneOfTheSelectedTypesGenericParametersDoesNot", resourceCulture); }
		}

		public static string Path
		{
			get { return ResourceManager.GetString("Path", resourceCulture); }
		}

		public static string ProjectReferences
		{
			get { return ResourceManager.GetString("ProjectReferences", resourceCulture); }
		}

		public static string ProjectReferencesAreConfiguredInTheProjectSettings
		{
			get { return ResourceManager.GetString("ProjectReferencesAreConfiguredInTheProjectSettings", resourceCulture); }
		}

		public static string ProjectUsings
		{
			get { return ResourceManager.GetString("ProjectUsings", resourceCulture); }
		}

		public static string RegularExpression
		{
			get { return ResourceManager.GetString("RegularExpression", resourceCulture); }
		}

		public static string RemoveTheSelectedAssembly
		{
			get { return ResourceManager.GetString("RemoveTheSelectedAssembly", resourceCulture); }
		}

		public static string Replace
		{
			get { return ResourceManager.GetString("Replace", resourceCulture); }
		}

		public static string ReplaceAll
		{
			get { return ResourceManager.GetString("ReplaceAll", resourceCulture); }
		}

		public static string ReplaceWith
		{
			get { return ResourceManager.GetString("ReplaceWith", resourceCulture); }
		}

		public static string ScriptReferences
		{
			get { return ResourceManager.GetString("ScriptReferences", resourceCulture); }
		}

		public static string Scripts
		{
			get { return ResourceManager.GetString("Scripts", resourceCulture); }
		}

		public static string SearchUp
		{
			get { return ResourceManager.GetString("SearchUp", resourceCulture); }
		}

		public static string SelectedType
		{
			get { return ResourceManager.GetString("SelectedType", resourceCulture); }
		}

		public static string SyntaxTreeError
		{
			get { return ResourceManager.GetString("SyntaxTreeError", resourceCulture); }
		}

		public static string TheAssemblyCouldNotBeFound
		{
			get { return ResourceManager.GetString("TheAssemblyCouldNotBeFound", resourceCulture); }
		}

		public static string TheFollowingAssembliesAreAlreadyLoaded01
		{
			get { return ResourceManager.GetString("TheFollowingAssembliesAreAlreadyLoaded01", resourceCulture); }
		}

		public static string TheFollowingFilesAreNotValidNetAssemblies01
		{
			get { return ResourceManager.GetString("TheFollowingFilesAreNotValidNetAssemblies01", resourceCulture); }
		}

		public static string TheSelectedTypeCannotBeLoadedOneOfItsDependencies
		{
			get { return ResourceManager.GetString("TheSelectedTypeCannotBeLoadedOneOfItsDependencies", resourceCulture); }
		}

		public static string Type
		{
			get { return ResourceManager.GetString("Type", resourceCulture); }
		}

		public static string Type__2
		{
			get { return ResourceManager.GetString("Type__2", resourceCulture); }
		}

		public static string TypeName
		{
			get { return ResourceManager.GetString("TypeName", resourceCulture); }
		}

		public static string UnableToParseTheSpecifiedRegularExpression0
		{
			get { return ResourceManager.GetString("UnableToParseTheSpecifiedRegularExpression0", resourceCulture); }
		}

		public static string TypeSelector_AssemblyNotFound
		{
			get { return ResourceManager.GetString("TypeSelector_AssemblyNotFound", resourceCulture); }
		}

		public static string UnknownError
		{
			get { return ResourceManager.GetString("UnknownError", resourceCulture); }
		}

		public static string UpdateModelCalledOnNull
		{
			get { return ResourceManager.GetString("UpdateModelCalledOnNull", resourceCulture); }
		}
	}
}
