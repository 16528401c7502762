/*
 * Resolves an assembly file name to a full path by trying a fixed chain of lookups in order and
 * returning the first non-empty result. The static constructor builds the chain once: the script
 * reference resolver, then assemblies already loaded into the current AppDomain, then the process
 * working directory, and finally a fixed redistributable folder under Program Files (x86). Each
 * lookup returns an empty string on a miss, so LocateFile returns an empty string when all of them
 * fail.
 */
namespace Cognex.Designer.Scripting.CSharp
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Cognex.Designer.Scripting.CSharp.Internal;

    public abstract class CSharpAssemblyLocator
    {
        /// <summary>
        /// Each implementation returns a full path, or an empty string when the name is not found.
        /// </summary>
        private interface ILocator
        {
            string Locate(string assemblyName);
        }

        private class FolderLocator : ILocator
        {
            private readonly string folderPath;

            public FolderLocator(string folderPath)
            {
                this.folderPath = folderPath;
            }

            public string Locate(string assemblyName)
            {
                var path = Path.Combine(this.folderPath, assemblyName);
                return File.Exists(path) ? path : "";
            }
        }

        private class CurrentAppDomainLocator : ILocator
        {
            public string Locate(string assemblyName)
            {
                // Dynamic assemblies are excluded because they have no file location; the file
                // name comparison ignores case, and the first match wins.
                var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(assm => !assm.IsDynamic
                                   && string.Compare(assemblyName, Path.GetFileName(assm.Location), StringComparison.OrdinalIgnoreCase) == 0)
                    .ToArray();

                if (assemblies.Length != 0)
                    return assemblies[0].Location;
                
                return string.Empty;
            }
        }

        private class ScriptCompilerLocator : ILocator
        {
            public string Locate(string assemblyName)
            {
                var reference = ScriptReferenceResolver.ResolveReference(assemblyName);
                // The resolver's result is accepted only if a file exists at that path.
                return File.Exists(reference) ? reference : string.Empty;
            }
        }

        private static readonly List<ILocator> locators;
  
        static CSharpAssemblyLocator()
        {
            locators = new List<ILocator>();
            // The order sets priority, so reordering changes which copy is picked when several
            // exist.
            locators.Add(new ScriptCompilerLocator());
            locators.Add(new CurrentAppDomainLocator());
            locators.Add(new FolderLocator(System.Environment.CurrentDirectory));
            locators.Add(new FolderLocator(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86), @"Cognex\Common\18d-Vs\Cognex.Dvs.UserGuide\Redist")));
        }
        
        public static string LocateFile(string assemblyName)
        {
            foreach (var locator in locators)
            {
                string path = locator.Locate(assemblyName);

                if (!string.IsNullOrEmpty(path))
                    return path;
            }

            return string.Empty;
        }
    }
}
