/*
 * Converts between the type selector's view-model descriptions and runtime System.Type objects, in
 * both directions. GetDotNetType finds or loads the described assembly and picks the type by name.
 * It then closes generics by resolving each selected argument through itself, and wraps the result
 * in one array layer per listed dimension. ResolveType goes the other way: the type provider
 * supplies the definition, and each generic argument of the innermost element type is resolved
 * recursively.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public abstract class TypeSelectorHelpers
    {
        public static Type GetDotNetType(TypeSelectorItemViewModel type)
        {
            var addedType = default(Type);
            var assemblyFullName = type.TypeDescription.AssemblyFullName;
            // An assembly already loaded in the current AppDomain is reused only on an exact
            // full-name match, which includes version, culture and public key token.
            var typeAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(p => p.FullName == assemblyFullName);

            if (typeAssembly == null)
            {
                var assemblyName = new AssemblyName(assemblyFullName);
                try
                {
                    typeAssembly = Assembly.Load(assemblyName);
                }
                catch (FileNotFoundException)
                {
                    // Only FileNotFoundException triggers this fallback to the module's file path.
                    // Any other load failure propagates to the caller.
                    typeAssembly = Assembly.LoadFile(type.TypeDescription.ModuleFullyQualifiedName);
                }
            }

            try
            {
                addedType = typeAssembly.GetTypes().FirstOrDefault(p => p.FullName == type.FullName);

                // For generics the full-name match can fail, so a second lookup compares the short
                // Name against MsilCompliantTypeName.
                if (addedType == null && type.IsGeneric)
                    addedType = typeAssembly.GetTypes().FirstOrDefault(p => p.Name == type.MsilCompliantTypeName);
            }
            catch (ReflectionTypeLoadException ex)
            {
                // The partial Types array holds null for each type that failed to load, so nulls
                // are skipped before matching.
                addedType = ex.Types.FirstOrDefault(p => p != null && p.FullName == type.FullName);
                if (addedType == null && type.IsGeneric)
                    addedType = ex.Types.FirstOrDefault(p => p != null && p.Name == type.MsilCompliantTypeName);

                if (addedType == null)
                    throw new TypeLoadException(string.Format(Cognex.Designer.Scripting.CSharp.IDE.Properties.Resources.TypeSelector_AssemblyNotFound, ex));
            }

            // Each generic argument goes back through GetDotNetType, so nested generics are built
            // inside-out before the outer type is closed.
            if (type.IsGeneric)
                addedType = addedType.MakeGenericType(GetGenericParameter(type.GenericParameters).ToArray());

            if (type.IsArrayType)
            {
                var arrayDimensions = type.ArrayDimension;

                foreach (var arrayDimension in arrayDimensions)
                {
                    // A rank of zero or less is treated as 1. For int with dimensions [1, 2], this
                    // gives int[] first and then an array of rank 2 whose elements are int[].
                    addedType = AddedType(addedType, arrayDimension <= 0 ? 1 : arrayDimension);
                }
            }

            return addedType;
        }

        public static TypeSelectorItemViewModel ResolveType(Type type, ICSharpTypeProvider typeService)
        {
            var isArray = type.IsArray;

            var typeDefinition = typeService.ResolveType(type);

            var typeItem = new TypeSelectorItemViewModel(typeService, typeDefinition)
            {
                ArrayDimension = typeService.GetArrayDimension(type),
                IsArrayType = isArray,
            };

            // All array layers are stripped so that generic arguments are read from the innermost
            // element type.
            while (type.IsArray)
            {
                type = type.GetElementType();
            }

            for (var i = 0; type.IsGenericType && i < type.GenericTypeArguments.Length; i++)
            {
                var genericType = ResolveType(type.GenericTypeArguments[i], typeService);
                typeItem.UpdateGenericParameterAtIndex(genericType, i);
            }

            return typeItem;
        }

        internal static bool IsAssemblyLoadedForType(TypeSelectorItemViewModel type)
        {
            var assemblyFullName = type.TypeDescription.AssemblyFullName;
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(p => p.FullName == assemblyFullName) != null;
        }

        private static Type AddedType(Type typeViewModel, int arrayDimension) 
        {
            // Rank 1 uses the parameterless overload, which yields an ordinary vector type.
            // MakeArrayType(1) would instead produce a distinct rank-1 multidimensional type.
            return arrayDimension == 1
                ? typeViewModel.MakeArrayType()
                : typeViewModel.MakeArrayType(arrayDimension);
        }

        static List<Type> GetGenericParameter(IEnumerable<GenericParameterViewModel> genericParameters)
        {
            return genericParameters.Select(genericParameterViewModel => GetDotNetType(genericParameterViewModel.SelectedType)).ToList();
        }
    }
}
