/*
 * Outline symbol node carrying enabled and visible flags and a target type.
 */
using System;
using OutlineNodes;

namespace TypedValueBindings
{
    internal class TagNode : SymbolNode
    {
        public bool IsEnabled { get; set; }

        public Type TargetType { get; set; }

        public bool IsVisible { get; set; }
    }
}
