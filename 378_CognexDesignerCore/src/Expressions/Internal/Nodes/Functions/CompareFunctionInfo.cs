/*
 * Implements a two-argument comparison whose boolean result is decided by a caller-supplied
 * predicate over a CompareTo-style integer. Validate checks the argument types, CanEvaluate turns
 * Validate's exceptions into false, and GetReturnType always reports bool. Evaluate gets the
 * integer from GetComparisonResult, which applies the same type rules again to the nodes' DataType
 * and Value, then hands it to the predicate. For example, a predicate of r => r < 0 makes the
 * function true when the first argument is smaller.
 */
using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
    /// <summary>
    /// Decscribes the comparision function.
    /// </summary>
    internal class CompareFunctionInfo : IFunctionInfo
    {
        /// <summary>
        /// The function that converts comparison results into a boolean value.
        /// </summary>
        private readonly Predicate<int> comparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareFunctionInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="predicate">The predicate.</param>
        /// <exception cref="System.ArgumentNullException">predicate</exception>
        public CompareFunctionInfo(string name, Predicate<int> predicate)
        {
            // The predicate is required because Evaluate invokes it on every call.
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            this.comparer = predicate;

            this.Name = name;
            // With a name of lt this gives lt(any,any).
            this.Signature = string.Format("{0}(any,any)", this.Name);
            this.Comment = string.Empty;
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
                this.Validate(argumentTypes);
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
            // The checks below index [0] and [1] directly, so the count is verified first.
            if (argumentTypes.Length != 2)
                throw new ArgumentException( "Expected exactly 2 arguments");

            var firstType = argumentTypes[0];
            var secondType = argumentTypes[1];
            if (firstType == null || secondType == null)
                throw new ArgumentException("Argument types must not be null");

            // For a numeric first argument, the second must also be numeric, because both are
            // later converted to one floating-point type.
            if (HelperFunctions.IsNumericType(firstType))
            {
                if (!HelperFunctions.IsNumericType(secondType))
                    throw new ArgumentException("Types of the arguments are incompatible: First argument is numeric, second argument is not numeric.");
            }
            else if (typeof(IComparable).IsAssignableFrom(firstType))
            {
                // Otherwise the first type must implement IComparable and the second must be
                // assignable to it: string with string passes, but string with int fails.
                if (!firstType.IsAssignableFrom(secondType))
                    throw new ArgumentException("Types of the arguments are incompatible: The second argument is not assignable to the type of the first argument.");
            }
            else
            {
                throw new ArgumentException("Types of the arguments are incompatible: The first argument is neither numeric nor does it implement IEnumerable");
            }
        }

        /// <inheritdoc />
        public Type GetReturnType(params Type[] argumentTypes)
        {
            return typeof(bool);
        }

        /// <inheritdoc />
        public object Evaluate(params ExpressionNode[] argumentNodes)
        {
            int comparisionResult = this.GetComparisonResult(argumentNodes);
            // The predicate maps the sign of the comparison to the boolean returned to the
            // expression.
            return this.comparer(comparisionResult);
        }

        private int GetComparisonResult(params ExpressionNode[] argumentNodes)
        {
            Type t1 = argumentNodes[0].DataType;
            Type t2 = argumentNodes[1].DataType;
            object a1 = argumentNodes[0].Value;
            object a2 = argumentNodes[1].Value;
            // The numeric branch is chosen by declared DataType, but the float-or-double choice
            // below looks at the runtime values.
            if (HelperFunctions.IsNumericType(t1) && HelperFunctions.IsNumericType(t2))
            {
                // If either value is boxed as float, both are compared as floats, so 1.5f against
                // 2 compares 1.5 with 2.0. Otherwise both go through double, so 3 against 2.5
                // returns 1.
                if (a1 is float || a2 is float)
                {
                    var v1 = HelperFunctions.ConvertTo<float>(a1);
                    var v2 = HelperFunctions.ConvertTo<float>(a2);
                    return v1.CompareTo(v2);
                }
                else
                {
                    var v1 = HelperFunctions.ConvertTo<double>(a1);
                    var v2 = HelperFunctions.ConvertTo<double>(a2);
                    return v1.CompareTo(v2);
                }
            }
            else if (typeof(IComparable).IsAssignableFrom(t1) )
            {
                if (t1.IsAssignableFrom(t2))
                {
                    var v1 = (IComparable) a1;
                    // The IComparable implementation of the first value decides the result, and
                    // the second value is passed to it as an object.
                    return v1.CompareTo(a2);
                }
                else
                {
                    throw new ArgumentException(string.Format("Types of argument 1 ({0}) is not assignable from the type of argument 2 ({1}).", t1.Name, t2.Name));
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Type of argument 1 ({0}) is not numeric and does not implement IComparable", t1.Name, t2.Name));
            }
        }
    }
}
