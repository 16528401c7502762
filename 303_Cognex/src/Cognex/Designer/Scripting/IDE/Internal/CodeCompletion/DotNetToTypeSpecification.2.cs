using System;

namespace Cognex.Designer.Scripting.IDE.Internal.CodeCompletion
{
	/// <summary>
	/// A collection of utility methods for converting .NET Type objects to ITypeSpecification objects
	/// </summary>
	public class DotNetToTypeSpecification
	{
		/// <summary>
		/// Checks to see if the TypeSpecification already exists in the system. Otherwise returns a new object.
		/// </summary>
		public static ITypeSpecification GetTypeSpecificationFor(
			IScriptTypeDefinitions typeDefinitions,
			Type type)
		{
			// Arrays are never looked up in the registry; each rank wraps the element spec, so
			// int[][] becomes an array of an array of the spec for Int32.
			if (type.IsArray)
				return new ArrayTypeSpecification(GetTypeSpecificationFor(typeDefinitions, type.GetElementType()));

			ITypeSpecification typeSpecification;
			// A type already registered returns its shared spec instance, so known types keep
			// their full description.
			if (typeDefinitions.TypeSpecifications.TryGetValue(type, out typeSpecification))
				return typeSpecification;

			// Unknown types get a bare name only, without namespace, so same-named types in
			// different namespaces look alike.
			return new SimpleNamedTypeSpecification(type.Name);
		}

		/// <summary>
		/// Checks if the type is a declared JS primitive type
		/// </summary>
		public static bool IsJsPrimitiveType(Type type)
		{
			// String, Decimal and DateTime are not CLR primitives but still count as script
			// primitives.
			if(type == typeof(System.String) || type == typeof(System.Decimal))
				return true;

			if(type == typeof(System.DateTime)) 
				return true;

			// These are CLR primitives, so they must be excluded before the IsPrimitive fallback.
			if((type == typeof(System.IntPtr)) || (type == typeof(System.UIntPtr))) 
				return false;

			return type.IsPrimitive;
		}
	}
}
