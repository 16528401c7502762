using System;
using Cognex.Designer.Core.Functions;
using skXljuykyB4E182935;

namespace NAnFIUj2bGUf6pAD21
{
    /// <summary>
    /// Data-only node pairing argument descriptors with a value type.
    /// </summary>
    internal class FunctionSignatureNode : SymbolNode
    {
        public ArgumentDescriptor[] ArgumentDescriptors { get; set; }

        public Type ValueType { get; set; }
    }
}
