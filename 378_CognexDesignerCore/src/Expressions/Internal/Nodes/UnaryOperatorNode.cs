using Cognex.Designer.Core.Expressions.Internal.Nodes.Functions;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    /// <summary>
    /// Represents a node of an expression tree that is a reference to a mathematical
    /// or logical operator.
    /// </summary>
    [ExpressionNode("UnaryOperator")]
    internal class UnaryOperatorNode : FunctionNode
    {
        /// <summary>
        /// Filled once by the static constructor.
        /// </summary>
        private static readonly List<IFunctionInfo> UnaryFunctions;

		/// <summary>
		/// The resolver's constructor: the overloads are the unary operators named as the token's text.
		/// </summary>
		public UnaryOperatorNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
			: base(source, semantic, childNodes,
				System.Linq.Enumerable.Where(UnaryFunctions, f => string.Equals(f.Name, source.InputTkn.QualifiedText, StringComparison.OrdinalIgnoreCase)))
		{
		}

        /// <summary>
        /// Initializes static members of the <see cref="UnaryOperatorNode"/> class.
        /// </summary>
        static UnaryOperatorNode()
        {
            UnaryOperatorNode.UnaryFunctions = new List<IFunctionInfo>();
            UnaryOperatorNode.RegisterFunction("-", (Func<double, double>)((x) => -x));
            // Logical not is registered under both this name and "!", so both spellings map to the
            // same operation.
            UnaryOperatorNode.RegisterFunction(Cognex.Designer.Core.Properties.Resources.NotOper, (Func<bool, bool>)((x) => !x));
            UnaryOperatorNode.RegisterFunction("!", (Func<bool, bool>)((x) => !x));
        }

        /// <summary>
        /// Accepts only delegates with a return value and exactly one plain parameter: not out,
        /// retval or optional.
        /// </summary>
        private static void RegisterFunction(string name, Delegate func)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            // The checks below run on the signature of the delegate's method.
            var methodInfo = func.GetMethodInfo();
            if (methodInfo.ReturnType == typeof(void))
            {
                throw new ArgumentException(Cognex.Designer.Core.Properties.Resources.TheMethodMustHaveAReturnValue, "func");
            }

            var paramaters = methodInfo.GetParameters();
            if (paramaters.Length != 1)
            {
                throw new ArgumentException(Cognex.Designer.Core.Properties.Resources.UnaryOperatorMethodsMustOnlyAcceptOneArgument, "func");
            }

            var param = paramaters[0];
            if (param.IsOut)
            {
                throw new ArgumentException(Cognex.Designer.Core.Properties.Resources.TheMethodMustNotHaveOutParameters, "func");
            }

            // A retval parameter is rejected with the same message as an out parameter.
            if (param.IsRetval)
            {
                throw new ArgumentException(Cognex.Designer.Core.Properties.Resources.TheMethodMustNotHaveOutParameters, "func");
            }

            if (param.IsOptional)
            {
                throw new ArgumentException(Cognex.Designer.Core.Properties.Resources.TheMethodMustNotHaveOptionalParameters, "func");
            }

            var paramType = param.ParameterType;
            UnaryOperatorNode.UnaryFunctions.Add(new DelegateFunctionInfo(name, null, methodInfo, func));
        }

        /// <summary>
        /// Format the node in a way that it can be used to recreate an equivalent expression.
        /// </summary>
        /// <returns>The formatted string.</returns>
        public override string ToString()
        {
            // Token text and operand are joined with no parentheses: "-" and "x" give "-x"; a word
            // operator is followed by a space.
            var text = this.InputTkn.Text;
            if (!string.IsNullOrEmpty(text) && char.IsLetterOrDigit(text[text.Length - 1]))
            {
                return text + " " + this.ChildNodes[0].ToString();
            }

            return text + this.ChildNodes[0].ToString();
        }
    }
}
