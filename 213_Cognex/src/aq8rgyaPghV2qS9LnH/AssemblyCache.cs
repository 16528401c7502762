/*
 * Loads referenced assemblies into the NRefactory unresolved type system through one shared
 * CecilLoader and caches each result under its file name without extension, compared
 * case-insensitively. LoadAssembly first checks the cache, then locates the file through
 * CSharpAssemblyLocator, attaches the documentation provider for the same name to the loader, and
 * only then loads and stores the assembly. Documentation is found by locating a file named from
 * the assembly name plus a resource string. The remaining helpers wrap casts and library calls
 * behind object-typed parameters.
 */
using ICSharpCode.NRefactory.Documentation;
using ICSharpCode.NRefactory.TypeSystem;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace aq8rgyaPghV2qS9LnH
{
    internal static class AssemblyCache
    {
        /// <summary>
        /// Every load shares this one loader, so the documentation provider set by one call stays
        /// in place until the next call replaces it.
        /// </summary>
        private static readonly CecilLoader loader;

        /// <summary>
        /// Keys ignore case, so "Lib.dll" and "lib" both reduce to one entry.
        /// </summary>
        private static Dictionary<string, IUnresolvedAssembly> assemblyCache;

        private static Dictionary<string, XmlDocumentationProvider> documentationCache;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IUnresolvedAssembly LoadAssembly(string reference)
        {
            // Directory and extension are stripped so different paths to the same file share one
            // cache key.
            string name = Path.GetFileNameWithoutExtension(reference);
            if (assemblyCache.ContainsKey(name))
            {
                return assemblyCache[name];
            }
            string location = Cognex.Designer.Scripting.CSharp.CSharpAssemblyLocator.LocateFile(reference);
            // A null or empty location means the file was not found; nothing is cached, so a later
            // call searches again.
            if (IsEmptyString(location))
            {
                return null;
            }
            // This has to come before the load, because the loader takes its provider at load
            // time; a null result from missing documentation is assigned too, clearing the
            // previous provider.
            AttachDocumentationProvider(loader, LoadDocumentationObject(name));
            IUnresolvedAssembly assembly = (IUnresolvedAssembly)LoadAssemblyFile2(loader, location);
            assemblyCache.Add(name, assembly);
            return assembly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlDocumentationProvider LoadDocumentation(string name)
        {
            if (documentationCache.ContainsKey(name))
            {
                return documentationCache[name];
            }
            // The file name is the assembly name with resource string 0 appended.
            string path = (string)LocateFile(ConcatStrings(name, BoxInt(0)));
            if (!File.Exists(path))
            {
                return null;
            }
            return new XmlDocumentationProvider(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AssemblyCache()
        {
            // This runs before the loader and dictionaries are created.
            InvokeExternalInitializer();
            loader = new CecilLoader();
            assemblyCache = new Dictionary<string, IUnresolvedAssembly>((IEqualityComparer<string>)CreateOrdinalIgnoreCaseComparer());
            documentationCache = new Dictionary<string, XmlDocumentationProvider>((IEqualityComparer<string>)CreateOrdinalIgnoreCaseComparer());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEmptyString(object value)
        {
            // A non-string argument throws InvalidCastException here rather than returning false.
            return string.IsNullOrEmpty((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadDocumentationObject(object name)
        {
            return LoadDocumentation((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachDocumentationProvider(object assemblyLoader, object provider)
        {
            ((AssemblyLoader)assemblyLoader).DocumentationProvider = (IDocumentationProvider)provider;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadAssemblyFile2(object assemblyLoader, object fileName)
        {
            return ((AssemblyLoader)assemblyLoader).LoadAssemblyFile((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BoxInt(int index)
        {
            return Resources.ResourceStrings.QieuKZwboW(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LocateFile(object fileName)
        {
            return Cognex.Designer.Scripting.CSharp.CSharpAssemblyLocator.LocateFile((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeExternalInitializer()
        {
            Diagnostics2.ExternalInitializer.iZLv74rzU9V7H();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateOrdinalIgnoreCaseComparer()
        {
            return System.StringComparer.OrdinalIgnoreCase;
        }
    }
}
