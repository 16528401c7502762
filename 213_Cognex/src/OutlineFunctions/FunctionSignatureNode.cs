/*
 * Outline symbol node holding a function's argument descriptors and value type.
 */
using System;
using Cognex.Designer.Core.Functions;
using OutlineNodes;

namespace OutlineFunctions
{
    internal class FunctionSignatureNode : SymbolNode
    {
        public ArgumentDescriptor[] ArgumentDescriptors { get; set; }

        public Type ValueType { get; set; }
    }
}
