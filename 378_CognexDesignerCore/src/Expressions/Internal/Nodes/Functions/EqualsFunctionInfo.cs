/*
 * Implements a two-argument equality function that returns true when its operands are equal, or
 * when they differ if it was built with notEqualOption. Any argument types are accepted. Validate
 * checks only the count, and Evaluate assumes two nodes are present.
 */
using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
    internal class EqualsFunctionInfo : IFunctionInfo
    {
        private bool notEqual;

        public EqualsFunctionInfo(string name, bool notEqualOption = false)
        {
            Name = name;
            Signature = string.Format("{0}(expression1, expression2)", Name);
            Comment = "";

            notEqual = notEqualOption;
        }

        public string Name { get; private set; }

        public string Signature { get; private set; }

        public string Comment { get; private set; }

        public bool CanEvaluate(params Type[] argumentTypes)
        {
            return true;
        }

        public void Validate(params Type[] argumentTypes)
        {
            if (argumentTypes.Length != 2) throw new ArgumentException("Requires exactly 2 arguments.");
        }

        public Type GetReturnType(params Type[] argumentTypes)
        {
            return typeof (Boolean);
        }

        public object Evaluate(params ExpressionNode[] argumentNodes)
        {
            object argument1 = argumentNodes[0].Value;
            object argument2 = argumentNodes[1].Value;

            // Calls the private two-argument Equals below, which hides the inherited static
            // object.Equals.
            bool equals = Equals(argument1, argument2);

            // With notEqual false this returns equals unchanged; with notEqual true it returns the
            // opposite.
            return notEqual != equals;
        }

        private bool Equals(Object argument1, Object argument2)
        {
            if (HelperFunctions.IsNumericValue(argument1) && HelperFunctions.IsNumericValue(argument2))
            {
                // If either side is a float, both are compared as float, so a float 0.1f and a
                // double 0.1 can compare equal even though their double values differ.
                if (argument1 is float || argument2 is float)
                {
                    return HelperFunctions.ConvertTo<float>(argument1) == HelperFunctions.ConvertTo<float>(argument2);
                }

                return HelperFunctions.ConvertTo<double>(argument1) == HelperFunctions.ConvertTo<double>(argument2);
            }

            if (argument1 is string && argument2 is string)
            {
                // The comparison is ordinal: case-sensitive and independent of culture.
                return string.Equals((string)argument1, (string)argument2, StringComparison.Ordinal);
            }

            try
            {
                // Fallback for all other values. Two nulls compare equal, and any exception thrown
                // by an overridden Equals counts as not equal.
                return Object.Equals(argument1, argument2);
            }
            catch
            {
                return false;
            }
        }
    }
}
