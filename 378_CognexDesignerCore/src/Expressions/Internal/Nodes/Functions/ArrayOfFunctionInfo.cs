/*
 * Builds an array whose element type is derived from the argument types. GetReturnType and
 * Evaluate both ask HelperFunctions.GetCommonType for an element type and fall back to object when
 * that call throws. Validate and CanEvaluate only go through GetReturnType, so type checking and
 * the result type share one path. Evaluate reads each node's DataType, creates an array with one
 * slot per argument, and stores each node's Value after converting it to the element type.
 */
using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
    /// <summary>
    /// Creates an array from the given items.
    /// </summary>
    internal class ArrayOfFunctionInfo : IFunctionInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayOfFunctionInfo"/> class.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        public ArrayOfFunctionInfo(string name)
        {
            this.Name = name;
            // The signature text comes from a resource format string, with the function name as
            // its only argument.
            this.Signature = string.Format(Properties.Resources.ArrayofFormat, this.Name);
            this.Comment = Properties.Resources.ReturnsAnArrayContainingTheGivenItems;
        }

        /// <inheritdoc />
        public string Name { get; private set; }

        /// <inheritdoc />
        public string Signature { get; private set; }

        /// <inheritdoc />
        public string Comment { get; private set; }

        /// <inheritdoc />
        public bool CanEvaluate(params Type[] argumentTypes)
        {
            try
            {
                this.GetReturnType(argumentTypes);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <inheritdoc />
        public void Validate(params Type[] argumentTypes)
        {
            this.GetReturnType(argumentTypes);
        }

        /// <inheritdoc />
        public Type GetReturnType(params Type[] argumentTypes)
        {
            try
            {
                // When a common type is found, the result is a one-dimensional array of that type.
                return HelperFunctions.GetCommonType(argumentTypes).MakeArrayType();
            }
            catch
            {
                // Any exception from finding a common type yields object[] instead of propagating.
                return typeof(object[]);
            }
        }

        /// <inheritdoc />
        public object Evaluate(params ExpressionNode[] argumentNodes)
        {
            var argumentTypes = new Type[argumentNodes.Length];
            for (var i = 0; i < argumentNodes.Length; i++)
            {
                argumentTypes[i] = argumentNodes[i].DataType;
            }

            Type arrayElementType;
            try
            {
                arrayElementType = HelperFunctions.GetCommonType(argumentTypes);
            }
            catch
            {
                arrayElementType = typeof(object);
            }

            // With no arguments this creates an empty array of the chosen element type.
            var target = Array.CreateInstance(arrayElementType, argumentNodes.Length);

            for (var i = 0; i < argumentNodes.Length; i++)
            {
                // Each value is converted to the element type so that SetValue receives a
                // compatible object, and exceptions from ConvertTo are not caught here.
                var targetValue = HelperFunctions.ConvertTo(argumentNodes[i].Value, arrayElementType);
                target.SetValue(targetValue, i);
            }

            return target;
        }
    }
}
