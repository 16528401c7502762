/*
 * Converts between type-selector view models and runtime System.Type objects. GetDotNetType finds
 * or loads the assembly named in the view model's CustomTypeDefinition, looks the type up, then
 * recursively builds its generic arguments and wraps it in array types. ResolveType works the
 * other way: it asks the type provider for a definition and recursively fills each generic
 * parameter.
 */
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	public abstract class TypeSelectorHelpers
	{
		public static Type GetDotNetType(TypeSelectorItemViewModel type)
		{
			Type type2 = null;
			CustomTypeDefinition customTypeDefinition = (CustomTypeDefinition)type.TypeDescription;
			string assemblyFullName = customTypeDefinition.AssemblyFullName;
			Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault((Assembly p) => p.FullName == assemblyFullName);
			if (assembly == null)
			{
				AssemblyName assemblyRef = new AssemblyName(assemblyFullName);
				try
				{
					assembly = Assembly.Load(assemblyRef);
				}
				catch (System.IO.FileNotFoundException)
				{
					// Loading by assembly name failed, so load from the module path recorded in
					// the definition instead.
					assembly = Assembly.LoadFile(customTypeDefinition.ModuleFullyQualifiedName);
				}
			}
			try
			{
				type2 = assembly.GetTypes().FirstOrDefault((Type p) => p.FullName == type.FullName);
				if (type2 == null && type.IsGeneric)
				{
					// A generic type may not match on its full name, so fall back to matching Name
					// against the MSIL-compliant name.
					type2 = assembly.GetTypes().FirstOrDefault((Type p) => p.Name == type.MsilCompliantTypeName);
				}
			}
			catch (ReflectionTypeLoadException ex)
			{
				// The exception still lists the types that did load, with nulls for failures, so
				// search those and throw only if nothing matches.
				type2 = ex.Types.FirstOrDefault((Type p) => p != null && p.FullName == type.FullName);
				if (type2 == null && type.IsGeneric)
				{
					type2 = ex.Types.FirstOrDefault((Type p) => p != null && p.Name == type.MsilCompliantTypeName);
				}
				if (type2 == null)
				{
					throw new TypeLoadException(string.Format("Unexpected type load issue: {0}", ex));
				}
			}
			if (type.IsGeneric)
			{
				// Generic arguments resolve recursively, in parameter order, as MakeGenericType
				// requires.
				List<Type> list = type.GenericParameters.Select((GenericParameterViewModel genericParameterViewModel) => GetDotNetType(genericParameterViewModel.SelectedType)).ToList();
				type2 = type2.MakeGenericType(list.ToArray());
			}
			if (type.IsArrayType)
			{
				int[] arrayDimension = type.ArrayDimension;
				// Each entry wraps the type once more: dimensions {2, 0} turn T into T[,], then
				// into a one-dimensional array of T[,]. Values of zero or below become rank 1.
				for (int i = 0; i < arrayDimension.Length; i++)
				{
					int num = arrayDimension[i];
					type2 = MakeArrayType(type2, (num <= 0) ? 1 : num);
				}
			}
			return type2;
		}

		public static TypeSelectorItemViewModel ResolveType(Type type, ICSharpTypeProvider typeService)
		{
			TypeSelectorItemViewModel typeSelectorItemViewModel = null;
			CustomTypeDefinition customTypeDefinition = (CustomTypeDefinition)typeService.ResolveType(type);
			typeSelectorItemViewModel = new TypeSelectorItemViewModel(typeService, customTypeDefinition)
			{
				ArrayDimension = typeService.GetArrayDimension(type),
				IsArrayType = type.IsArray
			};
			// Array details were already recorded, so strip to the innermost element type before
			// reading generic arguments.
			while (type.IsArray)
			{
				type = type.GetElementType();
			}
			if (type.IsGenericType)
			{
				for (int i = 0; i < type.GenericTypeArguments.Length; i++)
				{
					TypeSelectorItemViewModel type2 = ResolveType(type.GenericTypeArguments[i], typeService);
					typeSelectorItemViewModel.UpdateGenericParameterAtIndex(type2, i);
				}
			}
			return typeSelectorItemViewModel;
		}

		internal static bool IsAssemblyLoadedForType(TypeSelectorItemViewModel type)
		{
			string assemblyFullName = ((CustomTypeDefinition)type.TypeDescription).AssemblyFullName;
			// Only checks assemblies already in the current AppDomain; nothing is loaded.
			return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault((Assembly p) => p.FullName == assemblyFullName) != null;
		}

		private static Type MakeArrayType(Type type, int rank)
		{
			// MakeArrayType(1) would give a rank-1 multidimensional type (T[*]), not the ordinary
			// vector T[].
			if (rank != 1)
			{
				return type.MakeArrayType(rank);
			}
			return type.MakeArrayType();
		}
	}
}
