/*
 * Keeps a function's argument descriptors and return type in two fields that callers read and
 * replace through paired get and set methods, without checking the values.
 */
using Cognex.Designer.Core.Functions;
using System;
using FunctionBase = OutlineNodes.SymbolNode;
using System.Runtime.CompilerServices;
namespace FunctionBindings
{
    internal class CustomFunction : FunctionBase
    {
        /// <summary>
        /// Holds the array reference passed in, not a copy, and stays null until
        /// SetArgumentDescriptors runs.
        /// </summary>
        private ArgumentDescriptor[] argumentDescriptors;
        private Type returnType;

        /// <summary>
        /// NoInlining keeps each accessor a separate call instead of folding it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentDescriptor[] GetArgumentDescriptors()
        {
            return this.argumentDescriptors;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetArgumentDescriptors(ArgumentDescriptor[] h)
        {
            this.argumentDescriptors = h;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Type GetReturnType()
        {
            return this.returnType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetReturnType(Type h)
        {
            this.returnType = h;
        }

        /// <summary>
        /// Leaves both fields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomFunction()
        {
        }
    }
}
