/*
 * Holds the outcome of checking a set of assemblies, split into already-loaded, valid, invalid and
 * external-to-remove lists. It loads the valid ones through the type provider passed to its
 * constructor. The constructor creates three of the lists, but ExternalAssembliesToRemove stays
 * null until an internal setter assigns it. RegisterValidAssemblies loads the valid list at most
 * once per instance.
 */
using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    public class AssemblyValidationResult
    {
        private readonly ICSharpTypeProvider typeService;
        /// <summary>
        /// Set after the first RegisterValidAssemblies call, so later calls return an empty list
        /// instead of loading again.
        /// </summary>
        private bool isLoaded;
        private List<string> alreadyLoadedAssemblies;
        private List<string> externalAssembliesToRemove;
        private List<string> nonValidAssemblies;
        private List<string> validAssemblies;
        public AssemblyValidationResult(ICSharpTypeProvider typeService)
        {
            this.typeService = typeService;
            this.AlreadyLoadedAssemblies = new List<string>();
            this.NonValidAssemblies = new List<string>();
            this.ValidAssemblies = new List<string>();
        }
        public List<string> AlreadyLoadedAssemblies
        {
            get
            {
                return this.alreadyLoadedAssemblies;
            }
            internal set
            {
                this.alreadyLoadedAssemblies = value;
            }
        }
        public List<string> ExternalAssembliesToRemove
        {
            get
            {
                return this.externalAssembliesToRemove;
            }
            internal set
            {
                this.externalAssembliesToRemove = value;
            }
        }
        public List<string> NonValidAssemblies
        {
            get
            {
                return this.nonValidAssemblies;
            }
            internal set
            {
                this.nonValidAssemblies = value;
            }
        }
        public List<string> ValidAssemblies
        {
            get
            {
                return this.validAssemblies;
            }
            internal set
            {
                this.validAssemblies = value;
            }
        }

        /// <summary>
        /// Returns the definitions produced for each path in ValidAssemblies, in list order. If
        /// ValidAssemblies is empty, it returns an empty list and still marks the instance as
        /// loaded.
        /// </summary>
        public IEnumerable<CustomAssemblyDefinition> RegisterValidAssemblies()
        {
            List<CustomAssemblyDefinition> newAssemblies = new List<CustomAssemblyDefinition>();
            if (this.isLoaded)
            {
                return newAssemblies;
            }
            foreach (string assembly in this.ValidAssemblies)
            {
                // Each valid path is loaded under the "Imports" name with the flag set to true,
                // and the returned definition is collected without a null check.
                CustomAssemblyDefinition definition = typeService.LoadAssembly(assembly, "Imports", true);
                newAssemblies.Add(definition);
            }
            this.isLoaded = true;
            return newAssemblies;
        }

    }
}
