using System.Collections.Generic;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    /// <summary>
    /// A node of a completion library's tree (CodeCompletionLibrary.Root): a name with its type and documentation,
    /// and the names below it. No file of the sources holds it; written from its callers.
    /// </summary>
    public class CodeCompletionEntity
    {
        public CodeCompletionEntity(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; set; }

        public ITypeSpecification Type { get; set; }

        public List<CodeCompletionEntity> Children { get; } = new List<CodeCompletionEntity>();
    }
}
