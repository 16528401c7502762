/*
 * Tree node for a script tag that records its data type and whether it is an array and read-only.
 */
using Cognex.Designer.Scripting.CSharp.Internal;
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    class CSharpTagNode :CSharpNode
    {
        public Type DataType { get; set; }
        public bool IsArrayTag { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
