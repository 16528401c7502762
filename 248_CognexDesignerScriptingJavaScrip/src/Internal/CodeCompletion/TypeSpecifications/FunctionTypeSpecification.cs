using System.Collections.Generic;
using System.Text;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications
{
    /// <summary>
    /// The type of a function in the Tern JS type format: "fn(name: type, ...)", followed by " -> type" when it
    /// returns a value. No file of the sources holds it; written from its caller (CodeCompletionLibrary).
    /// </summary>
    public class FunctionTypeSpecification : JavaScriptTypeSpecification
    {
        public List<KeyValuePair<string, ITypeSpecification>> Parameters { get; set; } = new List<KeyValuePair<string, ITypeSpecification>>();

        /// <summary>Null for a function that returns nothing.</summary>
        public ITypeSpecification ReturnType { get; set; }

        public override void AppendInTernJsFormat(StringBuilder builder)
        {
            builder.Append("fn(");
            for (int i = 0; i < Parameters.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(", ");
                }
                builder.Append(Parameters[i].Key).Append(": ").Append(Parameters[i].Value.ToDescriptorFormat());
            }
            builder.Append(")");
            if (ReturnType != null)
            {
                builder.Append(" -> ").Append(ReturnType.ToDescriptorFormat());
            }
        }
    }
}
