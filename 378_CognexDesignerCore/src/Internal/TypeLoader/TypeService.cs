/*
 * Keeps a process-wide registry of types and assemblies read with Mono.Cecil, along with UI
 * aliases, a short list of common types, a recently used type history and per-kind icon paths.
 * Assemblies are read from disk by path, and their top-level public classes, interfaces and enums
 * go into the registered type set while the assembly goes into the assembly list. ResolveType maps
 * a runtime Type to a CustomTypeDefinition by checking the registered set, then the short list,
 * then reading the type's own assembly file. External references are staged in
 * NonCommitedReferences and applied by CommitReferenceChanges, which also keeps the
 * external-reference settings in step. Two locks are used: one for the type set and alias map, one
 * for the history list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Internal.ExternalAssemblyReferences;
using Mono.Cecil;
using NLog;

namespace Cognex.Designer.Core.Internal.TypeLoader
{
    public static class TypeService
    {
        private static readonly Logger m_log = SystemLog.GetCurrentClassLogger();
        /// <summary>
        /// Guards m_LRUList only; the History getter and HistoryEnque take it.
        /// </summary>
        private static readonly object m_listLock = new object();
        /// <summary>
        /// Guards m_registeredTypes and m_aliasMap. RegisterAlias calls RegisterType while holding
        /// it, which works because C# lock is re-entrant for the same thread.
        /// </summary>
        private static readonly object m_collectionLock = new object();
        /// <summary>
        /// Shared by every ReadAssembly call here, so references between assemblies resolve through
        /// one resolver.
        /// </summary>
        private static readonly DefaultAssemblyResolver m_Resolver = new DefaultAssemblyResolver();

        /// <summary>
        /// The most recent entry is at index 0; HistoryEnque moves a repeated type to the front
        /// instead of adding it twice.
        /// </summary>
        private static readonly List<Type> m_LRUList = new List<Type>();
        /// <summary>
        /// The equality of CustomTypeDefinition decides what counts as a duplicate; adding an equal
        /// definition again leaves the set unchanged.
        /// </summary>
        private static readonly HashSet<CustomTypeDefinition> m_registeredTypes = new HashSet<CustomTypeDefinition>();
        private static readonly List<CustomAssemblyDefinition> m_registeredAssemblies =
            new List<CustomAssemblyDefinition>();
        private static readonly ObservableCollection<NonCommitedAssembly> m_nonCommitedAssemblies =
            new ObservableCollection<NonCommitedAssembly>();

        /// <summary>
        /// An empty in-memory module used only as an import target when a runtime type is not among
        /// the top-level types of its own assembly's main module.
        /// </summary>
        private static readonly ModuleDefinition m_module = ModuleDefinition.CreateModule("TempModule", ModuleKind.Dll);
        /// <summary>
        /// The key combines the type definition with its array dimensions, so an alias for a type
        /// and one for an array of it are separate entries.
        /// </summary>
        private static readonly Dictionary<TypeWrapper, string> m_aliasMap = new Dictionary<TypeWrapper, string>();

        /// <summary>
        /// Set only after LoadFromGAC finishes, so a throw partway through leaves it false and the
        /// next call scans again.
        /// </summary>
        private static bool m_isGacLoaded;
        private static readonly List<TypeWrapper> m_shortGeneralList = new List<TypeWrapper>();

        /// <summary>
        /// Every InstanceDescription value listed starts with an empty path; SetIcon overwrites the
        /// entry.
        /// </summary>
        private static readonly Dictionary<InstanceDescription, string> m_instanceImageLocations =
            new Dictionary<InstanceDescription, string>
                         {
                             {InstanceDescription.Class, ""},
                             {InstanceDescription.Enum, ""},
                             {InstanceDescription.Interface, ""},
                             {InstanceDescription.Struct, ""},
                             {InstanceDescription.Namespace, ""},
                             {InstanceDescription.Unknown, ""},
                         };

        /// <summary>
        /// Wraps the same dictionary instance, so SetIcon changes show through ImageLocations
        /// without re-wrapping.
        /// </summary>
        private static readonly ReadOnlyDictionary<InstanceDescription, string> m_instanceImageLocationsReadOnly =
            new ReadOnlyDictionary<InstanceDescription, string>(m_instanceImageLocations);

        static TypeService()
        {
            // With int.MaxValue, History returns the whole list unless a caller lowers it.
            HistoryLength = int.MaxValue;
        }

        public static int HistoryLength { get; set; }

        public static IEnumerable<CustomTypeDefinition> RegisteredTypes
        {
            get
            {
                lock (m_collectionLock)
                {
                    // A copy is taken while the lock is held, so callers can enumerate it while
                    // other threads register types.
                    return m_registeredTypes.ToList();
                }
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, and reads it without taking a lock.
        /// </summary>
        public static IEnumerable<CustomAssemblyDefinition> RegisteredAssemblies => m_registeredAssemblies;

        /// <summary>
        /// Sorted again on each enumeration, by alias when one is registered, otherwise by the
        /// Cecil type name.
        /// </summary>
        public static IEnumerable<TypeWrapper> GeneralShortList => m_shortGeneralList.OrderBy(GetDisplayName);

        public static IEnumerable<Type> History
        {
            get
            {
                lock (m_listLock)
                {
                    // Take copes with HistoryLength being larger than the count, and a zero or
                    // negative value gives an empty result; the copy lets callers enumerate after
                    // the lock is released.
                    return m_LRUList.Take(HistoryLength).ToList();
                }
            }
        }

        /// <summary>
        /// Answers in three stages: by module path among registered types, then by reading the
        /// file's assembly identity and comparing full names, then by finding a loaded AppDomain
        /// assembly with that full name or file name and retrying with its location. For example, a
        /// bare "Foo.dll" that is not an existing path matches by Path.GetFileName and is retried
        /// with the full location.
        /// </summary>
        public static bool IsAssemblyLoaded(string path)
        {
            lock (m_collectionLock)
            {
                //First try the m_registeredTypes:
                var isLoadedAsse = m_registeredTypes.Any(p =>
                    p.ModuleFullyQualifiedName.Equals(path, StringComparison.InvariantCultureIgnoreCase));
                if (isLoadedAsse)
                    return true;

                ReaderParameters parameters = new ReaderParameters();
                parameters.AssemblyResolver = m_Resolver;
                parameters.ReadSymbols = false;

                // A path that does not exist skips straight to the AppDomain check, which is what
                // handles bare names and full assembly names.
                if (File.Exists(path))
                {
                    var assembly = AssemblyDefinition.ReadAssembly(path, parameters);
                    // Catches the same assembly identity having been registered from a different
                    // path.
                    return m_registeredTypes.Any(p => p.AssemblyFullName == assembly.FullName);
                }
            }

            // Check assemblies dynamically loaded at runtime:
            var assemblyName = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(p =>
                p.FullName.Equals(path) || Path.GetFileName(p.Location) == path);

            if (assemblyName != null)
            {
                return IsAssemblyLoaded(assemblyName.Location);
            }
            return false;
        }

        /// <summary>
        /// Discards staged changes without touching registered types, assemblies or settings.
        /// </summary>
        public static void RollbackReferenceChanges()
        {
            NonCommitedReferences.Clear();
        }

        /// <summary>
        /// Additions are applied first, then removals, then the staging list is cleared; only
        /// additions that loaded are returned. A path staged both for adding and for removal is
        /// therefore loaded and then removed.
        /// </summary>
        public static List<CustomAssemblyDefinition> CommitReferenceChanges()
        {
            var commitedAssmeblys = new List<CustomAssemblyDefinition>();
            foreach (var addedAssembly in NonCommitedReferences.Where(a => a.Modifed == AddRemove.Add))
            {
                try
                {
                    // LoadAssembly catches its own errors and returns null, so a failed load is
                    // logged here and left out of the returned list.
                    var registeredAssembly = LoadAssembly(addedAssembly.Path, Resource.NewExternalReferences, true);
                    if (registeredAssembly != null)
                        commitedAssmeblys.Add(registeredAssembly);
                    else
                        m_log.Error(Resource.NewReferenceTypeLoadingError);
                }
                catch (FileNotFoundException ex)
                {
                    m_log.ErrorException(Resource.NewReferenceTypeLoadingError, ex); 
                }
            }

            // The settings are fetched once for all removals; if the settings or their list are
            // null, the settings update is skipped but the assembly is still removed.
            ExternalAssemblyReferencesService service =
                (ExternalAssemblyReferencesService)(Host.Register.GetComponent(typeof(ExternalAssemblyReferencesService).FullName));

            ExternalAssemblyReferenceSettings settings =
                service.GetSetting() as ExternalAssemblyReferenceSettings;

            foreach (var removedAssembly in NonCommitedReferences.Where(a => a.Modifed == AddRemove.Remove))
            {
                RemoveAssembly(removedAssembly.Path);

                if (settings?.ExternalReferences != null)
                {
                    // The case-insensitive RemoveAll also drops copies of the path with different
                    // casing, which the case-sensitive Remove inside RemoveAssembly leaves in
                    // place.
                    settings.ExternalReferences.RemoveAll(p => p.Equals(removedAssembly.Path, StringComparison.InvariantCultureIgnoreCase));
                }
            }

            NonCommitedReferences.Clear();

            return commitedAssmeblys;
        }

        /// <summary>
        /// A non-external load under the Miscellaneous caption whose result is discarded.
        /// </summary>
        public static void LoadAssembly(string assemblyPath)
        {
            LoadAssembly(assemblyPath, Resource.Miscellaneous, false);
        }

        /// <summary>
        /// Reads the file, registers each matching top-level public type, then registers the
        /// assembly. Nested types are not in module.Types, so they are not registered. Any
        /// exception, including a missing file, gives null, and types registered before the failure
        /// stay registered.
        /// </summary>
        public static CustomAssemblyDefinition LoadAssembly(string assemblyPath, string caption, bool isExternal = false)
        {
            try
            {
                var asm = GetAssemblyDefinition(assemblyPath);

                var module = asm.MainModule;
                foreach (var type in module.Types.Where(t => (t.IsClass || t.IsInterface || t.IsEnum) && t.IsPublic))
                {
                    RegisterLoadedType(type);
                }

                return RegisterAssembly(asm, caption, isExternal);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a CustomAssemblyDefinition for the file without registering the assembly or any
        /// of its types.
        /// </summary>
        public static CustomAssemblyDefinition GetAssemblyDefinition(string assemblyPath, string category, bool isExternal)
        {
            var asm = GetAssemblyDefinition(assemblyPath);
            var retVal = new CustomAssemblyDefinition(asm, category, isExternal);
            return retVal;
        }

        /// <summary>
        /// Returns the already registered equal definition when there is one, so callers get the
        /// instance held in the list. An external registration adds the path to the
        /// external-reference settings unless an equal non-external assembly is already registered,
        /// and does so even when an existing external entry is returned.
        /// </summary>
        private static CustomAssemblyDefinition RegisterAssembly(AssemblyDefinition asm, string caption = "Misc", bool external = false)
        {
            var registeredAsm = new CustomAssemblyDefinition(asm, caption, external);
            var existingAsm = m_registeredAssemblies.FirstOrDefault(a => a.Equals(registeredAsm));

            if (external && (existingAsm == null || existingAsm.IsExternal))
            {
                var externalReferencesSettingsService = (ExternalAssemblyReferencesService)(Host.Register.GetComponent(typeof(ExternalAssemblyReferencesService).FullName));
                var externalReferencesSettings = externalReferencesSettingsService.GetSetting() as ExternalAssemblyReferenceSettings;

                // Keeps exact duplicates of the path out of the settings list.
                if (!externalReferencesSettings.ExternalReferences.Contains(registeredAsm.AssemblyPath))
                    externalReferencesSettings.ExternalReferences.Add(registeredAsm.AssemblyPath);
            }

            if (existingAsm != null)
                return existingAsm;

            m_registeredAssemblies.Add(registeredAsm);
            return registeredAsm;
        }

        /// <summary>
        /// Uses the single-argument CustomTypeDefinition constructor, whereas RegisterLoadedType
        /// passes false as a second argument.
        /// </summary>
        public static void RegisterType(TypeDefinition type)
        {
            RegisterType(new CustomTypeDefinition(type));
        }

        /// <summary>
        /// Registers a previously resolved type.
        /// </summary>
        /// <param name="type">Type to register.</param>
        public static void RegisterType(CustomTypeDefinition type)
        {
            lock (m_collectionLock)
            {
                m_registeredTypes.Add(type);
            }
        }

        /// <summary>
        /// Resolving can read the type's assembly file when the type is not yet known.
        /// </summary>
        public static void RegisterType(Type t)
        {
            var typeDefinition = ResolveType(t);
            RegisterType(typeDefinition);
        }

        /// <summary>
        /// Registers the alias for a given type.
        /// </summary>
        public static bool RegisterAlias(Type t, string alias)
        {
            // ResolveType unwraps an array or a constructed generic, so the dimensions passed
            // along are what separate int[] from int in the alias key.
            var typeDefinition = (CustomTypeDefinition)ResolveType(t);


            // Example: for int[][,] GetArrayDimension gives {1, 2}; a non-array type gets an empty
            // array.
            return RegisterAlias(typeDefinition, alias, t.IsArray ? GetArrayDimension(t) : new int[0]);
        }

        /// <summary>
        /// Registers the alias for a given type.
        /// The type is registered first if it is not registered yet.
        /// </summary>
        public static bool RegisterAlias(CustomTypeDefinition t, string alias, int[] arrayDimension)
        {
            lock (m_collectionLock)
            {
                if (!m_registeredTypes.Contains(t))
                {
                    RegisterType(t);
                }
                // Indexer assignment replaces any earlier alias for an equal key, and the method
                // then returns true in every case.
                m_aliasMap[new TypeWrapper() { ArrayDimension = arrayDimension, TypeDef = t }] = alias;
            }

            return true;
        }

        /// <summary>
        /// Returns a string to be displayed in the UI.
        /// </summary>
        public static string GetAliasFor(Type t)
        {
            // Returns an empty string when no alias is registered for the type and dimensions.
            var typeDefinition = (CustomTypeDefinition)ResolveType(t);
            return GetAliasFor(typeDefinition, t.IsArray ? GetArrayDimension(t) : new int[0]);
        }

        /// <summary>
        /// Loads the assemblies of the .NET Framework installation directory once.
        /// </summary>
        public static void LoadFromGAC()
        {
            // After one complete scan, later calls return at once.
            if (m_isGacLoaded)
                return;

            // Every DLL in the framework directory is read; files that are not managed assemblies
            // fail inside LoadAssembly and are skipped.
            var dll = Directory.GetFiles(GetSystemRoot(), "*.dll");
            foreach (var file in dll)
                LoadAssembly(file);

            string systemCompPath = Path.Combine(GetSystemRoot(), "Facades");

            // Of the Facades folder only these three assemblies are loaded, each one only if its
            // file exists.
            if (Directory.Exists(systemCompPath))
            {
                var facadeList = new List<string>();
                facadeList.Add("System.ComponentModel.dll");
                facadeList.Add("System.ComponentModel.EventBasedAsync.dll");
                facadeList.Add("System.Reflection.TypeExtensions.dll");

                foreach (var dllPath in facadeList.Select(facade => Path.Combine(systemCompPath, facade)))
                {
                    if (File.Exists(dllPath))
                        LoadAssembly(dllPath);
                }
            }

            m_isGacLoaded = true;
        }

        /// <summary>
        /// Adds a type to the general short list.
        /// </summary>
        /// <returns>False if an equal type has already been added.</returns>
        public static bool AddToGeneralShortList(Type t)
        {
            var typeDefinition = (CustomTypeDefinition)ResolveType(t);
            return AddToGeneralShortList(typeDefinition, t.IsArray ? GetArrayDimension(t) : new int[0]);
        }

        /// <summary>
        /// Adds a type to the general short list.
        /// </summary>
        /// <returns>False if an equal type has already been added.</returns>
        private static bool AddToGeneralShortList(CustomTypeDefinition t, int[] arrayDimension)
        {
            var tw = new TypeWrapper
            {
                TypeDef = t,
                ArrayDimension = arrayDimension
            };

            // The equality of TypeWrapper decides duplicates; this list is not guarded by either
            // lock.
            if (m_shortGeneralList.Contains(tw))
                return false;

            m_shortGeneralList.Add(tw);
            return true;
        }

        /// <summary>
        /// Resolves and loads the assembly where the given type is defined and returns the corresponding
        /// <see cref="CustomTypeDefinition"/> object for the given type.
        /// </summary>
        public static CustomTypeDefinition ResolveType(Type t)
        {
            string assemblyName = null;

            // Only one level is unwrapped, so for int[][] the type resolved is int[], and for
            // List<int> it is the open List<> definition.
            var type = t;
            // Check if it's an array and get the element type:
            if (type.IsArray)
                type = type.GetElementType();
            // If it's a generic type, get the generic type definition:
            if (type.IsGenericType)
                type = type.GetGenericTypeDefinition();

            // Read from t before unwrapping; the runtime reports an array's element assembly and a
            // constructed generic's definition assembly, so this matches the unwrapped type in
            // those cases.
            assemblyName = t.Assembly.FullName;

            return ResolveType(type, assemblyName);
        }

        /// <summary>
        /// Adds a type to an LRU list.
        /// </summary>
        public static void HistoryEnque(Type item)
        {
            // A null item is ignored rather than stored.
            if (item == null)
                return;

            lock (m_listLock)
            {
                Type t = null;

                // Runtime Type objects compare by reference here, so only the same type is found.
                if (m_LRUList.Contains(item))
                {
                    t = m_LRUList.First(p => p == item);
                }

                if (t != null)
                {
                    m_LRUList.Remove(t);
                }

                // Inserting at 0 keeps the most recent first; the list itself is never trimmed,
                // and HistoryLength only limits what History returns.
                m_LRUList.Insert(0, item);
            }
        }

        /// <summary>
        /// Returns a string to be displayed in the UI.
        /// </summary>
        public static string GetAliasFor(CustomTypeDefinition resolved)
        {
            return GetAliasFor(resolved, new int[0]);
        }

        /// <summary>
        /// The dimension array is part of the key, and an empty array stands for a non-array type;
        /// whether two arrays with equal numbers match depends on TypeWrapper's equality.
        /// </summary>
        public static string GetAliasFor(CustomTypeDefinition resolved, int[] arrayDimension)
        {
            var typeWrapper = new TypeWrapper()
            {
                TypeDef = resolved,
                ArrayDimension = arrayDimension
            };

            string aliasName;
            lock (m_collectionLock)
            {
                aliasName = m_aliasMap.ContainsKey(typeWrapper)
                            ? m_aliasMap[typeWrapper]
                            : "";
            }
            return aliasName;
        }

        public static void SetIcon(InstanceDescription instance, string location)
        {
            // Not locked; the change is visible through ImageLocations at once.
            m_instanceImageLocations[instance] = location;
        }

        public static ReadOnlyDictionary<InstanceDescription, string> ImageLocations
        {
            get { return m_instanceImageLocationsReadOnly; }
        }

        /// <summary>
        /// Builds a C#-like display name: the alias first when requested and not blank, otherwise
        /// the name without its generic arity suffix, the generic arguments resolved recursively,
        /// and brackets for the outer array rank. Example: List&lt;int&gt;[,] has rank 2 and
        /// element List&lt;int&gt;, giving "List" + "&lt;Int32&gt;" + "[,]".
        /// </summary>
        public static string ResolveTypeName(Type type, bool resolveAlias = false)
        {
            string result = null;

            if (resolveAlias)
            {
                result = GetAliasFor(type);
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                return result;
            }

            var dimension = 0;
            // Only the outer array level is unwrapped; for int[][] the element int[] has Name
            // "Int32[]", so the result is "Int32[][]".
            if (type.IsArray)
            {
                dimension = type.GetArrayRank();
                type = type.GetElementType();
            }

            if (type.IsGenericType)
            {
                // A generic Name looks like "List`1"; everything from the backtick on is cut off.
                var tickIndex = type.Name.IndexOf("`", StringComparison.InvariantCultureIgnoreCase);
                result = tickIndex < 0 ? type.Name : type.Name.Substring(0, tickIndex);
            }
            else
                result = type.Name;

            return result + FormattedTypeName(type, resolveAlias) + MakeCommas(dimension);
        }

        /// <summary>
        /// The live collection, so observers see staged additions and removals as they happen.
        /// </summary>
        public static ObservableCollection<NonCommitedAssembly> NonCommitedReferences => m_nonCommitedAssemblies;

        public static void RemoveAssembly(string assembly)
        {
            // Lookup is by path case-insensitively, and the assembly list is then pruned by exact
            // DLL name or by path case-insensitively.
            var tobeRemoved = m_registeredAssemblies.FirstOrDefault(a => a.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));
            // Only external assemblies change the settings; this Remove compares the registered
            // path case-sensitively.
            if (tobeRemoved != null && tobeRemoved.IsExternal)
            {
                ExternalAssemblyReferencesService service =
                    (ExternalAssemblyReferencesService)(Host.Register.GetComponent(typeof(ExternalAssemblyReferencesService).FullName));

                ExternalAssemblyReferenceSettings settings =
                    service.GetSetting() as ExternalAssemblyReferenceSettings;
                settings.ExternalReferences.Remove(tobeRemoved.AssemblyPath);
            }
            m_registeredAssemblies.RemoveAll(p => p.AssemblyDllName == assembly || p.AssemblyPath.Equals(assembly, StringComparison.InvariantCultureIgnoreCase));
            lock (m_collectionLock)
            {
                // Types marked as explicitly referenced survive the removal of their assembly.
                m_registeredTypes.RemoveWhere(p => p.ModuleFullyQualifiedName.Equals(assembly, StringComparison.InvariantCultureIgnoreCase) && !p.IsExplicitlyReferenced);
            }
        }

        public static IEnumerable<CustomAssemblyDefinition> GetExternalAssemblies()
        {
            return m_registeredAssemblies.Where(a => a.IsExternal);
        }

        /// <summary>
        /// Sorts each path into one of four outcomes: already in settings and staged for removal,
        /// not a readable assembly, already loaded, or valid to add. Nothing is loaded or
        /// registered here.
        /// </summary>
        public static AssemblyValidationResult ValidateAssemblies(IEnumerable<string> assemblyPath)
        {
            var service = (ExternalAssemblyReferencesService)(Host.Register.GetComponent(
                            typeof(ExternalAssemblyReferencesService).FullName));

            var settings = service.GetSetting() as ExternalAssemblyReferenceSettings ?? new ExternalAssemblyReferenceSettings();

            var allreadyAddedAssemblies = settings.ExternalReferences ?? new List<string>();

            var removeExternalListAssemblies = new List<string>();

            AssemblyValidationResult assemblyValidationResult = new AssemblyValidationResult();

            foreach (var assembly in assemblyPath)
            {
                // The settings check is case-sensitive while the staged-removal check ignores
                // case.
                if (allreadyAddedAssemblies.Contains(assembly) && NonCommitedReferences.Any(a => a.Path.Equals(assembly, StringComparison.InvariantCultureIgnoreCase) && a.Modifed == AddRemove.Remove))
                {
                    removeExternalListAssemblies.Add(assembly);
                    continue;
                }
                try
                {
                    // Only the assembly identity is read; the call throws for a missing or
                    // non-managed file, which marks the path invalid.
                    AssemblyName.GetAssemblyName(assembly);
                }
                catch (Exception)
                {
                    assemblyValidationResult.NonValidAssemblies.Add(assembly);
                    continue;
                }

                if (IsAssemblyLoaded(assembly))
                {
                    assemblyValidationResult.AlreadyLoadedAssemblies.Add(assembly);
                }
                else
                {
                    assemblyValidationResult.ValidAssemblies.Add(assembly);
                }



            }
            assemblyValidationResult.ExternalAssembliesToRemove = removeExternalListAssemblies;
            return assemblyValidationResult;
        }


        /// <summary>
        /// Returns an array specifying the dimension of each sub array.
        /// </summary>
        public static int[] GetArrayDimension(Type predefinedType)
        {
            // Walks nested arrays from the outside in, collecting the rank of each level.
            var retVal = new List<int>();
            while (predefinedType.IsArray)
            {
                retVal.Add(predefinedType.GetArrayRank());
                predefinedType = predefinedType.GetElementType();
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Loads the assembly in order to get hold of the assembly definition.
        /// </summary>
        /// <param name="assemblyPath">Full path to the assembly.</param>
        /// <returns>The loaded assembly.</returns>
        internal static AssemblyDefinition GetAssemblyDefinition(string assemblyPath)
        {
            // Unlike the private ResolveType, symbol reading is switched off explicitly here.
            ReaderParameters parameters = new ReaderParameters();

            parameters.AssemblyResolver = m_Resolver;
            parameters.ReadSymbols = false;

            // Checked first so callers get a FileNotFoundException carrying the path instead of an
            // error from Cecil.
            if (!File.Exists(assemblyPath))
                throw new FileNotFoundException(Resource.SpecifiedAssemblyFileNotFound, assemblyPath);

            return AssemblyDefinition.ReadAssembly(assemblyPath, parameters);
        }

        internal static bool IsInternalAssembly(string assemblyName)
        {
            // Matches the DLL name case-sensitively, and only against non-external registered
            // assemblies.
            return m_registeredAssemblies.Any(p => p.IsExternal == false && p.AssemblyDllName == assemblyName);
        }

        #region Private Methods

        /// <summary>
        /// Combines the runtime version string of the assembly defining object, such as
        /// "v4.0.30319", with the Framework folder, using Framework64 when pointers are 8 bytes.
        /// </summary>
        private static string GetMscorlibPath()
        {
            // mscorlib will be found at .NET Framework installation directory
            var runtimeVersion = Assembly.GetAssembly(typeof(object)).ImageRuntimeVersion;

            var prefix = @"%SYSTEMROOT%\\Microsoft.NET\\Framework";

            if (8 == IntPtr.Size)
            {
                prefix += "64";
            }

            return prefix + @"\\" + runtimeVersion;
        }

        /// <summary>
        /// Returns the standard .NET Framework location.
        /// </summary>
        private static string GetSystemRoot()
        {
            var result = GetMscorlibPath();
            // %SYSTEMROOT% is expanded from the environment here rather than in GetMscorlibPath.
            result = Environment.ExpandEnvironmentVariables(result);
            return PathClean(result);
        }

        private static string PathClean(string path)
        {
            var tmp = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            // Trailing separators are trimmed so Path.Combine and Directory.GetFiles get a plain
            // directory path.
            return tmp.Trim().TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Returns the array brackets with the commas for the given rank, or an empty string for no rank.
        /// </summary>
        private static string MakeCommas(int c)
        {
            // Example: rank 0 gives "", rank 1 gives "[]", and rank 3 gives "[,,]".
            var result = "";
            if (c <= 0)
                return result;

            result = "[";
            for (var i = 1; i < c; ++i)
                result += ",";
            result += "]";

            return result;
        }

        private static string FormattedTypeName(Type t, bool resolveAlias)
        {
            string result;
            if (t.IsGenericType)
            {
                // GenericTypeArguments is empty for an open generic definition, so List<> yields
                // "<>".
                var typeName = "<" + string.Join(",", t.GenericTypeArguments
                                                        .Select(a => ResolveTypeName(a, resolveAlias))) + ">";
                result = typeName;
            }
            else
                result = "";
            return result;
        }

        /// <summary>
        /// Used as the sort key for GeneralShortList.
        /// </summary>
        private static string GetDisplayName(TypeWrapper typeWrapper)
        {
            var alias = GetAliasFor(typeWrapper.TypeDef, typeWrapper.ArrayDimension);
            if (!string.IsNullOrWhiteSpace(alias))
                return alias;

            return typeWrapper.TypeDef.Name;
        }

        private static void RegisterLoadedType(TypeDefinition type)
        {
            RegisterType(new CustomTypeDefinition(type, false));
        }

        /// <summary>
        /// Resolves the specified type, creates a type wrapper for easy access
        /// to usefull type meta information (Mono.Cecil).
        /// </summary>
        private static CustomTypeDefinition ResolveType(Type type, string assemblyName = null)
        {
            // Searches the registered set by assembly full name and type full name, then the short
            // list, then reads the type's assembly file; a result read from the file is returned
            // without being added to the registered set.
            var assemblyFullName = assemblyName ?? type.Assembly.FullName;

            CustomTypeDefinition retVal;
            lock (m_collectionLock)
            {
                retVal = m_registeredTypes.Where(o => o.AssemblyFullName == assemblyFullName)
                                          .FirstOrDefault(o => o.FullName == type.FullName);
            }
            if (retVal != null)
                return retVal;

            retVal = m_shortGeneralList.Where(o => o.TypeDef.AssemblyFullName == assemblyName)
                                       .Select(o => o.TypeDef)
                                       .FirstOrDefault(o => o.FullName == type.FullName);
            if (retVal != null)
                return retVal;

            var assembly = Assembly.GetAssembly(type);

            ReaderParameters parameters = new ReaderParameters();
            parameters.AssemblyResolver = m_Resolver;

            // Reads from Assembly.Location, which needs the assembly to have a file on disk.
            var loadedAssembly = AssemblyDefinition.ReadAssembly(assembly.Location, parameters);
            var module = loadedAssembly.MainModule;

            // Only top-level types are searched, so nested types and array types fall through to
            // the import path.
            TypeDefinition typeDef = module.Types.FirstOrDefault(o => o.FullName == type.FullName);

            if (null == typeDef)
            {
                // Imports the runtime type into the temporary module and resolves the reference
                // through Cecil.
                TypeReference reference = m_module.Import(type);
                return new CustomTypeDefinition(reference.Resolve());
            }
            return new CustomTypeDefinition(typeDef);
        }

        #endregion Private Methods
    }
}
