using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Cognex.Designer.Core.Expressions.Internal.Nodes.Functions;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Describes the array indexing ('[]') function.
    /// </summary>
    public class ArrayIndexingFunctionInfo : IFunctionInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayIndexingFunctionInfo"/> class.
        /// </summary>
        /// <param name="name">The name of the function</param>
        public ArrayIndexingFunctionInfo(string name)
        {
            this.Name = name;
            this.Signature = string.Format(Resources.FunctionExpressionNameUInt32, this.Name);
            this.Comment = Resources.ReturnsTheArgumentAtTheSpecifiedPositionInGiven;
        }

        /// <summary>
        /// Gets the name of the function.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the function's signature.
        /// </summary>
        public string Signature { get; private set; }

        /// <summary>
        /// Gets a comment that describes the function.
        /// </summary>
        public string Comment { get; private set; }

        /// <summary>
        /// Determines if the function returns element at the specified position (index) from the array.
        /// </summary>
        /// <param name="argumentTypes">The types of the arguments.</param>
        /// <returns>
        /// A value indicating whether or not the function supports the specified argument types.
        /// </returns>
        public bool CanEvaluate(params Type[] argumentTypes)
        {
            // Any exception from Validate becomes false.
            try
            {
                this.Validate(argumentTypes);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Validates that the argument types are support by the function, throwing an exception when not.
        /// </summary>
        /// <param name="argumentTypes">The types of the arguments to validate.</param>
        public void Validate(params Type[] argumentTypes)
        {
            // Exactly two arguments: the index first, then the collection.
            if (argumentTypes.Length != 2)
            {
                throw new ArgumentException(Resources.ArrayIndexInvalidNumberOfParametersFormat);
            }

            // The index type is checked before the collection type.
            if (!HelperFunctions.IsNumericType(argumentTypes[0]))
            {
                throw new ArgumentException(Resources.ArrayIndexingOnlyNumericTypesAreSupported + argumentTypes[0].FullName);
            }

            // Called only for its checks; the result is discarded.
            this.GetReturnType(argumentTypes);
        }

        /// <summary>
        /// Gets the return type resulting from the
        /// call to the function with the given argument types.
        /// </summary>
        /// <param name="argumentTypes">The types of the arguments.</param>
        /// <returns>
        /// The type of the arguments returned from the function, or null
        /// if the given argument types result in an error.
        /// </returns>
        /// <exception cref="System.NotSupportedException">
        /// If second expression is not an array or does not inherit from IEnumerable.
        /// </exception>
        public Type GetReturnType(params Type[] argumentTypes)
        {
            // Example: int[] gives int, and string gives char through IEnumerable<char>.
            Type exprType = argumentTypes[1];
            if (!exprType.IsArray && !typeof(IEnumerable).IsAssignableFrom(exprType))
            {
                throw new NotSupportedException(Resources.ArrayOrEnumerableTypeRequiredAsFirstParameter);
            }

            if (exprType.IsArray)
            {
                // Only rank-1 arrays are accepted. int[,] is rejected, while int[][] gives int[].
                if (exprType.GetArrayRank() != 1)
                {
                    throw new NotSupportedException(Resources.OnlyOneDimensionalArraysAreSupported);
                }

                return exprType.GetElementType();
            }
#pragma warning disable CA1062 // Validate arguments of public methods
            return GetEnumerableElementType(exprType);
#pragma warning restore CA1062 // Validate arguments of public methods
        }

        /// <summary>
        /// Evaluates the specified argument nodes by performing an array indexing operation.
        /// </summary>
        /// <param name="argumentNodes">The argument nodes.</param>
        /// <returns>The evaluated value.</returns>
        public object Evaluate(params ExpressionNode[] argumentNodes)
        {
            // Types come from the nodes at evaluation time, so the return type is recomputed on
            // each call.
            Type[] argTypes = new Type[argumentNodes.Length];
            for (int i = 0; i < argumentNodes.Length; i++)
            {
                argTypes[i] = argumentNodes[i].DataType;
            }

            Type exprType = this.GetReturnType(argTypes);

            int index = HelperFunctions.ConvertTo<int>(argumentNodes[0].Value);
            object array = argumentNodes[1].Value;
            // A null collection throws ArgumentNullException in GetItemAt.
            object result = GetItemAt((IEnumerable)array, index);
            // The item is converted to the element type found above.
            return HelperFunctions.ConvertTo(result, exprType);
        }

        private static Type GetEnumerableElementType(Type enumerableType)
        {
            if (enumerableType.GetTypeInfo().IsGenericType && enumerableType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                return enumerableType.GenericTypeArguments[0];
            }

            Type[] allInterfaces = enumerableType.GetInterfaces();

            // NOTE: if enumerableType have multiple IEnumerable<> in interface hierarchy,
            // we will get element type of first IEnumerable<> found
            for (int i = 0; i < allInterfaces.Length; i++)
            {
                Type currentType = allInterfaces[i];

                if (currentType.GetTypeInfo().IsGenericType && currentType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    return currentType.GenericTypeArguments[0];
                }
            }

            // Non-generic sequences such as ArrayList yield object.
            return typeof(object);
        }

        private static object GetItemAt(IEnumerable enumerable, int index)
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException("enumerable");
            }

            // Lists, arrays included, use their own indexer, so range errors come from that
            // indexer rather than from the messages below.
            if (enumerable is IList list)
            {
                return list[index];
            }

            // A negative index is rejected before enumerating.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(Resources.ThereAreNotEnoughElementsInTheEnumerable);
            }

            // Counts the index down while walking: index 2 returns the third item.
            IEnumerator iterator = enumerable.GetEnumerator();
            using (iterator as IDisposable)
            {
                while (iterator.MoveNext())
                {
                    if (index == 0)
                    {
                        return iterator.Current;
                    }

                    index--;
                }
            }

            // The sequence had fewer than index + 1 elements.
            throw new ArgumentOutOfRangeException(Resources.ThereAreNotEnoughElementsInTheEnumerable);
        }
    }
}
