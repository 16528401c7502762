/*
 * Keeps a process-wide cache of NRefactory unresolved assemblies built from Mono.Cecil modules,
 * keyed by file name without extension and compared case-insensitively. GetAssembly and Prefetch
 * both hold PrefetchSync and then call GetOrLoadAssembly. GetOrLoadAssembly checks the cache under
 * CecilSync, then locates and reads the module outside that lock. It then checks the cache again
 * and loads the module through the shared CecilLoader under the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Diagnostics.Logging;
using ICSharpCode.NRefactory.Documentation;
using ICSharpCode.NRefactory.TypeSystem;
using Mono.Cecil;
using CSharpAssembly = ICSharpCode.NRefactory.TypeSystem.IUnresolvedAssembly;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    internal abstract class CSharpCompletionDataCache
    {
        /// <summary>
        /// Keyed by name without extension, so "System.Xml.dll" and "system.xml" share one entry;
        /// read and written under CecilSync.
        /// </summary>
        private static readonly Dictionary<string, CSharpAssembly> AssemblyDictionary;
        private static readonly Dictionary<string, XmlDocumentationProvider> XmlProviders;
        private static readonly CecilLoader CecilLoader;
        private static readonly object CecilSync;
        private static readonly ILogger Log;
        private static readonly object PrefetchSync;

        public static CSharpAssembly GetAssembly(string name)
        {
            lock (PrefetchSync)
                return GetOrLoadAssembly(name);
        }

        /// <summary>
        /// Select is lazy, so ToList forces every reference to load; the results are discarded
        /// because only filling the cache matters.
        /// </summary>
        internal static void Prefetch(IEnumerable<string> references)
        {
            const string referencesArgumentMissingMessage = "The references argument is required.";

            if (references == null)
                throw new ArgumentNullException("references", referencesArgumentMissingMessage);

            // While this lock is held, GetAssembly calls from other threads wait until the whole
            // prefetch finishes.
            lock (PrefetchSync)
                references.ToArray().AsParallel().Select(GetOrLoadAssembly).ToList();
        }

        static CSharpCompletionDataCache()
        {
            AssemblyDictionary = new Dictionary<string, CSharpAssembly>(StringComparer.OrdinalIgnoreCase);
            XmlProviders = new Dictionary<string, XmlDocumentationProvider>(StringComparer.OrdinalIgnoreCase);
            CecilLoader = new CecilLoader();
            CecilSync = new object();
            Log = LogManager.GetLogger("IntelliSense.Basic.CSharp.IDE");
            PrefetchSync = new object();
        }

        /// <summary>
        /// Returns null when no XML file exists beside the located assembly or it fails to load; a
        /// load failure is logged rather than thrown.
        /// </summary>
        private static XmlDocumentationProvider FetchXmlProvider(string assemblyName)
        {
            if (XmlProviders.ContainsKey(assemblyName))
                return (XmlProviders[assemblyName]);

            var path = CSharpAssemblyLocator.LocateFile(assemblyName + ".xml");

            if (!File.Exists(path))
                return null;

            try
            {
                return new XmlDocumentationProvider(path);
            }
            catch (Exception e)
            {
                Log.WarnException("Error loading XmlProvider - " + assemblyName, e);
                return null;
            }
        }

        private static CSharpAssembly GetOrLoadAssembly(string fileName)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);

            lock (CecilSync)
            {
                if (AssemblyDictionary.ContainsKey(name))
                    return AssemblyDictionary[name];
            }

            var locationPath = CSharpAssemblyLocator.LocateFile(fileName);

            // A reference the locator cannot find gives null instead of an exception.
            if (string.IsNullOrEmpty(locationPath))
                return null;

            var documentationProvider = FetchXmlProvider(name);

            // Reading the module happens outside the lock, so parallel prefetch threads can read
            // files at the same time.
            var module = ModuleDefinition.ReadModule(locationPath);

            CSharpAssembly unresolvedAssembly;
            object sync = CecilSync;
            lock (sync)
            {
                // Another thread may have added this name while the module was read; without this
                // check Add would throw on the duplicate key.
                if (AssemblyDictionary.ContainsKey(name))
                    return AssemblyDictionary[name];

                // DocumentationProvider is state on the shared loader, so it is set and used
                // inside the same lock.
                CecilLoader.DocumentationProvider = documentationProvider;
                unresolvedAssembly = CecilLoader.LoadModule(module);
                AssemblyDictionary.Add(name, unresolvedAssembly);
            }

            return unresolvedAssembly;
        }
    }
}
