/*
 * Stores a function's argument descriptors and value type on a node built on the aliased
 * SymbolNode base. Each value has a plain get/set method pair with no checks, so whatever is set,
 * including null, is returned unchanged.
 */
using System;

using Cognex.Designer.Core.Functions;
using FunctionBase = OutlineNodes.SymbolNode;

namespace FunctionDefinitions
{
	internal class FunctionDefinition : FunctionBase
	{
		/// <summary>
		/// The setter stores the caller's array reference and the getter hands back that same
		/// reference, so element changes made by either side show through both.
		/// </summary>
		private ArgumentDescriptor[] argumentDescriptors;
		private Type valueType;
		/// <summary>
		/// NoInlining stops the JIT from inlining these accessors, so every call stays a real
		/// method call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public ArgumentDescriptor[] GetArgumentDescriptors()
		{
			return argumentDescriptors;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetArgumentDescriptors(ArgumentDescriptor[] value)
		{
			argumentDescriptors = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public Type GetValueType()
		{
			return valueType;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetValueType(Type value)
		{
			valueType = value;
		}
	}
}
