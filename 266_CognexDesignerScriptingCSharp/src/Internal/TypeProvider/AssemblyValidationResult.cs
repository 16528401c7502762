using System.Collections.Generic;

namespace Cognex.Designer.Scripting.CSharp.Internal.TypeProvider
{
    /// <summary>
    /// Result of the validation of assemblies.
    /// </summary>
    public class AssemblyValidationResult
    {
        private readonly ICSharpTypeProvider typeService;
        /// <summary>
        /// Set only after every valid assembly has loaded, so RegisterValidAssemblies loads the
        /// list at most once.
        /// </summary>
        private bool registered;

        /// <summary>
        /// Constructor of the AssemblyValidationResult
        /// </summary>
        /// <param name="typeService">Type Service to be used</param>
        public AssemblyValidationResult(ICSharpTypeProvider typeService)
        {
            this.typeService = typeService;
            AlreadyLoadedAssemblies = new List<string>();
            NonValidAssemblies = new List<string>();
            ValidAssemblies = new List<string>();
        }

        /// <summary>
        /// List of the already loaded assemblies
        /// </summary>
        public List<string> AlreadyLoadedAssemblies { get; internal set; }

        /// <summary>
        /// External Assemblies that are no need
        /// </summary>
        public List<string> ExternalAssembliesToRemove { get; internal set; }

        /// <summary>
        /// List of the non valid assemblies
        /// </summary>
        public List<string> NonValidAssemblies { get; internal set; }

        /// <summary>
        /// List of the valid assemblies
        /// </summary>
        public List<string> ValidAssemblies { get; internal set; }

        /// <summary>
        /// Register the valid assemblies with the associated file name and the resolver group
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CustomAssemblyDefinition> RegisterValidAssemblies()
        {
            var items = new List<CustomAssemblyDefinition>();
            // A second call returns an empty list, not the definitions from the first call.
            if (registered)
            {
                return items;
            }

            foreach (var item in ValidAssemblies)
            {
                var defitinion = typeService.LoadAssembly(item, "LocalRestrictedDesingerAssemblies", true);
                items.Add(defitinion);
            }

            // If LoadAssembly throws, the flag stays false and the next call loads the whole list
            // again, including assemblies already loaded.
            registered = true;
            return items;
        }
    }
}
