using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.Editor.ErrorHandler
{
    /// <summary>
    /// The type lookups the compile error handlers share: the namespaces of the known types that match a name, and
    /// adding a found type's namespace to a script.
    /// </summary>
    public interface ICSharpCompileErrorHandlerUtil
    {
        /// <summary>
        /// The namespaces of the registered types whose name, or one of whose types' names, holds the text; each
        /// namespace's Types then lists only its matching types.
        /// </summary>
        IEnumerable<NamespaceItemViewModel> FilterNamespaces(string searchText);

        /// <summary>
        /// Adds the type's namespace to the script's using statements; false if the type has no namespace or the
        /// script uses it already (then the compile error was not about it).
        /// </summary>
        bool TryAddMissingType(TypeSelectorItemViewModel type, ref CSharpScriptDefinition scriptDefinition);
    }

    [Export(typeof(ICSharpCompileErrorHandlerUtil))]
    internal class CSharpCompileErrorHandlerUtil : ICSharpCompileErrorHandlerUtil
    {
        private readonly ICSharpTypeProvider _typeProvider;

        [ImportingConstructor]
        public CSharpCompileErrorHandlerUtil(ICSharpTypeProvider typeProvider)
        {
            _typeProvider = typeProvider;
        }

        public IEnumerable<NamespaceItemViewModel> FilterNamespaces(string searchText)
        {
            return _typeProvider.RegisteredTypes
                .Where(t => !string.IsNullOrEmpty(t.Namespace))
                .GroupBy(t => t.Namespace)
                .Select(g => new NamespaceItemViewModel(_typeProvider, g))
                .Where(n => n.IsMatch(searchText))
                .ToList();
        }

        public bool TryAddMissingType(TypeSelectorItemViewModel type, ref CSharpScriptDefinition scriptDefinition)
        {
            string typeNamespace = type?.TypeDescription?.Namespace;
            if (string.IsNullOrEmpty(typeNamespace) || scriptDefinition == null)
                return false;
            if (scriptDefinition.UsingStatements == null)
                scriptDefinition.UsingStatements = new List<string>();
            if (scriptDefinition.GetAllUsings().Contains(typeNamespace))
                return false;
            scriptDefinition.UsingStatements.Add(typeNamespace);
            return true;
        }
    }
}
