/*
 * Converts between type-selector view models and runtime System.Type objects, in both directions.
 * GetDotNetType finds the view model's assembly among those already loaded, loading it by name or
 * from its module file if needed. It then looks up the type and closes any generic arguments by
 * recursing through GetDotNetType. Finally it wraps the result in array layers. ResolveType goes
 * the other way: it builds a view model through TypeService and recurses into the generic
 * arguments of the innermost element type.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    using Cognex.Designer.Core.Internal.TypeLoader;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal static class TypeSelectorHelpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type GetDotNetType(TypeSelectorItemViewModel type)
        {
            Assembly assemblyByFullName = null;
            string requestedAssemblyFullName;
            Type dotNetType = null;
            requestedAssemblyFullName = ((CustomTypeDefinition)type.TypeDescription).AssemblyFullName;
            // Only an exact match on the assembly's full name counts, so the same assembly with a
            // different version or key is not reused.
            assemblyByFullName = (from p in AppDomain.CurrentDomain.GetAssemblies() select p).FirstOrDefault<Assembly>((Func<Assembly, bool>)(p => p.FullName == requestedAssemblyFullName));
            if (assemblyByFullName == null)
            {
                AssemblyName assemblyName = new AssemblyName(requestedAssemblyFullName);
                try
                {
                    // Only FileNotFoundException triggers the fallback of loading from the
                    // module's file path; any other load failure propagates to the caller.
                    assemblyByFullName = Assembly.Load(assemblyName);
                }
                catch (System.IO.FileNotFoundException)
                {
                    string fileName = ((CustomTypeDefinition)type.TypeDescription).ModuleFullyQualifiedName;
                    assemblyByFullName = Assembly.LoadFile(fileName);
                }
            }
            dotNetType = null;
            try
            {
                // The exact full-name match is tried first. For a generic type that finds nothing,
                // the simple Name is compared with MSILCompliantTypeName instead.
                dotNetType = assemblyByFullName.GetTypes().FirstOrDefault<Type>(p => p.FullName == type.FullName);
                if ((dotNetType == null) && type.IsGeneric)
                {
                    dotNetType = assemblyByFullName.GetTypes().FirstOrDefault<Type>(p => p.Name == type.MSILCompliantTypeName);
                }
            }
            catch (ReflectionTypeLoadException tle)
            {
                // GetTypes throws when some types fail to load, but the exception's Types array
                // still holds the loaded types, with nulls for the failures. The same two lookups
                // run over that array, and the method only throws if the type is still missing.
                dotNetType = tle.Types.FirstOrDefault<Type>(p => (p != null) && (p.FullName == type.FullName));
                if ((dotNetType == null) && type.IsGeneric)
                {
                    dotNetType = tle.Types.FirstOrDefault<Type>(p => (p != null) && (p.Name == type.MSILCompliantTypeName));
                }
                if (dotNetType == null)
                {
                    throw new TypeLoadException(string.Format(Internal.TypeBrowser.Resources.InformatSpecificTypeLoadExceptions, tle));
                }
            }
            if (type.IsGeneric)
            {
                // Each selected type for the generic parameters is converted in order by a
                // recursive GetDotNetType call.
                List<Type> list = ConvertGenericParametersToTypes(type.GenericParameters);
                dotNetType = dotNetType.MakeGenericType(list.ToArray());
            }
            if (type.IsArrayType)
            {
                int[] arrayDimension = type.ArrayDimension;
                // Each ArrayDimension entry adds one more array layer, and entries of zero or less
                // count as rank 1. For example, {1, 2} on Int32 gives Int32[] and then Int32[][,].
                for (int j = 0; j < arrayDimension.Length; j++)
                {
                    int arrayDim = arrayDimension[j];
                    dotNetType = CreateMultidimensionalArray(dotNetType, arrayDim <= 0 ? 1 : arrayDim);
                }
            }
            return dotNetType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TypeSelectorItemViewModel ResolveType(Type type)
        {
            CustomTypeDefinition typeDescription;
            TypeSelectorItemViewModel type2;
            typeDescription = TypeService.ResolveType(type);
            type2 = new TypeSelectorItemViewModel(typeDescription);
            // The array rank is recorded from the original type before it is unwrapped. Generic
            // arguments are then read from the innermost element type.
            type2.ArrayDimension = TypeService.GetArrayDimension(type);
            type2.IsArrayType = type.IsArray;
            while (type.IsArray)
            {
                type = type.GetElementType();
            }
            ResolveGenericType(type, type2);
            return type2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAssemblyLoadedForType(TypeSelectorItemViewModel type)
        {
            // Performs the same exact full-name check as GetDotNetType but never loads anything.
            string requestedAssemblyFullName = ((CustomTypeDefinition)type.TypeDescription).AssemblyFullName;
            Assembly assemblyByFullName = (from p in AppDomain.CurrentDomain.GetAssemblies() select p).FirstOrDefault<Assembly>((Func<Assembly, bool>)(p => p.FullName == requestedAssemblyFullName));
            return assemblyByFullName != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Type> ConvertGenericParametersToTypes(IEnumerable<GenericParameterViewModel> parameters)
        {
            List<Type> typeList = new List<Type>();
            foreach (GenericParameterViewModel viewModel in parameters)
            {
                typeList.Add(GetDotNetType(viewModel.SelectedType));
            }
            return typeList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ResolveGenericType(Type type, TypeSelectorItemViewModel parentViewModel)
        {
            if (type.IsGenericType)
            {
                Type type2 = null;
                TypeSelectorItemViewModel interest1 = null;
                // Each closed generic argument is resolved recursively and stored at its own index
                // on the parent view model.
                for (int index = 0; index < type.GenericTypeArguments.Length; index++)
                {
                    type2 = type.GenericTypeArguments[index];
                    interest1 = ResolveType(type2);
                    parentViewModel.UpdateGenericParameterAtIndex(interest1, index);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type CreateMultidimensionalArray(Type type, int dimension)
        {
            // Rank 1 uses MakeArrayType() to get the ordinary vector type T[]. MakeArrayType(1)
            // would produce a distinct rank-1 multidimensional type.
            if (dimension == 1)
            {
                return type.MakeArrayType();
            }
            return type.MakeArrayType(dimension);
        }
    }
}
