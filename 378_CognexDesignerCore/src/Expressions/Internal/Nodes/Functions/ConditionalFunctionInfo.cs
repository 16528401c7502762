using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
    /// <summary>
    /// Describes the special "if" function.
    /// </summary>
    internal class ConditionalFunctionInfo : IFunctionInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalFunctionInfo"/> class.
        /// </summary>
        /// <param name="name">The name of the function.</param>
        public ConditionalFunctionInfo(string name)
        {
            this.Name = name;
            this.Signature = string.Format(Properties.Resources.FunctionconditionTrueValueFalseValue, this.Name);
            this.Comment = Properties.Resources.ReturnstrueValueIfconditionEvaluatesToTrueOr;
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
            // Mirrors Validate and GetReturnType but returns false instead of throwing.
            if (argumentTypes.Length == 3)
            {
                if (argumentTypes[0] == typeof(bool))
                {
                    // Types must be exactly equal here, e.g. string and string, or int and int.
                    if (argumentTypes[1] == argumentTypes[2])
                    {
                        // if true expressin and false expression have the save type, we can evaluate
                        return true;
                    }

                    // if the true expression is a number and the false expression is a number, we can evaluate because we can convert both to double
                    return HelperFunctions.IsNumericType(argumentTypes[1]) && HelperFunctions.IsNumericType(argumentTypes[2]);
                }
                else
                {
                    // first expression must evaluate to bool
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <inheritdoc />
        public void Validate(params Type[] argumentTypes)
        {
            if (argumentTypes.Length == 3)
            {
                if (argumentTypes[0] == typeof(bool))
                {
                    // Called only so it can throw for unsupported types. The returned type is not
                    // used.
                    GetReturnType(argumentTypes);
                }
                else
                {
                    throw new ArgumentException("The given arguments cannot be accepted.");
                }
            }
            else
            {
                // Thrown for any count other than three.
                throw new ArgumentException(Properties.Resources.MissingArgumentForFunction, "argumentTypes");
            }
        }

        /// <inheritdoc />
        public Type GetReturnType(params Type[] argumentTypes)
        {
            // Equal types are returned unchanged, including non-numeric ones. So int and int stays
            // int and is not widened to double.
            if(argumentTypes[1] == argumentTypes[2])
            {
                // if both types are equal, we can return that type
                return argumentTypes[1];
            }

            // if the true expression is an int and the false expression is an int, we can deliver a double
            if (HelperFunctions.IsNumericType(argumentTypes[1]))
            {
                if (HelperFunctions.IsNumericType(argumentTypes[2]))
                {
                    // Any mix of two numeric types gives double, e.g. int and long, or int and
                    // double.
                    return typeof(double);
                }
            }

            throw new ArgumentException(Properties.Resources.FunctionUnknownArgumentDataType);
        }

        /// <inheritdoc />
        public object Evaluate(params ExpressionNode[] argumentNodes)
        {
            // Unboxing requires the condition value to be a boxed bool.
            bool expressionValue = (bool)argumentNodes[0].Value;

            // if both functions have the same datatype, we return the value of the return function we select 
            if(argumentNodes[1].DataType == argumentNodes[2].DataType)
            {
                // Only the selected value is returned. The other value is neither converted nor
                // checked.
                if(expressionValue)
                {
                    return argumentNodes[1].Value;
                }
                else
                {
                    return argumentNodes[2].Value;
                }
            }
            else
            {
                // if we have an int and a double
                if(HelperFunctions.IsNumericType(argumentNodes[1].DataType))
                {
                    if(HelperFunctions.IsNumericType(argumentNodes[2].DataType))
                    {
                        // convert both to double, select the correct value and assign it to our new double
                        if(expressionValue)
                        {
                            // e.g. with true, 3 (int) and 2.5 (double), the result is 3.0 as a
                            // double, which matches the type GetReturnType reports.
                            return HelperFunctions.ConvertTo<double>(argumentNodes[1].Value);
                        }
                        else
                        {
                            return HelperFunctions.ConvertTo<double>(argumentNodes[2].Value);
                        }
                    }
                }
            }

            // Reached for mixed types where either side is not numeric, e.g. string and int.
            throw new ArgumentException(Properties.Resources.FunctionUnknownArgumentDataType);
        }
    }
}
