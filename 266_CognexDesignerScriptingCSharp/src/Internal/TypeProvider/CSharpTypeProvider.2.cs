/*
 * Keeps a registry of types and assemblies for C# scripting. It reads assembly metadata through
 * Mono.Cecil and uses reflection only where a runtime Type is asked for. LoadAssembly reads an
 * assembly, registers its public top-level types into the supported-type set and records the
 * assembly. Reference additions and removals wait in NonCommitedReferences until
 * CommitReferenceChanges applies them or RollbackReferenceChanges discards them. Aliases, a
 * general short list and a bounded history of recent types sit alongside, keyed by TypeWrapper (a
 * type definition plus array dimensions). typeLock guards types and aliases, AssemblyLock the
 * assembly list and historyLock the history; RemoveAssembly takes AssemblyLock before typeLock.
 */
namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Diagnostics.Logging;

    using Mono.Cecil;

    /// <summary>
    /// A CSharp specific <see cref="ICSharpTypeProvider"/> implementation.
    /// </summary>
    public abstract class CSharpTypeProvider : ICSharpTypeProvider, ISupportedTypes, ITypeHistorySupport, ITypeNameResolver
    {
        /// <summary>
        /// Static logger shared by all instances; assembly load and commit failures are written
        /// here instead of being thrown to the caller.
        /// </summary>
        private static readonly ILogger LogError = LogManager.GetLogger(typeof(CSharpTypeProvider));

        /// <summary>
        /// Alias per type and array shape, keyed by a TypeWrapper built from a type definition and
        /// its dimension list; read and written only under typeLock.
        /// </summary>
        private readonly Dictionary<TypeWrapper, string> aliases = new Dictionary<TypeWrapper, string>();

        /// <summary>
        /// Registered assemblies, guarded by AssemblyLock; AddAssembly appends an entry only when
        /// no equal CustomAssemblyDefinition is already present.
        /// </summary>
        private readonly List<CustomAssemblyDefinition> assemblies = new List<CustomAssemblyDefinition>();

        /// <summary>
        /// Empty in-memory module that ResolveType uses as a last resort to import and resolve a
        /// runtime type not found by name among its assembly's top-level types.
        /// </summary>
        private readonly ModuleDefinition coreModuleDefinition = ModuleDefinition.CreateModule("Core", ModuleKind.Dll);

        /// <summary>
        /// Most recent type first; HistoryEnqueue trims it to HistoryLength after each insert.
        /// </summary>
        private readonly List<Type> history = new List<Type>();

        private readonly object historyLock = new object();

        private readonly object typeLock = new object();

        /// <summary>
        /// Every registered type; RemoveAssembly drops a module's types from here unless they are
        /// marked IsExplicitlyReferenced.
        /// </summary>
        private readonly HashSet<CustomTypeDefinition> supportedTypes = new HashSet<CustomTypeDefinition>();

        /// <summary>
        /// One resolver instance shared by every metadata read in this provider, so references are
        /// resolved the same way for all loaded assemblies.
        /// </summary>
        private readonly DefaultAssemblyResolver assemblyResolver = new DefaultAssemblyResolver();

        private readonly List<TypeWrapper> shortList = new List<TypeWrapper>();

        /// <summary>
        /// Protected so derived providers can synchronize their own work with the assembly list.
        /// </summary>
        protected readonly object AssemblyLock = new object();

        /// <summary>
        /// Set at the end of LoadFromGAC, after which further calls return at once.
        /// </summary>
        private bool IsSupportedAsseblyLoaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpTypeProvider" /> class.
        /// </summary>
        protected CSharpTypeProvider()
        {
            // A null-object provider until a caller assigns a real one, so the Add, Remove and
            // ContainsReference calls below always have a target.
            this.ExternalReferenceProvider = new NullExternalReferenceProvider();
            // The history keeps five types unless changed.
            this.HistoryLength = 5;
        }

        /// <inheritdoc />
        public Type DefaultType => typeof(object);

        /// <inheritdoc />
        public IExternalReferenceProvider ExternalReferenceProvider { get; set; }

        /// <inheritdoc />
        public IEnumerable<TypeWrapper> GeneralShortList => this.shortList.OrderBy(this.GetSortName);

        /// <inheritdoc />
        public IEnumerable<Type> History
        {
            get
            {
                lock (this.historyLock)
                {
                    // The list is trimmed only on enqueue, so Take also caps the result if
                    // HistoryLength was lowered since; the copy is taken under the lock.
                    return this.history.Take(this.HistoryLength).ToList();
                }
            }
        }

        /// <inheritdoc />
        public int HistoryLength { get; set; }

        /// <inheritdoc />
        public ObservableCollection<NonCommitedAssembly> NonCommitedReferences { get; } = new ObservableCollection<NonCommitedAssembly>();

        /// <inheritdoc />
        public IEnumerable<CustomAssemblyDefinition> RegisteredAssemblies
        {
            get
            {
                lock (this.AssemblyLock)
                {
                    return this.assemblies;
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<CustomTypeDefinition> RegisteredTypes
        {
            get
            {
                lock (this.typeLock)
                {
                    // A copy, so callers can enumerate while other threads register types.
                    return this.supportedTypes.ToList();
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedTypes
        {
            get
            {
                lock (this.typeLock)
                {
                    // The names are materialized inside the lock. AvailableTypes below copies
                    // the set under the lock and loads each type through reflection.
                    return this.supportedTypes.Select(p => p.AssemblyQualifiedTypeName).ToList();
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<System.Type> AvailableTypes
        {
            get
            {
                List<CustomTypeDefinition> types;
                lock (this.typeLock)
                {
                    // Only the copy is made under the lock; the Select runs lazily, so each
                    // enumeration calls Assembly.Load through GetType per type, and a load failure
                    // reaches the enumerating caller.
                    types = this.supportedTypes.ToList();
                }

                return types.Select(this.GetType);
            }
        }

        /// <summary>
        /// Expands the environment variable named by RuntimeDirectory, normalizes separators and
        /// drops a trailing separator; an undefined variable is left unexpanded by
        /// ExpandEnvironmentVariables, giving a path that does not exist.
        /// </summary>
        private string BasePath => this.TrimPath(Environment.ExpandEnvironmentVariables(this.RuntimeDirectory));

        private string RuntimeDirectory
        {
            get
            {
                // The variable name combines the process bitness (IntPtr.Size of 8 means a 64-bit
                // process) with the runtime version of the assembly that defines object.
                string version = Assembly.GetAssembly(typeof(object)).ImageRuntimeVersion;
                if (IntPtr.Size == 8)
                {
                    return "%RUNTIME_DIRECTORY_X64" + version + "%";
                }

                return "%RUNTIME_DIRECTORY_X86" + version + "%";
            }
        }

        /// <inheritdoc/>
        public bool AddToGeneralShortList(System.Type t)
        {
            // ResolveType strips arrays to the element type, so the ranks travel separately; int
            // and int[] therefore make distinct short list entries.
            var cop = this.ResolveType(t);
            return this.AddToGeneralShortList(cop, t.IsArray ? this.GetArrayDimension(t) : new int[] { });
        }

        /// <inheritdoc/>
        public List<CustomAssemblyDefinition> CommitReferenceChanges()
        {
            var loadedExternalAssemblies = new List<CustomAssemblyDefinition>();

            // Additions run before removals, each loaded as external under the caption
            // "_External"; LoadAssembly itself catches failures and returns null, so a failed add
            // simply yields no entry.
            foreach (var addRef in this.NonCommitedReferences.Where(p => p.Modified == AddRemove.Add))
            {
                try
                {
                    var assDef = this.LoadAssembly(addRef.Path, "_External", true);
                    if (assDef != null)
                    {
                        loadedExternalAssemblies.Add(assDef);
                    }
                }
                catch (FileNotFoundException ex)
                {
                    LogError.ErrorException("Could not add assembly: ", ex);
                }
            }

            foreach (var remRef in this.NonCommitedReferences.Where(p => p.Modified == AddRemove.Remove))
            {
                // The external reference is removed for every path marked for removal, whether or
                // not the path matched a registered assembly.
                this.RemoveAssembly(remRef.Path);
                this.ExternalReferenceProvider.Remove(remRef.Path);
            }

            // Pending changes are cleared even when some additions failed; those failures appear
            // only in the log.
            this.NonCommitedReferences.Clear();

            return loadedExternalAssemblies;
        }

        /// <inheritdoc/>
        public string GetAliasFor(System.Type type)
        {
            var typeInfo = this.ResolveType(type);
            // Array types are looked up by element definition plus ranks, matching how
            // RegisterAlias(Type, string) stores them.
            return this.GetAliasFor(typeInfo, type.IsArray ? this.GetArrayDimension(type) : new int[]{});
        }

        /// <inheritdoc/>
        public string GetAliasFor(CustomTypeDefinition resolved)
        {
            return this.GetAliasFor(resolved, new int[] { });
        }

        /// <inheritdoc/>
        public string GetAliasFor(CustomTypeDefinition resolved, int[] arrayDimension)
        {
            // The lookup key is built exactly as RegisterAlias builds it, so the same type and
            // dimensions find the same entry.
            TypeWrapper typeDef = new TypeWrapper()
                                    {
                                        ArrayDimension =
                                            arrayDimension
                                    };
            typeDef.TypeDef = resolved;
            lock (this.typeLock)
            {
                // Returns an empty string, not null, when no alias exists; ResolveTypeName and
                // GetSortName treat that as no alias through IsNullOrWhiteSpace.
                return this.aliases.ContainsKey(typeDef) ? this.aliases[typeDef] : string.Empty;
            }
        }

        /// <inheritdoc/>
        public int[] GetArrayDimension(System.Type predefinedType)
        {
            // Ranks are collected outermost first: typeof(int[][,]) is a one-dimensional array of
            // int[,], giving {1, 2}; a non-array type gives an empty array.
            var arrayDimension = new List<int>();
            while (predefinedType.IsArray)
            {
                arrayDimension.Add(predefinedType.GetArrayRank());
                predefinedType = predefinedType.GetElementType();
            }

            return arrayDimension.ToArray();
        }

        /// <inheritdoc/>
        public CustomAssemblyDefinition GetAssemblyDefinition(string assemblyPath, string category, bool isExternal)
        {
            return new CustomAssemblyDefinition(this.GetAssemblyDefinition(assemblyPath), category, isExternal);
        }

        /// <inheritdoc/>
        public IEnumerable<CustomAssemblyDefinition> GetExternalAssemblies()
        {
            lock (this.AssemblyLock)
            {
                return this.assemblies.Where(p => p.IsExternal).ToList();
            }
        }

        /// <inheritdoc/>
        public System.Type GetType(CustomTypeDefinition customTypeDefinition)
        {
            // Loads the assembly by full name into the current AppDomain on each call;
            // Assembly.Load throws when it cannot be found, and GetType returns null when the name
            // is absent.
            return Assembly.Load(customTypeDefinition.AssemblyFullName).GetType(customTypeDefinition.FullName);
        }

        // the core's ITypeHistorySupport names this member HistoryEnque
        void ITypeHistorySupport.HistoryEnque(System.Type item) => this.HistoryEnqueue(item);

        /// <inheritdoc/>
        public void HistoryEnqueue(System.Type item)
        {
            // Null items are ignored, leaving the history unchanged.
            if (item == null)
            {
                return;
            }

            lock (this.historyLock)
            {
                // Type comparison is by reference, so enqueuing a type already present moves it to
                // the front instead of duplicating it.
                var existingItem = this.history.FirstOrDefault(p => p == item);
                if (existingItem != null)
                {
                    this.history.Remove(existingItem);
                }

                this.history.Insert(0, item);

                // With HistoryLength 5 and six entries after the insert, RemoveRange(5, 1) drops
                // the oldest.
                if (this.history.Count > this.HistoryLength)
                {
                    this.history.RemoveRange(this.HistoryLength, this.history.Count - this.HistoryLength);
                }
            }
        }

        /// <inheritdoc/>
        public bool IsAssemblyLoaded(string path)
        {
            lock (this.typeLock)
            {
                // Fast path: any registered type whose module path equals the given path, ignoring
                // case.
                if (this.supportedTypes.Any(p => p.ModuleFullyQualifiedName.Equals(path, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }

                var readerParameters = new ReaderParameters();
                readerParameters.AssemblyResolver = this.assemblyResolver;
                readerParameters.ReadSymbols = false;

                // Otherwise the file's metadata is read and its full assembly name compared, so
                // the same assembly at another path also counts as loaded.
                if (File.Exists(path))
                {
                    var a = AssemblyDefinition.ReadAssembly(path, readerParameters);
                    return this.supportedTypes.Any(p => p.AssemblyFullName == a.FullName);
                }
            }

            // When the path is not an existing file it is matched against the full name or file
            // name of assemblies already in the AppDomain, then rechecked by that assembly's
            // location.
            var loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(p => p.FullName.Equals(path) || Path.GetFileName(p.Location) == path);
            if (loadedAssembly != default(Assembly))
            {
                return this.IsAssemblyLoaded(loadedAssembly.Location);
            }

            return false;
        }

        /// <inheritdoc/>
        public bool IsInternalAssembly(string assemblyName)
        {
            lock (this.AssemblyLock)
            {
                // The DLL name comparison here is exact and case-sensitive.
                return this.assemblies.Any(p => !p.IsExternal && p.AssemblyDllName == assemblyName);
            }
        }

        /// <inheritdoc/>
        public bool IsTypeSupported(System.Type type)
        {
            return true;
        }

        /// <inheritdoc/>
        public CustomAssemblyDefinition LoadAssembly(string assemblyPath)
        {
            return this.LoadAssembly(assemblyPath, "Misc");
        }

        /// <inheritdoc/>
        public CustomAssemblyDefinition LoadAssembly(string assemblyPath, string caption, bool isExternal = false)
        {
            try
            {
                var s = this.GetAssemblyDefinition(assemblyPath);
                // MainModule.Types lists only top-level types, so nested types are not registered;
                // types are registered before the assembly is recorded.
                foreach (var t in s.MainModule.Types.Where(p => (p.IsClass || p.IsInterface || p.IsEnum) && p.IsPublic))
                {
                    this.RegisterSupportedTypes(t);
                }

                // If an equal assembly is already registered, the existing entry is returned with
                // its original category.
                return this.AddAssembly(s, caption, isExternal);
            }
            catch (Exception ex)
            {
                // Any failure is logged at debug level and null returned; types registered before
                // the failure stay registered.
                LogError.DebugException("Could not load assembly:" + (assemblyPath ?? "null"), ex);
                return null;
            }
        }

        /// <inheritdoc/>
        public bool RegisterAlias(System.Type type, string alias)
        {
            var typeDef = this.ResolveType(type);
            return this.RegisterAlias(typeDef, alias, type.IsArray ? this.GetArrayDimension(type) : new int[] { });
        }

        /// <inheritdoc/>
        public bool RegisterAlias(CustomTypeDefinition t, string alias, int[] arrayDimension)
        {
            lock (this.typeLock)
            {
                // An aliased type not yet known is registered, so it also appears among the
                // supported types.
                if (!this.supportedTypes.Contains(t))
                {
                    this.RegisterType(t);
                }

                var aliases = this.aliases;
                TypeWrapper typeDef = new TypeWrapper()
                                        {
                                            ArrayDimension =
                                                arrayDimension
                                        };
                typeDef.TypeDef = t;
                aliases[typeDef] = alias;
            }
            // Returns true in every case, including when an existing alias is overwritten.
            return true;
        }

        /// <inheritdoc/>
        public void RegisterType(TypeDefinition type)
        {
            this.RegisterType(new CustomTypeDefinition(type));
        }

        /// <inheritdoc/>
        public void RegisterType(CustomTypeDefinition type)
        {
            lock (this.typeLock)
            {
                // The set ignores a type already present, judged by CustomTypeDefinition equality.
                this.supportedTypes.Add(type);
            }
        }

        /// <inheritdoc/>
        public void RegisterType(Type type)
        {
            // Arrays and generic arguments are stripped by ResolveType, so int[] registers int and
            // List<int> registers the open List`1.
            var td = this.ResolveType(type);
            this.RegisterType(td);
        }

        /// <inheritdoc/>
        public void RemoveAssembly(string assembly)
        {
            lock (this.AssemblyLock)
            {
                // The path lookup ignores case and only serves to drop the external reference. The
                // list removal below matches on the DLL name, compared exactly, or on the path,
                // compared without regard to case.
                var foundAssembly = this.assemblies.FirstOrDefault(p => p.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));

                if (foundAssembly != null)
                {
                    if (foundAssembly.IsExternal)
                    {
                        // Only external assemblies carry an external reference to drop.
                        this.ExternalReferenceProvider.Remove(foundAssembly.AssemblyPath);
                    }
                }

                // Removal matches the DLL name exactly or the path ignoring case.
                this.assemblies.RemoveAll(p => p.AssemblyDllName == assembly || p.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));

                lock (this.typeLock)
                {
                    // Types marked IsExplicitlyReferenced survive removal of their module.
                    this.supportedTypes.RemoveWhere(p => p.ModuleFullyQualifiedName.Equals(assembly, StringComparison.InvariantCultureIgnoreCase) && !p.IsExplicitlyReferenced);
                }
            }
        }

        /// <inheritdoc/>
        public CustomTypeDefinition ResolveType(System.Type t)
        {
            var type = t;
            // The assembly name is read before stripping; an array type reports its element type's
            // assembly.
            string assemblyFullName = t.Assembly.FullName;
            while (type.IsArray)
            {
                type = type.GetElementType();
            }

            if (type.IsGenericType)
            {
                // Generic types resolve to their open definition: List<string>[] ends as List`1.
                type = type.GetGenericTypeDefinition();
            }

            return this.ResolveType(type, assemblyFullName);
        }

        /// <inheritdoc/>
        public string ResolveTypeName(System.Type type, bool resolveAlias = false)
        {
            string returnValue = null;
            // When resolveAlias is set, a non-blank alias wins over the computed name.
            if (resolveAlias)
            {
                returnValue = this.GetAliasFor(type);
            }

            if (!string.IsNullOrWhiteSpace(returnValue))
            {
                return returnValue;
            }

            // Only the outer array level is taken here; inner levels stay in the element type's
            // Name, so int[][] gives "Int32[]" plus "[]", i.e. "Int32[][]".
            var rank = 0;
            if (type.IsArray)
            {
                rank = type.GetArrayRank();
                type = type.GetElementType();
            }

            // A generic type name ends in a backtick and arity, such as "List`1", which is cut to
            // "List".
            if (type.IsGenericType && type.Name.IndexOf("`", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                returnValue = type.Name.Substring(0, type.Name.IndexOf("`", System.StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                returnValue = type.Name;
            }

            // Generic arguments are named recursively with the same alias flag:
            // Dictionary<string,int> gives "Dictionary<String,Int32>".
            var ga = this.CalculateGenericTypeArguments(type, resolveAlias);
            returnValue += ga + this.ArrayRank(rank);
            return returnValue;
        }

        /// <inheritdoc/>
        public void RollbackReferenceChanges()
        {
            // Only pending changes are discarded; loaded assemblies and registered types are
            // untouched.
            this.NonCommitedReferences.Clear();
        }

        /// <inheritdoc />
        public AssemblyValidationResult ValidateAssemblies(IEnumerable<string> assemblyPath)
        {
            var externalAssembliesToRemove = new List<string>();
            var result = new AssemblyValidationResult(this);

            foreach (var path in assemblyPath)
            {
                // A path already referenced and marked for removal is set aside for removal and
                // skips validation.
                if (this.ExternalReferenceProvider.ContainsReference(path) && this.NonCommitedReferences.Any(p => p.Path.Equals(path, StringComparison.InvariantCultureIgnoreCase) && p.Modified == AddRemove.Remove))
                {
                    externalAssembliesToRemove.Add(path);
                    continue;
                }

                try
                {
                    // GetAssemblyName throws for a missing file or an image that is not a managed
                    // assembly; any exception counts as invalid.
                    AssemblyName.GetAssemblyName(path);
                }
                catch (Exception)
                {
                    result.NonValidAssemblies.Add(path);
                    continue;
                }

                // Each valid path lands in exactly one of the two lists.
                if (this.IsAssemblyLoaded(path))
                {
                    result.AlreadyLoadedAssemblies.Add(path);
                }
                else
                {
                    result.ValidAssemblies.Add(path);
                }
            }

            result.ExternalAssembliesToRemove = externalAssembliesToRemove;

            return result;
        }

        internal AssemblyDefinition GetAssemblyDefinition(string assemblyPath)
        {
            var readerParameters = new ReaderParameters();
            readerParameters.AssemblyResolver = this.assemblyResolver;
            // Symbol files are not read.
            readerParameters.ReadSymbols = false;

            var file = new FileInfo(assemblyPath);
            // A missing file is taken as an assembly name: "System.Xml.dll" loads "System.Xml"
            // into the AppDomain to find its location.
            if (!file.Exists)
            {
                try
                {
                    assemblyPath = Assembly.Load(Path.GetFileNameWithoutExtension(file.Name)).Location;
                }
                catch (Exception ex)
                {
                    // A load failure is rethrown as FileNotFoundException carrying the original
                    // path and the cause.
                    throw new FileNotFoundException("Can't resolve assembly path:", assemblyPath, ex);
                }
            }
            return AssemblyDefinition.ReadAssembly(assemblyPath, readerParameters);
        }

        /// <summary>
        /// Loads the base assemblies once per instance.
        /// </summary>
        protected void LoadFromGAC()
        {
            if (this.IsSupportedAsseblyLoaded)
            {
                return;
            }

            // Entries are compared with file names without extension; entries that start with an
            // underscore are also matched as substrings of the file name.
            List<string> ignoreList = new List<string>()
                                      {
                                          "_contract", "_pipe", "_cortex", "Cognex.Mvision.CoreTypes",
                                          "Cognex.Mvision.GeoTransform.4.0", "Cognex.Mvision.GeoTransform.CoreTypes",
                                          "Cognex.Mvision.Graphics", "Cognex.Mvision.ImageTransform.CoreTypes",
                                          "Cognex.Mvision.ImageTransform.4.0", "Cognex.Mvision.Rendering.CoreTypes",
                                          "Cognex.Mvision.Rendering", "Cognex.Mvision.AppFinalizer", "Cognex.Mvision.ImageBufferManager",
                                          "Cognex.Mvision.ImageBufferManager.CoreTypes", "Cognex.Mvision.ImageBufferManager.Drawing.CoreTypes",
                                          "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0", "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0.Impl",
                                          "Cognex.Mvision.ImageBufferManager.Drawing.CoreTypes", "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0.Interfaces",
                                          "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0", "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0.Impl",
                                          "Cognex.Mvision.ImageBufferManager.Drawing.Framework.Graphics", "Cognex.Mvision.ImageBufferManager.Drawing.Rendering.CoreTypes.4.0.Abstractions",
                                          "Cognex.Mvision.Framework.Graphics", "Cognex.Mvision.CoreTypes.4.0", "Cognex.Mvision.Logging.IPCAppender.4.0"
                                      };
            // Files are skipped when their name without extension matches an ignore list entry, or
            // when their name contains an entry that starts with an underscore.
            var assemblyPathes = new DirectoryInfo(this.BasePath).GetFiles("*.dll").Where(fi => !ignoreList.Any(e => string.Equals(e, Path.GetFileNameWithoutExtension(fi.Name), StringComparison.OrdinalIgnoreCase) || (e.StartsWith("_") && fi.Name.IndexOf(e, StringComparison.OrdinalIgnoreCase) >= 0)));
            // Each file goes through LoadAssembly, which logs and skips one that fails to load.
            foreach (FileInfo file in assemblyPathes)
            {
                this.LoadAssembly(file.FullName, "Mvision");
            }

            // From the "Shared" subfolder only the three listed files are loaded, each only if
            // present.
            string directoryPath = Path.Combine(this.BasePath, "Shared");
            if (Directory.Exists(directoryPath))
            {
                List<string> fileNameExceptions = new List<string>()
                                                  {
                                                      "icsharpcode.nrefactory.cs.dll",
                                                      "icsharpcode.nrefactory.dll",
                                                      "log4net.ipcappender.4.0.dll"
                                                  };

                foreach (var fileName in fileNameExceptions)
                {
                    string path = Path.Combine(directoryPath, fileName);
                    if (File.Exists(path))
                    {
                        this.LoadAssembly(path, "Mvision");
                    }
                }
            }

            // Set even when some loads failed, so they are not retried on this instance.
            this.IsSupportedAsseblyLoaded = true;
        }
        
        private CustomAssemblyDefinition AddAssembly(AssemblyDefinition assemblyDefinition, string category = "Misc", bool external = false)
        {
            lock (this.AssemblyLock)
            {
                CustomAssemblyDefinition assemblyToAdd = new CustomAssemblyDefinition(assemblyDefinition, category, external);
                // Equality is decided by CustomAssemblyDefinition.Equals.
                var existingAssembly = this.assemblies.FirstOrDefault(assembly => assembly.Equals(assemblyToAdd));

                // An external reference is recorded when an external assembly is new or already
                // external; an existing internal entry is not turned external.
                if (external && (existingAssembly == null || existingAssembly.IsExternal))
                {
                    if (!this.ExternalReferenceProvider.ContainsReference(assemblyToAdd.AssemblyPath))
                    {
                        this.ExternalReferenceProvider.Add(assemblyToAdd.AssemblyPath);
                    }
                }

                if (existingAssembly == null)
                {
                    this.assemblies.Add(assemblyToAdd);
                    return assemblyToAdd;
                }

                return existingAssembly;
            }
        }

        private bool AddToGeneralShortList(CustomTypeDefinition c, int[] e)
        {
            // Built with the same shape as alias keys, so Contains compares by TypeWrapper
            // equality.
            var t = new TypeWrapper() { ArrayDimension = e, TypeDef = c };

            if (this.shortList.Contains(t))
            {
                return false;
            }

            this.shortList.Add(t);
            return true;
        }

        private CustomTypeDefinition ResolveType(System.Type c, string name = null)
        {
            CustomTypeDefinition primitiveType;
            var assemblyFullName = name ?? c.Assembly.FullName;

            lock (this.typeLock)
            {
                // Registered types are searched first, by assembly full name and type full name.
                primitiveType = this.supportedTypes.Where(p => p.AssemblyFullName == assemblyFullName).FirstOrDefault(p => p.FullName == c.FullName);
            }

            if (primitiveType != null)
            {
                return primitiveType;
            }

            // Next the short list, matched on the name argument rather than on assemblyFullName.
            primitiveType = this.shortList.Where(p => p.TypeDef.AssemblyFullName == name).Select(p => p.TypeDef).FirstOrDefault(p => p.FullName == c.FullName);

            if (primitiveType != null)
            {
                return primitiveType;
            }

            // Then the type's assembly file is read from disk and its top-level types searched;
            // the result is returned without being registered.
            var typeDef = AssemblyDefinition.ReadAssembly(Assembly.GetAssembly(c).Location, new ReaderParameters { AssemblyResolver = this.assemblyResolver }).MainModule.Types.FirstOrDefault(p => p.FullName.Equals(c.FullName));

            if (typeDef != null)
            {
                return new CustomTypeDefinition(typeDef);
            }

            // Fallback for types not found above, such as nested types: import into the core
            // module and resolve the reference.
            return new CustomTypeDefinition(this.coreModuleDefinition.Import(c).Resolve());
        }

        private string ArrayRank(int c)
        {
            // Rank 3 produces "[,,]"; zero or negative produces an empty string.
            string d = "";
            if (c <= 0)
            {
                return d;
            }

            d = "[";
            int arrayRank = 1;
            while (arrayRank < c)
            {
                d += ",";
                arrayRank++;
            }

            d += "]";
            return d;
        }

        private string CalculateGenericTypeArguments(System.Type c, bool e)
        {
            // Non-generic types yield an empty string.
            return c.IsGenericType ? "<" + string.Join(",", c.GenericTypeArguments.Select(p => this.ResolveTypeName(p, e))) + ">" : string.Empty;
        }

        private void RegisterSupportedTypes(TypeDefinition c)
        {
            // Types from loaded assemblies use the two-argument constructor with false, unlike
            // RegisterType(TypeDefinition).
            this.RegisterType(new CustomTypeDefinition(c, false));
        }

        private string TrimPath(string c)
        {
            // On Windows " a/b/ " becomes "a\b".
            return c.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).Trim().TrimEnd(new[] { Path.DirectorySeparatorChar }); // Remove trailing slash
        }

        private string GetSortName(TypeWrapper c)
        {
            var alias = this.GetAliasFor(c.TypeDef, c.ArrayDimension);
            // The short list sorts by alias, falling back to the type definition's name when no
            // alias is registered.
            return string.IsNullOrWhiteSpace(alias) ? c.TypeDef.Name : alias;
        }
    }
}
