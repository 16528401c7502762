/*
 * Loads referenced assemblies into NRefactory's unresolved type system for code completion,
 * caching them by file name without extension and ignoring case. GetAssembly loads one name and
 * Prefetch loads many in parallel, both through PreloadAssembly while holding assemblyCacheLock.
 * PreloadAssembly locates the file, reads it with Mono.Cecil and converts it through one shared
 * CecilLoader, attaching any XML documentation that LoadProvider finds for the same name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.NRefactory.Documentation;
using ICSharpCode.NRefactory.TypeSystem;
using Mono.Cecil;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    internal abstract class CSharpCompletionDataCache
    {
        /// <summary>
        /// Keyed by file name without extension, ignoring case, so "System.Xml.dll" and
        /// "system.xml" map to the same entry "System.Xml".
        /// </summary>
        static readonly Dictionary<string, IUnresolvedAssembly> AssemblyCache = new Dictionary<string, IUnresolvedAssembly>(StringComparer.OrdinalIgnoreCase);

        static readonly Dictionary<string, XmlDocumentationProvider> DocCache = new Dictionary<string, XmlDocumentationProvider>(StringComparer.OrdinalIgnoreCase);

        static XmlDocumentationProvider LoadProvider(string cacheKey)
        {
            if (!DocCache.ContainsKey(cacheKey))
            {
                // For the key "System.Xml" this looks for "System.Xml.xml". A missing file or a
                // load failure yields null, so the assembly still loads, only without
                // documentation.
                var docFile = CSharpAssemblyLocator.LocateFile(cacheKey + ".xml");

                if (!File.Exists(docFile))
                    return null;

                try
                {
                    return new XmlDocumentationProvider(docFile);
                }
                catch (Exception e)
                {
                    Logger.WarnException("Unable to load documentation " + cacheKey, e);
                    return null;
                }
            }
            return DocCache[cacheKey];
        }


        static IUnresolvedAssembly PreloadAssembly(string file)
        {
            var cacheKey = Path.GetFileNameWithoutExtension(file);

            IUnresolvedAssembly cached;
            bool found;
            lock (loaderLock)
                found = AssemblyCache.TryGetValue(cacheKey, out cached);

            if (!found)
            {
                var assemblyFile = CSharpAssemblyLocator.LocateFile(file);

                if (string.IsNullOrEmpty(assemblyFile))
                    return null;

                // The module is read outside loaderLock so that parallel prefetch threads can read
                // different files at the same time.
                var module = ModuleDefinition.ReadModule(assemblyFile);

                lock (loaderLock)
                {
                    // Checked again because another thread may have stored the same key while this
                    // one was reading; the entry already stored is returned.
                    if (AssemblyCache.TryGetValue(cacheKey, out cached))
                        return cached;

                    // The shared loader takes the documentation provider as a property for each
                    // load, so setting it and loading must stay together under the lock.
                    cecilLoader.DocumentationProvider = LoadProvider(cacheKey);
                    var asm = cecilLoader.LoadModule(module);
                    AssemblyCache.Add(cacheKey, asm);
                    return asm;
                }
            }
            return cached;
        }

        public static IUnresolvedAssembly GetAssembly(string name)
        {
            lock (assemblyCacheLock)
                return PreloadAssembly(name);
        }

        internal static void Prefetch(IEnumerable<string> references)
        {
            if (references == null)
                throw new ArgumentNullException("references");

            lock (assemblyCacheLock)
                references.ToArray().AsParallel().Select(PreloadAssembly).ToList();
        }

        static readonly CecilLoader cecilLoader = new CecilLoader();

        static readonly object assemblyCacheLock = new object();
        static readonly object loaderLock = new object();

        static readonly ILogger Logger = LogManager.GetLogger("CSharpIDE.CompletionDataCache");
    }
}
