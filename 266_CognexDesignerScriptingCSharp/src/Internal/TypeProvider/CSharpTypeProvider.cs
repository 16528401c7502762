/*
 * Keeps a registry of types and assemblies for the script designer's typing features, built from
 * Mono.Cecil metadata read from disk. Loading an assembly registers its public top-level classes,
 * enums and interfaces as CustomTypeDefinition entries and records the assembly as a
 * CustomAssemblyDefinition. Runtime Type objects are mapped to these definitions by ResolveType,
 * which drops array and generic arguments before searching. Aliases and the short list are keyed
 * by a TypeWrapper holding a definition plus array ranks. Reference additions and removals are
 * staged in NonCommitedReferences until CommitReferenceChanges applies them or
 * RollbackReferenceChanges discards them. Three locks guard the assembly list, the type and alias
 * stores, and the history.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using ICSharpCode.NRefactory.TypeSystem;
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
	public abstract class CSharpTypeProvider : ICSharpTypeProvider, ISupportedTypes, ITypeHistorySupport, ITypeNameResolver
    {
	    /// <summary>
	    /// Keyed by definition plus array-rank list, so a type and an array of it can carry
	    /// different aliases.
	    /// </summary>
	    private readonly Dictionary<TypeWrapper, string> _codeAliasDic;
		private readonly List<CustomAssemblyDefinition> _definedAssemblies;
		private readonly ModuleDefinition _genericModuleDefinition;
		/// <summary>
		/// Most recent first; HistoryEnqueue trims it to HistoryLength.
		/// </summary>
		private readonly List<Type> _history;
		private readonly object _historyLock;
		private readonly object _lockingObjectType;
		private readonly HashSet<CustomTypeDefinition> _definedTypes;
		private readonly IAssemblyResolver _assemblyResolver;
		/// <summary>
		/// Read and written without any of the class's locks.
		/// </summary>
		private readonly List<TypeWrapper> _generalShortList;
	    protected readonly object AssemblyLock;
	    private static readonly ILogger Logger = LogManager.GetLogger(typeof(CSharpTypeProvider));
	    /// <summary>
	    /// Set only after LoadFromGAC finishes its loops, so a run that throws part-way can be
	    /// repeated.
	    /// </summary>
	    private bool _dllsLoaded;
        private IExternalReferenceProvider _externalConfiguredAssemblyProvider;
	    private int _historyLength;
	    private readonly ObservableCollection<NonCommitedAssembly> _nonCommitedReferences;

		protected CSharpTypeProvider()
		{
			_codeAliasDic = new Dictionary<TypeWrapper, string>();
			_definedAssemblies = new List<CustomAssemblyDefinition>();
			_genericModuleDefinition = ModuleDefinition.CreateModule("GenericModule", ModuleKind.Dll);
			_history = new List<Type>();
			_historyLock = new object();
			_lockingObjectType = new object();
			_definedTypes = new HashSet<CustomTypeDefinition>();
			_assemblyResolver = new DefaultAssemblyResolver();
			_generalShortList = new List<TypeWrapper>();
			AssemblyLock = new object();
            // After construction ExternalReferenceProvider is not null, so the methods below call
            // it without checks until a caller assigns something else.
            HistoryLength = 5;
            ExternalReferenceProvider = new NullExternalReferenceProvider();
			_nonCommitedReferences = new ObservableCollection<NonCommitedAssembly>();
		}

		public IExternalReferenceProvider ExternalReferenceProvider
		{
			get { return _externalConfiguredAssemblyProvider; }
			set { _externalConfiguredAssemblyProvider = value; }
		}

		public Type DefaultType { get { return typeof(Object); } }

	    public int HistoryLength
	    {
		    get { return _historyLength; }
		    set { _historyLength = value; }
	    }

		/// <summary>
		/// Ordered by alias where one exists, else by type name; recomputed on each enumeration.
		/// </summary>
		public IEnumerable<TypeWrapper> GeneralShortList { get { return _generalShortList.OrderBy(GetShortListName); } }

		public IEnumerable<Type> History
		{
			// Returns a copy of at most HistoryLength entries, so lowering HistoryLength shortens
			// this view before the next enqueue trims the list.
			get { lock (_historyLock) { return _history.Take(HistoryLength).ToList(); } }
		}

        public ObservableCollection<NonCommitedAssembly> NonCommitedReferences
		{
			get { return _nonCommitedReferences; }
		}

		public IEnumerable<CustomAssemblyDefinition> RegisteredAssemblies
		{
			get { lock (AssemblyLock) { return _definedAssemblies; } }
		}

		public IEnumerable<CustomTypeDefinition> RegisteredTypes
		{
			get { lock (_lockingObjectType) { return _definedTypes.ToList(); } }
		}

		public IEnumerable<string> SupportedTypes
		{
			get { lock (_lockingObjectType) { return _definedTypes.Select(p => p.AssemblyQualifiedTypeName).ToList(); } }
		}

		public IEnumerable<Type> AvailableTypes
		{
			get
			{
				List<CustomTypeDefinition> types;
				lock (_lockingObjectType) { types = _definedTypes.ToList(); }
				// Select is lazy: GetType, and so Assembly.Load, runs per item during enumeration,
				// outside the lock, over the snapshot taken above.
				return types.Select(c => GetType(c));
			}
		}

		public bool AddToGeneralShortList(Type t)
		{
			var predefinedType = ResolveType(t);
			// An array is stored as its element definition plus rank list; returns false if an
			// equal wrapper is already present.
			return AddToGeneralShortList(predefinedType, (t.IsArray) ? GetArrayDimension(t) : new int[0]);
		}

		private bool AddToGeneralShortList(CustomTypeDefinition typeDefinition, int[] arrayDimension)
		{
			var type = new TypeWrapper {ArrayDimension = arrayDimension, TypeDef = typeDefinition};
			if (_generalShortList.Contains(type)) return false;
			_generalShortList.Add(type);
			return true;
		}

		public List<CustomAssemblyDefinition> CommitReferenceChanges()
		{
            var committedAssemblies = new List<CustomAssemblyDefinition>();
            // Additions go first, each loaded as external under the "AssembliesReferencedByScript"
            // caption; a null result is left out of the returned list and the loop continues.
            foreach (var nonCommitedAssembly in NonCommitedReferences.Where(p => p.Modified == AddRemove.Add))
			{
			    try
			    {
			        var assembly = LoadAssembly(nonCommitedAssembly.Path, "AssembliesReferencedByScript", true);
			        if (assembly != null) committedAssemblies.Add(assembly);
			    }
			    catch (FileNotFoundException ex)
			    {
			        Logger.ErrorException("External reference provider was unable to resolve external assemblies due to missing dependencies", ex);
			    }
			}

			// Removals then drop the assembly's types and record, and its path from the external
			// provider.
			foreach (var nonCommitedAssembly in NonCommitedReferences.Where(p => p.Modified == AddRemove.Remove))
			{
                RemoveAssembly(nonCommitedAssembly.Path);
				ExternalReferenceProvider.Remove(nonCommitedAssembly.Path);
			}
            // The staged list is emptied even when some entries failed to load.
            NonCommitedReferences.Clear();

            return committedAssemblies;
		}

		public string GetAliasFor(Type type)
		{
			var resolved = ResolveType(type);
			return GetAliasFor(resolved, (type.IsArray) ? GetArrayDimension(type) : new int[0]);
		}

		public string GetAliasFor(CustomTypeDefinition resolved)
		{
			return GetAliasFor(resolved, new int[0]);
		}

		public string GetAliasFor(CustomTypeDefinition resolved, int[] arrayDimension)
		{
		    lock (_lockingObjectType)
		    {
                var typeWrapper = new TypeWrapper {ArrayDimension = arrayDimension, TypeDef = resolved};
			    // Returns an empty string, not null, when no alias is registered for this
			    // definition and rank combination.
			    return _codeAliasDic.ContainsKey(typeWrapper) ? _codeAliasDic[typeWrapper] : "";
		    }
		}

		/// <summary>
		/// Collects the rank of each nested array level from the outside in: string[,] gives {2},
		/// int[][] gives {1,1}, a non-array gives an empty array.
		/// </summary>
		public int[] GetArrayDimension(Type predefinedType)
		{
			var lo = new List<int>();
			while (predefinedType.IsArray)
            {
                lo.Add(predefinedType.GetArrayRank());
                predefinedType = predefinedType.GetElementType();
            }
		    return lo.ToArray();
		}

		public CustomAssemblyDefinition GetAssemblyDefinition(string assemblyPath, string category, bool isExternal)
		{
			return new CustomAssemblyDefinition(GetAssemblyDefinition(assemblyPath), category, isExternal);
		}

        public IEnumerable<CustomAssemblyDefinition> GetExternalAssemblies()
        {
            lock (AssemblyLock)
            {
                return _definedAssemblies.Where(p => p.IsExternal).ToList();
            }
        }

	    public Type GetType(CustomTypeDefinition customTypeDefinition)
		{
			// Loads the runtime assembly by full name; Assembly.GetType returns null when the type
			// name is not found in it.
			var a = Assembly.Load(customTypeDefinition.AssemblyFullName);
			return a.GetType(customTypeDefinition.FullName);
		}

        public void HistoryEnqueue(Type item)
        {
            if (item == null) return;

			lock (_historyLock)
			{
                // An existing entry is moved to the front, then the tail is cut. With length 5,
                // [A,B,C,D,E] plus C gives [C,A,B,D,E]; adding F then gives [F,C,A,B,D].
                var tempType = _history.FirstOrDefault(p => p == item);
                if (tempType != null) _history.Remove(tempType);
                _history.Insert(0, item);
				if (_history.Count > HistoryLength)
				{
					_history.RemoveRange(HistoryLength, _history.Count - HistoryLength);
				}
			}
		}

		public bool IsAssemblyLoaded(string path)
		{
		    lock (_lockingObjectType)
			{
				// First check: a registered type's module path equals the path, ignoring case.
				if (_definedTypes.Any(p => p.ModuleFullyQualifiedName.Equals(path, StringComparison.InvariantCultureIgnoreCase)))
				{
					return true;
				}

	            // Second check: read the file's metadata and compare its assembly full name with
	            // registered types.
	            if (File.Exists(path))
	            {
	                var readerParameters = new ReaderParameters();
	                readerParameters.AssemblyResolver = _assemblyResolver;
	                readerParameters.ReadSymbols = false;
	                var assemblyDefinition = AssemblyDefinition.ReadAssembly(path, readerParameters);
	                return _definedTypes.Any(p => p.AssemblyFullName == assemblyDefinition.FullName);
	            }
		    }

		    // Last resort: treat the argument as an assembly full name or file name in the current
		    // AppDomain; SingleOrDefault throws when more than one assembly matches.
		    var existent = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(p => p.FullName.Equals(path) || Path.GetFileName(p.Location) == path);
		    // Re-runs the checks with the matching assembly's file location.
		    if (existent != null) return IsAssemblyLoaded(existent.Location);
		    return false;
		}

        public bool IsInternalAssembly(string assemblyName)
        {
            lock (AssemblyLock)
            {
                // Only non-external records count, matched on dll name.
                return _definedAssemblies.Any(p => !p.IsExternal && p.AssemblyDllName == assemblyName);
            }
		}

		public bool IsTypeSupported(Type type)
		{
			// Accepts every type.
			return
				true;
		}

		public CustomAssemblyDefinition LoadAssembly(string assemblyPath)
		{
			return LoadAssembly(assemblyPath, "Misc");
		}

		/// <summary>
		/// Loads an assembly to provide typing features in the designer.
		/// </summary>
		/// <param name="assemblyPath">Full path to the assembly</param>
		/// <param name="caption">Caption for the assembly in the assembly view</param>
		/// <param name="isExternal">Creates an CustomAssemblyDefinition flagged as external</param>
		public CustomAssemblyDefinition LoadAssembly(string assemblyPath, string caption, bool isExternal = false)
		{
			try
			{
				var assemblyDefinition = GetAssemblyDefinition(assemblyPath);

				// MainModule.Types holds top-level types only, so nested types are not registered.
				foreach (var currentType in assemblyDefinition.MainModule.Types.Where(p => (p.IsClass || p.IsEnum || p.IsInterface) && p.IsPublic))
				{
					LoadTypeFromAssembly(currentType);
				}
				// Types are registered before the assembly record, so if a later step throws, the
				// types already added stay registered.
				return RegisterAssemblyDef(assemblyDefinition, caption, isExternal);
			}
			catch (Exception ex)
			{
				// Any failure is logged at debug level and yields null, which callers must handle.
				Logger.DebugException("Unable to load assembly: " + (assemblyPath ?? "empty"), ex);
			}
			return null;
		}

		public bool RegisterAlias(Type type, string alias)
		{
			var resolved = ResolveType(type);
			return RegisterAlias(resolved, alias, (type.IsArray) ? GetArrayDimension(type) : new int[0]);
		}

		public bool RegisterAlias(CustomTypeDefinition t, string alias, int[] arrayDimension)
		{
		    lock (_lockingObjectType)
		    {
                // Registers the type first if needed; an existing alias for the same wrapper is
                // overwritten, and the result is always true.
                if (!_definedTypes.Contains(t))
                {
                    RegisterType(t);
                }
                _codeAliasDic[new TypeWrapper {ArrayDimension = arrayDimension, TypeDef = t}] = alias;
                return true;
		    }
		}

		public void RegisterType(TypeDefinition type)
		{
			RegisterType(new CustomTypeDefinition(type));
		}

        public void RegisterType(CustomTypeDefinition type)
        {
            lock (_lockingObjectType)
            {
                // The HashSet ignores an entry equal to one already present.
                _definedTypes.Add(type);
            }
        }

        public void RegisterType(Type type)
        {
            var temp = ResolveType(type);
            RegisterType(temp);
        }

		public void RemoveAssembly(string assembly)
        {
            // Takes AssemblyLock, then _lockingObjectType; code that takes both should keep this
            // order to avoid a deadlock.
            lock (AssemblyLock)
		    {
		        lock (_lockingObjectType)
		        {
		            // Explicitly referenced types survive removal of their module.
		            _definedTypes.RemoveWhere(
		                p => p.ModuleFullyQualifiedName.Equals(assembly, StringComparison.InvariantCultureIgnoreCase) && !p.IsExplicitlyReferenced);
		        }

                var assemblyDef = _definedAssemblies.FirstOrDefault(p => p.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));
		        if (assemblyDef != null && assemblyDef.IsExternal)
		        {
                    ExternalReferenceProvider.Remove(assemblyDef.AssemblyPath);
		        }

		        // The record is matched by dll name or by path, ignoring case for the path.
		        _definedAssemblies.RemoveAll(p => p.AssemblyDllName == assembly || p.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));
            }
		}

		public CustomTypeDefinition ResolveType(Type t)
		{
			// The assembly name is taken before unwrapping; ranks and generic arguments are
			// dropped, so List<int>[] resolves to the List`1 definition and callers track ranks
			// separately.
			var s = t.Assembly.FullName;
			while (t.IsArray)
            {
                t = t.GetElementType();
            }
            if (t.IsGenericType) {
                t = t.GetGenericTypeDefinition();
                return SearchDefinedTypes(t, s);
            }
            return SearchDefinedTypes(t, s);
		}

		public string ResolveTypeName(Type type, bool resolveAlias = false)
		{
			string aliasFor = null;
			if (resolveAlias)
			{
				aliasFor = GetAliasFor(type);
			}
			// A non-blank alias for the whole type, including array ranks, wins over the built
			// name.
			if (!string.IsNullOrWhiteSpace(aliasFor)) return aliasFor;

			var dimensionLength = 0;
			if (type.IsArray)
			{
				dimensionLength = type.GetArrayRank();
                type = type.GetElementType();
            }
            // Strips the arity suffix and then adds generic arguments and one array level:
            // Dictionary<string,int[]> gives "Dictionary<String,Int32[]>", while int[][] gives
            // "Int32[][]" because the inner array keeps its runtime name.
            var sb = type.IsGenericType && type.Name.IndexOf("`", StringComparison.InvariantCultureIgnoreCase) >= 0
                ? type.Name.Substring(0, type.Name.IndexOf("`", StringComparison.InvariantCultureIgnoreCase))
                : type.Name;
            return sb + GetGenericTypeArgumentArray(type, resolveAlias) + GetDimension(dimensionLength);
		}

		public void RollbackReferenceChanges()
		{
			// Discards staged changes without touching registered assemblies or types.
			NonCommitedReferences.Clear();
		}

	    public AssemblyValidationResult ValidateAssemblies(IEnumerable<string> assemblyPath)
		{
			var externalAssemblyToUnload = new List<string>();

			var assemblyValidationResult = new AssemblyValidationResult(this);
			foreach (var assemblyToAdd in assemblyPath)
		    {
				// A path that is already an external reference and is staged for removal goes to
				// ExternalAssembliesToRemove and is not validated.
				if (ExternalReferenceProvider.ContainsReference(assemblyToAdd) && NonCommitedReferences.Any(p => p.Path.Equals(assemblyToAdd, StringComparison.InvariantCultureIgnoreCase) && p.Modified == AddRemove.Remove))
				{
					externalAssemblyToUnload.Add(assemblyToAdd);
					continue;
				}

				try
		        {
                    // Used only as a probe: a missing or non-managed file throws, which marks the
                    // path invalid.
                    AssemblyName.GetAssemblyName(assemblyToAdd);
		        }
				catch(Exception)
		        {
					assemblyValidationResult.NonValidAssemblies.Add(assemblyToAdd);
					continue;
		        }

		        // The remaining paths are split into already loaded and newly valid.
		        if (IsAssemblyLoaded(assemblyToAdd))
		        {
					assemblyValidationResult.AlreadyLoadedAssemblies.Add(assemblyToAdd);
				}
				else
				{
					assemblyValidationResult.ValidAssemblies.Add(assemblyToAdd);
				}
			}
			assemblyValidationResult.ExternalAssembliesToRemove = externalAssemblyToUnload;
			return assemblyValidationResult;
		}

        internal AssemblyDefinition GetAssemblyDefinition(string assemblyPath)
        {
            var readerParameters = new ReaderParameters();
            readerParameters.AssemblyResolver = _assemblyResolver;
            readerParameters.ReadSymbols = false;
            var info = new FileInfo(assemblyPath);
            // For a path that does not exist, the file name without its extension is loaded as an
            // assembly name ("System.Xml.dll" becomes "System.Xml") to find its location; a
            // failure is rethrown as FileNotFoundException with the original path.
            if (!info.Exists)
            {
                try
                {
                    assemblyPath = Assembly.Load(Path.GetFileNameWithoutExtension(info.Name)).Location;
                }
                catch(Exception ex)
                {
                    throw new FileNotFoundException("Assembly file was not found.", assemblyPath, ex);
                }
            }

            return AssemblyDefinition.ReadAssembly(assemblyPath, readerParameters);
        }

        protected void LoadFromGAC()
		{
            // Runs once per instance.
            if (_dllsLoaded) return;
            var systemAssemblies = GetGlobalAssemblyCacheDir();
#pragma warning disable IDE0028 // Auflistungsinitialisierung vereinfachen
		    var ignoreList = new string[0];
#pragma warning restore IDE0028 // Auflistungsinitialisierung vereinfachen
		    // Loads every *.dll in the computed directory under the "GAC" caption; LoadAssembly
		    // logs failures, so one bad file does not stop the loop.
		    foreach (var fi in new DirectoryInfo(systemAssemblies).GetFiles(@"*.dll").Where(fi => !ignoreList.Any(e => string.Equals(e, fi.Name))))
			{
				LoadAssembly(fi.FullName, "GAC");
			}

            var additionalAssembliesDir = Path.Combine(systemAssemblies, "Additional");
            if (Directory.Exists(additionalAssembliesDir))
            {
                // Optional fixed files from the "Additional" subfolder are loaded only if they
                // exist.
                foreach (var fileName in new List<string> { "Additional1.dll", "Additional2.dll", "Additional3.dll" })
                {
                    var filePath = Path.Combine(additionalAssembliesDir, fileName);
                    if (File.Exists(filePath))
                    {
                        LoadAssembly(filePath, "GAC");
                    }
                }
            }

            _dllsLoaded = true;
        }

		private CustomAssemblyDefinition RegisterAssemblyDef(AssemblyDefinition assemblyDefinition, string caption = "Misc", bool isExternal = false)
		{
            lock (AssemblyLock)
            {
                var customAssemblyDefinition = new CustomAssemblyDefinition(assemblyDefinition, caption, isExternal);
                // If an equal record exists, it is returned and no duplicate is added.
                var temp = _definedAssemblies.FirstOrDefault(p => p.Equals(customAssemblyDefinition));

                // An external path is added to the provider if the provider lacks it and the
                // record is new or the existing one is also external.
                if (isExternal && (temp == null || temp.IsExternal) && !ExternalReferenceProvider.ContainsReference(customAssemblyDefinition.AssemblyPath))
                {
                    ExternalReferenceProvider.Add(customAssemblyDefinition.AssemblyPath);
                }

                if (temp != null)
                {
                    return temp;
                }

                _definedAssemblies.Add(customAssemblyDefinition);
                return customAssemblyDefinition;
            }
        }

        /// <summary>
        /// Lookup order: registered types by assembly and type full name, then the short list, then
        /// the type's own assembly read from disk, and finally an import into the generic module.
        /// Results from the last two steps are not registered.
        /// </summary>
        private CustomTypeDefinition SearchDefinedTypes(Type type, string assemblyFullName = null)
		{
            var searchedAssemblyFullName = assemblyFullName ?? type.Assembly.FullName;
            CustomTypeDefinition typeDefinition;
            lock (_lockingObjectType)
            {
                typeDefinition = _definedTypes
                    .Where(p => p.AssemblyFullName == searchedAssemblyFullName)
                    .FirstOrDefault(p => p.FullName == type.FullName);
            }
            if (typeDefinition != null)
            {
                return typeDefinition;
            }

            typeDefinition = _generalShortList.Where(p => p.TypeDef.AssemblyFullName == assemblyFullName).Select(s => s.TypeDef).FirstOrDefault(p => p.FullName == type.FullName);
            if (typeDefinition != null)
            {
                return typeDefinition;
            }

		    string typeAssemblyFullName = type.Assembly.Location;
            ReaderParameters readerParameters = new ReaderParameters();
            readerParameters.AssemblyResolver = _assemblyResolver;
            TypeDefinition definition = AssemblyDefinition.ReadAssembly(typeAssemblyFullName, readerParameters).MainModule.Types.FirstOrDefault(p => p.FullName == type.FullName);
            
			if (definition != null)
			{
				return new CustomTypeDefinition(definition);
			}
            return new CustomTypeDefinition(_genericModuleDefinition.Import(type).Resolve());
		}

        private string GetGlobalAssemblyCacheDir()
        {
            // Expands environment variables, unifies separators, and trims a trailing separator.
            return NormalizePath(Environment.ExpandEnvironmentVariables(GetGacRootDir()));
        }

        private string GetGacRootDir()
        {
            var imageRuntimeVersion = typeof(object).GetTypeInfo().Assembly.ImageRuntimeVersion;
            // Chooses the x64 or x32 folder by pointer size (8 bytes in a 64-bit process) and
            // appends the core library's runtime version string.
            return (IntPtr.Size == 8) ? @"\ImplementationAssemblies\Native\x64\" + imageRuntimeVersion : @"\ImplementationAssemblies\Native\x32\" + imageRuntimeVersion;
        }

		/// <summary>
		/// Rank 1 gives "[]", 3 gives "[,,]", and 0 or less gives "".
		/// </summary>
		private string GetDimension(int rank)
		{
			var result = ""; 
			if (rank <= 0) return result;
			result = "[";
			for (var i = 1; i < rank; i++)
				result += ',';
			result += "]";
			return result;
		}

		private string GetGenericTypeArgumentArray(Type type, bool resolveAlias)
		{
			// Each argument goes through ResolveTypeName, so aliases and arrays apply at every
			// nesting level; a generic definition has no GenericTypeArguments, so List`1 gives
			// "List<>".
			return type.IsGenericType 
                ? "<" + string.Join(",", type.GenericTypeArguments.Select(p => ResolveTypeName(p, resolveAlias))) + '>' 
                : "";
		}

		private void LoadTypeFromAssembly(TypeDefinition type)
		{
			RegisterType(new CustomTypeDefinition(type, false));
		}

        private string NormalizePath(string path)
        {
            // On Windows, " C:/a/b/ " becomes "C:\a\b".
            return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).Trim().TrimEnd(Path.DirectorySeparatorChar);
        }

        private string GetShortListName(TypeWrapper typeWrapper)
        {
            // Ordering key for GeneralShortList.
            var alias = GetAliasFor(typeWrapper.TypeDef, typeWrapper.ArrayDimension);
            return !string.IsNullOrWhiteSpace(alias) ? alias : typeWrapper.TypeDef.Name;
        }
	}
}
