using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
	using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Represents a constant or literal value, such as a numeric constant,
	/// string literal, null reference, or boolean.
	/// </summary>
	[ExpressionNode("ConstValue"),
	ExpressionNode("BoolLiteral"),
	ExpressionNode("StringLiteral"),
	ExpressionNode("NullLiteral"),
	ExpressionNode("NumericLiteral")]
	internal class LiteralNode : ExpressionNode
	{
		#region Constructor

		/// <summary>
		/// Initializes the global constants table.
		/// </summary>
		static LiteralNode()
		{
			// Static field initializers run before this body, so _constants exists here even
			// though it is declared lower in the file. A duplicate name throws ArgumentException,
			// and that includes names that differ only in case.
			_constants.Add("DBNull",
				new ConstInfo("DBNull",
				Resources.RepresentsAnEmptyObjectReference, null));
			_constants.Add("True",
				new ConstInfo("True",
				Resources.RepresentsTheLogicalTrueBooleanValue, true));
			_constants.Add("False",
				new ConstInfo("False",
				Resources.RepresentsTheLogicalFalseBooleanValue, false));
			_constants.Add("Pi",
				new ConstInfo("Pi",
				Resources.RepresentsTheRatioOfTheCircumferenceOfACircleToIts,
				Math.PI));
			_constants.Add("Eps",
				new ConstInfo("Eps",
				Resources.RepresentsTheSmallestPositiveSystemDoubleValue,
				double.Epsilon));
			_constants.Add("Inf",
				new ConstInfo("Inf",
				Resources.RepresentsPositiveInfinity, double.PositiveInfinity));
			_constants.Add("NegInf",
				new ConstInfo("NegInf",
				Resources.RepresentsNegativeInfinity,
				double.NegativeInfinity));
			_constants.Add("NaN",
				new ConstInfo("NaN",
				Resources.RepresentsAValueThatIsNotANumberNaN,
				double.NaN));
		}

		/// <summary>
		/// Primary constructor for initializing literal nodes based
		/// on their respective language representation.
		/// </summary>
		/// <param name="source">Tokens that cropped up while the
		/// expression was being parsed.</param>
		/// <param name="semantic">Semantic meaning of this node.</param>
		/// <param name="childNodes">Constant expression nodes do not have
		/// children, so this will be an empty enumeration.</param>
		[DebuggerNonUserCode]
		public LiteralNode(Token source, string semantic,
							IEnumerable<ExpressionNode> childNodes)
			: base(source, semantic, childNodes)
		{
			// Semantic is matched without regard to case.
			switch (Semantic.ToLowerInvariant())
			{
				case "boolliteral":
					// Accepts true and false in any case, e.g. "TRUE".
					switch (InputTkn.Text.ToLowerInvariant())
					{
						case "true":
							_value = true; break;
						case "false":
							_value = false; break;
						default:
							throw new ArgumentException(
								"Cannot parse boolean literal: " + InputTkn.Text,
								"source");
					}
					break;
				case "numericliteral":
					// The invariant culture makes "1.5" parse the same on every machine. Text that
					// is not a number throws FormatException.
					_value = double.Parse(InputTkn.Text,
						CultureInfo.InvariantCulture);
					break;
				case "nullliteral":
					_value = null;
					break;
				case "stringliteral":
					_value = UnescapeString(InputTkn.Text);
					break;
				case "constvalue":
					// The lookup ignores case, so "pi" and "PI" both give Math.PI.
					if (_constants.ContainsKey(InputTkn.Text))
					{
						_value = _constants[InputTkn.Text].Value;
					}
					else
					{
						throw new ArgumentException(
							"Unknown constant encountered: " + InputTkn.Text);
					}
					break;
				default:
					throw new ArgumentException("Unknown semantic: " +
												Semantic, "source");
			}
			// A null value has no type, so DataType is null for the null literal and for DBNull.
			_dataType = _value == null ? null : _value.GetType();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the current constant value for this node.
		/// </summary>
		public override object Value
		{
			get { return _value; }
			set
			{
				throw new NotSupportedException("Value cannot be set");
			}
		}

		/// <summary>
		/// Returns the native data type of this node.
		/// </summary>
		public override Type DataType
		{
			get { return _dataType; }
		}

		/// <summary>
		/// Gets whether or not this is readonly.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether or not this node has all required child properties
		/// set.
		/// </summary>
		public override bool IsConnected
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the collection of built in variables.
		/// </summary>
		public static IConstInfo[] SupportedFunctions
		{
			get
			{
				// This returns a snapshot, so callers cannot change the table through it.
				return _constants.Values.ToArray();
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Performs standard validation on literal values.
		/// </summary>
		/// <param name="zone">Not used.</param>
		public override void Validate(string zone = null)
		{
			// no need to perform anything here
		}

		/// <summary>
		/// Evaluates quoted string literals in the C# language
		/// </summary>
		/// <param name="value">The string to unescape.</param>
		/// <returns>An unescaped version of the string literal.</returns>
		/// <exception cref="System.ArgumentException">
		/// Thrown if encountered escape sequences are invalid.
		/// </exception>
		/// <remarks>The outermost quote characters are removed before
		/// the string is unescaped.</remarks>
		public static string UnescapeString(string value)
		{
			// The opening and closing quotes must be present. Input shorter than two characters
			// throws ArgumentOutOfRangeException.
			value = value.Substring(1, value.Length - 2);

			StringBuilder result;
			string hexescape;
			result = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				// A backslash as the last character has nothing to escape and is kept as is.
				if (c == '\\' && i < value.Length - 1)
				{
					i++;
					c = value[i];
					switch (c)
					{
						case 'n': result.Append('\n'); break;
						case 'r': result.Append('\r'); break;
						case 't': result.Append('\t'); break;
						case 'f': result.Append('\f'); break;
						case 'v': result.Append('\v'); break;
						case 'a': result.Append('\a'); break;
						case 'b': result.Append('\b'); break;
						case 'u':
							if (i < value.Length - 4)
							{
								hexescape = value.Substring(i + 1, 4);
								uint characterCode;
								if (uint.TryParse(hexescape,
										NumberStyles.HexNumber,
										CultureInfo.InvariantCulture,
										out characterCode))
								{
									// ConvertFromUtf32 throws for codes in the surrogate range
									// D800 to DFFF, so such escapes fail.
									result.Append(
										char.ConvertFromUtf32((int)characterCode));
								}
								else
								{
									throw new ArgumentException("Unknown escape sequence: " + hexescape);
								}
								// Skips the four digits, and the loop's i++ then moves past the
								// last one.
								i += 4;
							}
							else
							{
								throw new ArgumentException(
									"Incomplete unicode escape sequence");
							}
							break;
						default:
							// These characters stand for themselves. Any other escaped character
							// is rejected.
							if ((c == '\'') || (c == '"') || (c == '\\')
								|| (c == '/'))
							{
								result.Append(c);
							}
							else
							{
								throw new ArgumentException(
									"Unrecognized escape sequence: \\" + c);
							}
							break;
					}
				}
				else
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Evaluates a string to an equivalent escape sequence.
		/// </summary>
		/// <param name="value">The string/char to escape.</param>
		/// <returns>An escaped version of the string.</returns>
		public static string EscapeString(string value)
		{
			StringBuilder result;
			result = new StringBuilder("\"");
			foreach (char c in value)
			{
				switch (c)
				{
					case '\n': result.Append(@"\n"); break;
					case '\r': result.Append(@"\r"); break;
					case '\t': result.Append(@"\t"); break;
					case '\f': result.Append(@"\f"); break;
					case '\a': result.Append(@"\a"); break;
					case '\b': result.Append(@"\b"); break;
					case '\v': result.Append(@"\v"); break;
					default:
						if ((c == '"') || (c == '\\') || (c == '\'')
							|| (c == '/'))
						{
							result.Append("\\" + c);
						}
						else
						{
							result.Append(c);
						}
						break;
				}
			}
			result.Append("\"");
			return result.ToString();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Helper method for concisely adding constants table entries.
		/// </summary>
		/// <param name="name">Name of the constant.</param>
		/// <param name="comment">A full description of the constant.</param>
		/// <param name="value">The constant's value.</param>
		private static void AddConstant(string name, string comment, object value)
		{
			_constants.Add(name, new ConstInfo(name, comment, value));
		}
		#endregion

		#region IConstInfo
		private class ConstInfo : IConstInfo
		{
			public ConstInfo(string name, string comment, object value)
			{
				Name = name;
				Comment = comment;
				Value = value;
			}

			public string Name
			{
				get { return _name; }
				private set { _name = value; }
			}

			public string Comment
			{
				get { return _comment; }
				private set { _comment = value; }
			}

			public object Value
			{
				get { return _value; }
				private set { _value = value; }
			}

			private string _name;
			private string _comment;
			private object _value;
		}
		#endregion

		#region Private Fields
		private readonly object _value;
		private readonly Type _dataType;

		// global expression constants, looked up case-insensitively
		private static readonly IDictionary<string, IConstInfo> _constants =
			new Dictionary<string, IConstInfo>(StringComparer.OrdinalIgnoreCase);
		#endregion
	}
}
