/*
 * Keeps a process-wide, case-insensitive map from short names to CLR types, so serialized type
 * names can be turned back into types and types can be written as short names. Names come from the
 * built-in entries that Reset installs, from attributes scanned on an assembly's types, and from
 * direct calls. TypeFromName checks the map first, then the pluggable TypeResolvers, then
 * Type.GetType. If that fails, it searches the loaded assemblies while ignoring the version.
 * TypeToName goes the other way and falls back to the assembly-qualified name. All state is static
 * and unsynchronized.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Commands;
using Cognex.Diagnostics.Logging;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public abstract class SystemTypeResolver
    {
        /// <summary>
        /// Lazy so the logger is only created the first time a type lookup fails or is resolved
        /// loosely.
        /// </summary>
        private static readonly Lazy<ILogger> _logger = new Lazy<ILogger>(() => LogManager.GetLogger(typeof(SystemTypeResolver)));
        /// <summary>
        /// Lookups ignore case, so "Int" and "int" are the same key, and registering both throws.
        /// </summary>
        private static readonly Dictionary<string, Type> _typeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, string> _typeReferences = new Dictionary<string, string>();
        /// <summary>
        /// Static field initializers run before this body, so the dictionaries already exist when
        /// Reset fills in the built-in names.
        /// </summary>
        static SystemTypeResolver()
        {
            Reset();
        }

        /// <summary>
        /// GetTypes throws ReflectionTypeLoadException if some types cannot load. A name clash
        /// throws partway through and keeps the types already registered.
        /// </summary>
        public static void Add(Assembly assembly)
        {
            var types = assembly.GetTypes();
            foreach (var type in types)
            {
                // Attributes are read without inheritance, so a derived class does not pick up its
                // base class's contract name.
                var dcAttribute = AttributeManager.GetAttribute<DataContractAttribute>(type, false);

                if (dcAttribute != null)
                {
                    if (!string.IsNullOrEmpty(dcAttribute.Name))
                    {
                        Add(dcAttribute.Name, type);
                    }
                }

                var typeName = AttributeManager.GetAttribute<TypeNameAttribute>(type, false);

                if (typeName != null)
                {
                    if (!string.IsNullOrEmpty(typeName.TypeName))
                    {
                        Add(typeName.TypeName, type);
                    }
                }

                var typeAlias = AttributeManager.GetAttribute<TypeAliasAttribute>(type, false);

                if (typeAlias != null)
                {
                    foreach (var s in typeAlias.AliasNames)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            // Aliases go through AddNameForType, which lets one type have several
                            // names. The primary names above allow only one name per type.
                            AddNameForType(s, type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives a type its single primary name. Re-adding the same pair does nothing. A name that
        /// is already taken by another type throws, and so does a second name for a type that
        /// already has one.
        /// </summary>
        public static void Add(string name, Type type)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            var typeAlreadyDefined = _typeMap.ContainsKey(name);
            // Scans every entry, so each registration costs time in proportion to the map's size.
            var kvp = _typeMap.FirstOrDefault(c => c.Value == type);

            if (typeAlreadyDefined)
            {
                if (_typeMap[name] != type)
                    throw new ArgumentException("Type for name already defined to " + _typeMap[name], "name");
                return;
            }

            if (kvp.Key != null)
            {
                throw new ArgumentException("Type " + kvp.Value + " already defined with name " + kvp.Key + ".");
            }

            _typeMap.Add(name, type);
        }

        [Obsolete("Use TypeAliasAttribute instead")]
        public static void AddTypeAlias(string name, Type type)
        {
            AddNameForType(name, type);
        }

        /// <summary>
        /// Unlike Add, this does not check whether the type already has a name, so it can add any
        /// number of aliases for one type.
        /// </summary>
        private static void AddNameForType(string name, Type type)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (!_typeMap.ContainsKey(name))
            {
                _typeMap.Add(name, type);
                return;
            }

            if (_typeMap[name] != type)
            {
                throw new ArgumentException("Type for name already defined to " + _typeMap[name], "name");
            }
        }

        public static bool IsTypeAvailable(string name)
        {
            return _typeMap.ContainsKey(name);
        }

        /// <summary>
        /// True for a registered short name or any name that Type.GetType can load. It does not try
        /// TypeResolvers or the version-free search.
        /// </summary>
        public static bool IsValidType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return false;
            }

            if (IsTypeAvailable(typeName))
            {
                return true;
            }

            try
            {
                if (Type.GetType(typeName, false) != null)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Type.GetType can still throw for a malformed name even with throwOnError false.
                // That case is logged and treated as invalid.
                _logger.Value.ErrorException("AssemblyName '" + typeName + "' invalid.", ex);
            }

            return false;
        }

        /// <summary>
        /// Returns true if the specified type was added to the resolver
        /// </summary>
        public static bool HasShortName(Type type)
        {
            return _typeMap.ContainsValue(type);
        }

        /// <summary>
        /// Maps a type name that is not registered (an older name, say) to the name of the type
        /// to load; false when the resolver does not know the name.
        /// </summary>
        public delegate bool ResolveType(string typeName, ref string realTypeName);

        /// <summary>Resolvers that TypeFromName asks, in order, about names it has not registered.</summary>
        public static readonly List<ResolveType> TypeResolvers = new List<ResolveType>();

        public static Type TypeFromName(string name)
        {
            var trimmedName = RemoveVersion(name);
            if (!_typeMap.ContainsKey(trimmedName))
            {
                // The list is copied first so that a resolver can change TypeResolvers without
                // breaking the loop. The first resolver that returns true with a non-empty name
                // decides the result, and later resolvers are not asked.
                foreach (var resolver in TypeResolvers.ToArray())
                {
                    string realTypeName = trimmedName;
                    if (resolver(trimmedName, ref realTypeName) && !string.IsNullOrEmpty(realTypeName))
                        return _typeMap.ContainsKey(realTypeName) ? _typeMap[realTypeName] : GetTypeVirtual(realTypeName);
                }

                return GetTypeVirtual(trimmedName);
            }

            return _typeMap[trimmedName];
        }

        /// <summary>
        /// Returns the first key found for the type while enumerating. When a type has aliases,
        /// that key may be an alias instead of the primary name.
        /// </summary>
        public static string TypeToName(Type type)
        {
            foreach (var kvp in _typeMap)
            {
                if (kvp.Value == type)
                {
                    var name = kvp.Key;

                    return name;
                }
            }
            return type.AssemblyQualifiedName;
        }

        /// <summary>
        /// Clears everything, including names added from assemblies, and installs only the built-in
        /// set again.
        /// </summary>
        public static void Reset()
        {
            _typeMap.Clear();
            _typeReferences.Clear();

            AddSystemTypes();
        }

        /// <summary>
        /// Asks Type.GetType to throw so that the original exception can be rethrown if the
        /// fallback also finds nothing.
        /// </summary>
        private static Type GetTypeVirtual(string typeName)
        {
            Type type;
            try
            {
                type = Type.GetType(typeName, true);
            }
            catch (Exception)
            {
                var t = GetTypeFromVersion(typeName);
                if (t != null)
                {
                    type = t;
                }
                else
                {
                    throw;
                }
            }

            return type;
        }

        private static Type GetTypeFromVersion(string assemblyQualifiedName)
        {
            var qualifiedNameSplit = assemblyQualifiedName.Split(new[] { ',' }, 2);
            var typeName = qualifiedNameSplit[0];

            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(typeName)).FirstOrDefault(t => t != null);

            if (type == null)
            {
                // As a last resort, matches on the simple name after the last dot, "Foo", in any
                // loaded assembly. The first match wins.
                var name = typeName.Split('.').Last();
                type = AppDomain.CurrentDomain
                    .GetAssemblies()
                    .SelectMany(assembly => assembly.GetTypes(), (assembly, assemblyType) => new { assembly, type = assemblyType })
                    .Where(_ => _.type.Name == name)
                    .Select(_ => _.type).FirstOrDefault();
            }

            if (type != null)
            {
                _logger.Value.Warn("Type '" + assemblyQualifiedName + "' resolved without version information.");
            }

            return type;
        }

        private static string RemoveVersion(string typeName)
        {
            // Swaps in a stored replacement name if there is one; otherwise the name is returned
            // unchanged.
            if (_typeReferences.ContainsKey(typeName))
                return _typeReferences[typeName];

            return typeName;
        }

        private static void AddSystemTypes()
        {
            Add("bool", typeof(bool));
            Add("byte", typeof(byte));
            Add("short", typeof(short));
            Add("int", typeof(int));
            Add("long", typeof(long));
            Add("float", typeof(float));
            Add("double", typeof(double));
            Add("string", typeof(string));
            Add("DateTime", typeof(DateTime));
            Add("object", typeof(object));
            // Maps "null" to a null type, so TypeFromName("null") returns null and
            // HasShortName(null) is true.
            Add("null", null);
            Add("Dictionary<string,object>", typeof(Dictionary<string, object>));
            Add("SortedDictionary<string,object>", typeof(SortedDictionary<string, object>));
            Add("Dictionary<string,string>", typeof(Dictionary<string, string>));
            Add("Tuple<string,object>", typeof(Tuple<string, object>));
            Add("void", typeof(void));
            Add("DynamicCommand", typeof(DynamicCommand));
            Add("Version", typeof(Version));
        }
    }
}
