/*
 * A tree node that also carries a function's argument descriptors and return type. Both are plain
 * get/set wrappers over fields with no checks, so either may be null until set. The array is
 * stored and returned as the same reference, so changes to its elements show through the property.
 */
using System;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    internal class CSharpFunctionNode : CSharpNode
    {
        private ArgumentDescriptor[] arguments;
        private System.Type returnType;

        public ArgumentDescriptor[] Arguments
        {
            get
            {
                return arguments;
            }

            set
            {
                arguments = value;
            }
        }

        public System.Type ReturnType
        {
            get
            {
                return returnType;
            }

            set
            {
                returnType = value;
            }
        }
    }
}
