/*
 * Builds binary operator nodes. The constructor filters a static table of delegate overloads down
 * to the ones whose name matches the token's text, ignoring case, and passes them to the
 * FunctionNode base. The table holds string and number overloads for "+", arithmetic on doubles,
 * sign tests for comparisons, and logical or bitwise operators on bools and longs. AddFunction
 * checks that a delegate takes exactly two plain parameters before appending it to the same static
 * list.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Reflection;
using Cognex.Designer.Core.Expressions.Internal.Nodes.Functions;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
  /// <summary>
  /// Tags the class with the "BinaryOperator" semantic through ExpressionNodeAttribute.
  /// </summary>
  [ExpressionNode("BinaryOperator")]
	internal class BinaryOperatorNode : FunctionNode
	{
		/// <summary>
		/// The resolver's constructor: the overloads are the operators named as the token's text.
		/// </summary>
		public BinaryOperatorNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
			: base(source, semantic, childNodes,
				System.Linq.Enumerable.Where(Functions, f => string.Equals(f.Name, source.InputTkn.QualifiedText, StringComparison.OrdinalIgnoreCase)))
		{
		}

		/// <summary>
		/// One shared list for every node, keyed by operator text. A name can hold several entries,
		/// e.g. "/" (plain and truncating) or "^" (power and XOR), and all of them reach the base
		/// as candidates.
		/// </summary>
		private static readonly List<IFunctionInfo> Functions =
			new List<IFunctionInfo>
			{
				new DelegateFunctionInfo("+", null, 
          new Func<string, object, string>(
            delegate(string op0, object op1)
            {
              // C# string concatenation turns a null op1 into an empty string, so "a" + null gives
              // "a".
              return op0 + op1;
            })),

        new DelegateFunctionInfo("+", null, 
            new Func<object, object, string>(
              delegate (object op0, object op1)
              {
                // Each null operand becomes an empty string, so 1 + null gives "1".
                return (op0 == null ? string.Empty : op0.ToString()) + (op1 == null ? string.Empty : op1.ToString());
              })),

        new DelegateFunctionInfo("+", null,
          new Func<IFormattable, string, string>(
            delegate (IFormattable value, string format)
            {
              // The string operand is used as a format string, not appended: 3.14159 + "F2" gives
              // "3.14" under InvariantCulture.
              return value.ToString(format, InvariantCulture);
            })),

        new DelegateFunctionInfo("+", null,
          new Func<object, string, string>(
            delegate (object o, string s)
            {
              // Formats o with InvariantCulture and then appends s, so 1.5 + "x" gives "1.5x"
              // whatever the current culture.
              return string.Format(InvariantCulture, "{0}", o) + s;
            })),

        new DelegateFunctionInfo("+", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							return op0 + op1;
						})),

				new DelegateFunctionInfo("-", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							return op0 - op1;
						})),

				new DelegateFunctionInfo("*", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							return op0 * op1;
						})),

				new DelegateFunctionInfo("/", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							// IEEE division: 1/0 gives infinity and 0/0 gives NaN, with no
							// exception.
							return op0 / op1;
						})),

				new DelegateFunctionInfo("^", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							return System.Math.Pow(op0, op1);
						})),

				new DelegateFunctionInfo("/", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							// Truncation rounds toward zero, so -7/2 gives -3 rather than -4.
							return System.Math.Truncate(op0 / op1);
						})),

				new DelegateFunctionInfo("%", null, 
					new Func<double, double, double>(
						delegate(double op0, double op1)
						{
							// The result takes the dividend's sign: -7 % 3 gives -1.
							return op0 % op1;
						})),

				new DelegateFunctionInfo("<", null, 
					new Func<int, bool>(
						delegate(int i)
						{
							// The comparison entries take one int and test only its sign. For i =
							// -1, "<" and "<=" give true, while ">" and ">=" give false.
							return i < 0;
						})),

				new DelegateFunctionInfo(">", null, 
					new Func<int, bool>(
						delegate(int i)
						{
							return i > 0;
						})),

				new DelegateFunctionInfo("<=", null, 
					new Func<int, bool>(
						delegate(int i)
						{
							return i <= 0;
						})),

				new DelegateFunctionInfo(">=", null, 
					new Func<int, bool>(
						delegate(int i)
						{
							return i >= 0;
						})),

				new DelegateFunctionInfo("&", null, 
					new Func<bool, bool, bool>(
						delegate(bool op0, bool op1)
						{
							// Both operands are already evaluated when the delegate runs, so "&"
							// and "&&" behave the same on bools.
							return op0 && op1;
						})),

				new DelegateFunctionInfo("&&", null, 
					new Func<bool, bool, bool>(
						delegate(bool op0, bool op1)
						{
							return op0 && op1;
						})),

				new DelegateFunctionInfo("&", null, 
					new Func<long, long, long>(
						delegate(long op0, long op1)
						{
							return op0 & op1;
						})),

				new DelegateFunctionInfo("|", null, 
					new Func<bool, bool, bool>(
						delegate(bool op0, bool op1)
						{
							return op0 || op1;
						})),

				new DelegateFunctionInfo("||", null, 
					new Func<bool, bool, bool>(
						delegate(bool op0, bool op1)
						{
							return op0 || op1;
						})),

				new DelegateFunctionInfo("|", null, 
					new Func<long, long, long>(
						delegate(long op0, long op1)
						{
							return op0 | op1;
						})),

				new DelegateFunctionInfo("<>", null, 
					new Func<bool, bool, bool>(
						delegate(bool op0, bool op1)
						{
							// On bools, "<>" is inequality: true <> false gives true.
							return op0 != op1;
						})),

				new DelegateFunctionInfo("^", null, 
					new Func<long, long, long>(
						delegate (long op0, long op1)
						{
              // Bitwise XOR on longs: 6 ^ 3 gives 5.
              return op0 ^ op1;
						})),
			};

		/// <summary>
		/// Accepts only a delegate with two non-out, non-optional parameters. It wraps the
		/// delegate's MethodInfo and adds it to the shared list, so later nodes built with that
		/// name see it.
		/// </summary>
		private static void AddFunction(string name, Delegate f)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			if (f == null)
			{
				throw new ArgumentNullException("f");
			}

			MethodInfo minfo = f.GetMethodInfo();

			if (minfo.ReturnType == null)
			{
				throw new ArgumentException("Delegate method must have a return type.", "f");
			}

			ParameterInfo[] parameters = minfo.GetParameters();

			if (parameters.Length != 2)
			{
				throw new ArgumentException("Delegate method can have only two parameters.", "f");
			}

			ParameterInfo parm0 = parameters[0];

			ParameterInfo parm1 = parameters[1];

			if (parm0.IsOut || parm1.IsOut || parm0.IsRetval || parm1.IsRetval)
			{
				throw new ArgumentException("Delegate parameter is invalid.", "f");
			}

			if (parm0.IsOptional || parm1.IsOptional)
			{
				throw new ArgumentException("Delegate parameters cannot be optional.", "f");
			}

			Functions.Add(new DelegateFunctionInfo(name, null, minfo, f));
		}

		/// <summary>
		/// A null value has no runtime type, so it is reported as object.
		/// </summary>
		private static Type GetValueType(object value)
		{
			if (value == null)
			{
				return typeof(object);
			}

			return value.GetType();
		}

		/// <summary>
		/// Orders a null first operand before a non-null second one: (null, "a") gives -1. Every
		/// other pair gives 0.
		/// </summary>
		private static int CompareNull(object op0, object op1)
		{
			if (op0 != null)
			{
				return 0;
			}

			if (op1 == null)
			{
				return 0;
			}

			return -1;
		}
  }
}
