/*
 * Keeps one static registry of the functions that expression nodes can call, and resolves a call
 * by the function's name. The static constructor fills the registry once. Most entries are wrapped
 * from delegates by AddFunc, and some are dedicated function-info objects for conditionals,
 * indexing, Try, ArrayOf, ListOf, And and Or. Each new node filters the registry by its token's
 * qualified text, ignoring case, and hands every entry with that name to the base class as its
 * overloads. The private static helpers below hold the logic behind many of the numeric, string
 * and lookup delegates.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Expressions.Internal.Nodes.Functions;
using Cognex.Designer.Core.Properties;

#endregion

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Node implementing a function invocation.
    /// </summary>
    [ExpressionNode("FunctionCall")]
    public class FunctionCallNode : FunctionNode
    {
        /// <summary>
        /// List of all supported functions.
        /// </summary>
        private static List<IFunctionInfo> supportedFunctions;

		/// <summary>
		/// The resolver's constructor: the overloads are the functions named as the token's text.
		/// </summary>
		public FunctionCallNode(Token source, string semantic, IEnumerable<ExpressionNode> childNodes)
			: base(source, semantic, childNodes,
				System.Linq.Enumerable.Where(FunctionCallNode.supportedFunctions, f => string.Equals(f.Name, source.InputTkn.QualifiedText, StringComparison.OrdinalIgnoreCase)))
		{
		}

        /// <summary>
        /// Returns the supported functions.
        /// </summary>
        public static IFunctionInfo[] SupportedFunctions
        {
            // Returns a new array from ToArray, so callers that change the array do not change the
            // registry.
            get
            {
                return FunctionCallNode.supportedFunctions.ToArray();
            }
        }

        /// <summary>
        /// The runtime runs this before the first instance is created or any static member is used,
        /// so the list is full before the constructor filters it.
        /// </summary>
        static FunctionCallNode()
        {
            FunctionCallNode.supportedFunctions = new List<IFunctionInfo>();

            // A null argument yields the literal text "<null>" rather than throwing; otherwise the
            // type's full name, namespace included, is returned.
            FunctionCallNode.AddFunc("GetTypeName(Object)", Resources.GetsTheNameOfTheTypeOfTheGivenObject, new Func<object, string>(obj => (obj != null) ? obj.GetType().FullName : "<null>"));
            FunctionCallNode.AddFunc("IsNull(Object)", Resources.GetsAValueIndicatingWhetherTheArgumentIsNullObject, new Func<object, bool>(obj => obj == null));
            FunctionCallNode.AddFunc("IsNumeric(Object)", Resources.DeterminesWhetherTheSpecifiedObjectIsANumeric, new Func<object, bool>(HelperFunctions.IsNumericValue));
            FunctionCallNode.AddFunc("IsBoolean(Object)", Resources.DeterminesWhetherTheSpecifiedObjectIsA, new Func<object, bool>(obj => obj is bool));
            FunctionCallNode.AddFunc("IsString(Object)", Resources.DeterminesWhetherTheSpecifiedObjectIsA__2, new Func<object, bool>(obj => obj is string));

            // These entries are added directly as their own IFunctionInfo types rather than
            // through AddFunc. Both indexing entries share the name "[]", so a "[]" call gets both
            // as overloads.
            FunctionCallNode.supportedFunctions.Add(new ConditionalFunctionInfo("?"));
            FunctionCallNode.supportedFunctions.Add(new ArrayIndexingFunctionInfo("[]"));
            FunctionCallNode.supportedFunctions.Add(new IndexingFunctionInfo("[]"));
            FunctionCallNode.supportedFunctions.Add(new TryFunctionInfo("Try"));
            FunctionCallNode.supportedFunctions.Add(new ArrayOfFunctionInfo("ArrayOf"));
            FunctionCallNode.supportedFunctions.Add(new ListOfFunctionInfo("ListOf"));

            // The delegate takes the searched value and an Array, and the matching helper reads
            // elements with GetValue, so arrays of any element type can be searched.
            FunctionCallNode.AddFunc("IndexOf(Object,Object[])", Resources.ReturnsTheZerobasedIndexOfTheFirstArgumentInThe, new Func<object, Array, int>(FunctionCallNode.IndexOf));
            // Here the delegate takes a single object array: element 0 is the value sought and the
            // remaining elements are the candidates.
            FunctionCallNode.AddFunc("Index(Object,Object[])", Resources.ReturnsTheZerobasedIndexOfTheFirstArgumentInThe__2, new Func<object[], int>(FunctionCallNode.Index));

            FunctionCallNode.supportedFunctions.Add(new LazyAndFunctionInfo("And"));
            FunctionCallNode.supportedFunctions.Add(new LazyOrFunctionInfo("Or"));

            FunctionCallNode.AddFunc("IsNullOrEmpty(String)", Resources.IndicatesWhetherTheSpecifiedStringIsNullOrAnEmpty, new Func<string, bool>(str => string.IsNullOrEmpty(str)));
            FunctionCallNode.AddFunc("IsNullOrWhiteSpace(String)", Resources.IndicatesWhetherTheSpecifiedStringIsNullOrConsists, new Func<string, bool>(str => string.IsNullOrWhiteSpace(str)));
            // Element 0 must be the format string and the rest are its items; formatting uses the
            // invariant culture.
            FunctionCallNode.AddFunc("Format(String,Object,Object[])", Resources.ReplacesTheFormatItemInASpecifiedStringWithThe, new Func<object[], string>(a => GetFormattedString(a)));
            FunctionCallNode.AddFunc("FormatNumber(Double,Int32)", Resources.GetsAStringRepresentationOfANumericValueWith, new Func<double, int, string>(FunctionCallNode.FormatNumber));
            // Returns false, rather than throwing, when either string is null.
            FunctionCallNode.AddFunc("Contains(String,String)", Resources.ReturnsAValueIndicatingThatStr0ContainsStr1, new Func<string, string, bool>((str0, str1) => (str0 != null && str1 != null) ? str0.Contains(str1) : false));
            // The first element is used as the separator for the rest, so ["-", "a", "b"] gives
            // "a-b".
            FunctionCallNode.AddFunc("Concat(String[])", Resources.ConcatenatesTheStringRepresentationOfTheSpecified, new Func<string[], string>(items => string.Join(items[0], items.Skip(1))));
            // string.Concat writes null elements as empty strings.
            FunctionCallNode.AddFunc("Concat(Object[])", Resources.ConcatenatesTheStringRepresentationOfTheSpecified__2, new Func<object[], string>(a => string.Concat(a)));
            // Both IndexOf and IndexOfLast return -1 for a null argument, the same value as no
            // match.
            FunctionCallNode.AddFunc("IndexOf(String,String)", Resources.ReturnsTheZerobasedIndexOfTheFirstOccurrenceOf, new Func<string, string, int>((str0, str1) => (str0 != null && str1 != null) ? str0.IndexOf(str1) : -1));
            FunctionCallNode.AddFunc("IndexOfLast(String,String)", Resources.ReturnsTheZerobasedIndexOfTheLastOccurrenceOfStr1, new Func<string, string, int>((str0, str1) => (str0 != null && str1 != null) ? str0.LastIndexOf(str1) : -1));
            // Returns -1 for null, so a caller can tell null apart from an empty string, which
            // gives 0.
            FunctionCallNode.AddFunc("Length(String)", Resources.GetsTheNumberOfCharactersInTheGivenString, new Func<string, int>(str => (str != null) ? str.Length : -1));
            FunctionCallNode.AddFunc("Remove(String,Int32,Int32)", Resources.ReturnsANewStringInWhichASpecifiedNumberOf, new Func<string, int, int, string>((str, startIndex, count) => str.Remove(startIndex, count)));
            FunctionCallNode.AddFunc("Replace(String,String,String)", Resources.ReturnsANewStringInWhichAllOccurrencesOf, new Func<string, string, string, string>((str, oldString, newString) => str.Replace(oldString, newString)));
            // Both Substr overloads clamp their indexes to the string's bounds instead of
            // throwing; see the Substring helpers.
            FunctionCallNode.AddFunc("Substr(String,Int32)", Resources.ExtractsTheCharactersInAStringAfterstartIf, new Func<string, int, string>((a, b) => FunctionCallNode.Substring(a, b)));
            FunctionCallNode.AddFunc("Substr(String,Int32,Int32)", Resources.ExtractsTheCharactersFromAStringBetweenTwo, new Func<string, int, int, string>((a, b, c) => FunctionCallNode.Substring(a, b, c)));
            // Conversion uses the invariant culture, and null passes through as null.
            FunctionCallNode.AddFunc("ToUpper(String)", Resources.ReturnsACopyOfThisStringConvertedToUppercase, new Func<string, string>(str => str != null ? str.ToUpperInvariant() : null));
            FunctionCallNode.AddFunc("ToLower(String)", Resources.ReturnsACopyOfThisStringConvertedToLowercase, new Func<string, string>(str => str != null ? str.ToLowerInvariant() : null));
            FunctionCallNode.AddFunc("Trim(String)", Resources.RemovesAllLeadingAndTrailingWhitespaceCharacters, new Func<string, string>(str => str.Trim()));
            // The signature lists a first Double plus a Double array, but the delegate takes one
            // double array, so every argument arrives in a single array.
            FunctionCallNode.AddFunc("Avg(Double,Double[])", Resources.ConvertsAllValuesToSystemDoubleAndReturnsThe, new Func<double[], double>(FunctionCallNode.Average));
            FunctionCallNode.AddFunc("Sum(Double,Double[])", Resources.ConvertsAllValuesToSystemDoubleAndReturnsTheSumOf, new Func<double[], double>(FunctionCallNode.Sum));
            FunctionCallNode.AddFunc("Product(Double,Double[])", Resources.ConvertsAllValuesToSystemDoubleAndReturnsThe__2, new Func<double[], double>(FunctionCallNode.Product));
            FunctionCallNode.AddFunc("Clamp(Double,Double,Double)", Resources.ClampsTheSpecifiedValueToTheSpecifiedMinimumAnd, new Func<double, double, double, double>(FunctionCallNode.Clamp));
            FunctionCallNode.AddFunc("Min(Double,Double[])", Resources.ReturnsTheSmallestValueFromTheArgumentList, new Func<double[], double>(FunctionCallNode.Min));
            FunctionCallNode.AddFunc("Max(Double,Double[])", Resources.ReturnsTheLargestValueFromTheArgumentList, new Func<double[], double>(FunctionCallNode.Max));
            // The helper sorts a copy and averages the two middle values when the count is even.
            FunctionCallNode.AddFunc("Median(Double,Double[])", Resources.SortsValuesAndReturnsTheOneorTheAverageOfTheTwo, new Func<double[], double>(FunctionCallNode.Median));
            FunctionCallNode.AddFunc("Abs(Double)", Resources.ReturnsTheAbsoluteValueOfTheNumber, new Func<double, double>(a => Math.Abs(a)));
            // Math.Round uses round-half-to-even by default, so 2.5 gives 2 and 3.5 gives 4.
            FunctionCallNode.AddFunc("Round(Double)", Resources.RoundsTheValueToTheNearestInteger, new Func<double, double>(x => Math.Round(x)));
            FunctionCallNode.AddFunc("Floor(Double)", Resources.ReturnsTheLargestIntegerLessThanOrEqualToThe, new Func<double, double>(a => Math.Floor(a)));
            FunctionCallNode.AddFunc("Ceiling(Double)", Resources.ReturnsTheSmallestIntegerGreaterThanOrEqualToIt, new Func<double, double>(a => Math.Ceiling(a)));
            FunctionCallNode.AddFunc("Truncate(Double)", Resources.ReturnsTheIntegralPartOfASpecifiedNumber, new Func<double, double>(a => Math.Truncate(a)));
            FunctionCallNode.AddFunc("Sqrt(Double)", Resources.ReturnsTheSquareRootOfX, new Func<double, double>(x => Math.Sqrt(x)));
            FunctionCallNode.AddFunc("Exp(Double)", Resources.ReturnsERaisedToTheSpecifiedPower, new Func<double, double>(a => Math.Exp(a)));
            FunctionCallNode.AddFunc("Pow(Double,Double)", Resources.ReturnsXRaisedToTheSpecifiedPower, new Func<double, double, double>((x, y) => Math.Pow(x, y)));
            FunctionCallNode.AddFunc("Log(Double)", Resources.ReturnsTheNaturalLogarithmOfTheSpecifiedNumber, new Func<double, double>(a => Math.Log(a)));
            // Computed with the base-2 overload of Math.Log, as Log10 uses base 10.
            FunctionCallNode.AddFunc("Log2(Double)", Resources.ReturnsTheBinaryLogarithmOfTheSpecifiedNumber, new Func<double, double>(a => Math.Log(a, 2.0)));
            FunctionCallNode.AddFunc("Log10(Double)", Resources.ReturnsTheDecimalLogarithmOfTheSpecifiedNumber, new Func<double, double>(a => Math.Log(a, 10.0)));
            // The second argument is the base, so Log(8, 2) gives 3.
            FunctionCallNode.AddFunc("Log(Double,Double)", Resources.ReturnsTheNaturalLogarithmOfTheSpecifiedNumberInA, new Func<double, double, double>((a, b) => Math.Log(a, b)));
            // The trigonometric functions take and return angles in radians, as Math does.
            FunctionCallNode.AddFunc("Sin(Double)", Resources.ReturnsTheSineOfTheSpecifiedAngle, new Func<double, double>(a => Math.Sin(a)));
            FunctionCallNode.AddFunc("Cos(Double)", Resources.ReturnsTheCosineOfTheSpecifiedAngle, new Func<double, double>(a => Math.Cos(a)));
            FunctionCallNode.AddFunc("Tan(Double)", Resources.ReturnsTheTangentOfTheSpecifiedAngle, new Func<double, double>(a => Math.Tan(a)));
            FunctionCallNode.AddFunc("Sinh(Double)", Resources.ReturnsTheHyperbolicSineOfTheSpecifiedAngle, new Func<double, double>(a => Math.Sinh(a)));
            FunctionCallNode.AddFunc("Cosh(Double)", Resources.ReturnsTheHyperbolicCosineOfTheSpecifiedAngle, new Func<double, double>(a => Math.Cosh(a)));
            FunctionCallNode.AddFunc("Tanh(Double)", Resources.ReturnsTheHyperbolicTangentOfTheSpecifiedAngle, new Func<double, double>(a => Math.Tanh(a)));
            FunctionCallNode.AddFunc("Asin(Double)", Resources.ReturnsTheAngleWhoseSineIsTheSpecifiedNumber, new Func<double, double>(a => Math.Asin(a)));
            FunctionCallNode.AddFunc("Acos(Double)", Resources.ReturnsTheAngleWhoseCosineIsTheSpecifiedNumber, new Func<double, double>(a => Math.Acos(a)));
            FunctionCallNode.AddFunc("Atan(Double)", Resources.ReturnsTheAngleWhoseTangentIsTheSpecifiedNumber, new Func<double, double>(a => Math.Atan(a)));
        }

        /// <summary>
        /// Adds a function to the list of available functions.
        /// </summary>
        /// <param name="signature">Function signature.</param>
        /// <param name="comment">Function comment.</param>
        /// <param name="func">Function to be wrapped.</param>
        public static void AddFunc(string signature, string comment, Delegate func)
        {
            if (signature == null)
                throw new ArgumentNullException("signature");

            // The name is the trimmed text before the first '(', so "Substr(String,Int32)" gives
            // "Substr". The full signature text is kept for the function info.
            int pos = signature.IndexOf('(');
            string name;
            // Without a parenthesis, the whole string is the name and no signature text is stored.
            if (pos < 0)
            {
                name = signature;
                signature = null;
            }
            else
            {
                name = signature.Substring(0, pos).Trim();
            }
            if (func == null)
                throw new ArgumentNullException("func");
            // Uses reflection on the delegate to get the method whose parameters are checked
            // below.
            MethodInfo method = func.GetMethodInfo();
            if (method == null)
                throw new ArgumentNullException("func");
            if (method.ReturnType == null)
                throw new ArgumentException("Method without a return type is not supported", "func");
            ParameterInfo[] methodParams = method.GetParameters();
            Type[] types = new Type[methodParams.Length];
            for (int i = 0; i < methodParams.Length; i++)
            {
                ParameterInfo paramInfo = methodParams[i];
                // Out parameters and optional parameters are rejected because the expression call
                // passes arguments only by position.
                if (paramInfo.IsOut || paramInfo.IsRetval)
                    throw new ArgumentException("Out parameters are not supported", "func");
                if (paramInfo.IsOptional)
                    throw new ArgumentException("Optional parameters are not supported", "func");
                types[i] = paramInfo.ParameterType;
            }
            // Registers the wrapper under the parsed name; names may repeat, and each entry with
            // the same name becomes an overload.
            supportedFunctions.Add(new DelegateFunctionInfo(name, comment, signature, method, func));
        }

        /// <summary>
        /// Returns the string represenation.
        /// </summary>
        /// <returns>String represenation of the node.</returns>
        public override string ToString()
        {
            // Renders the token text followed by the child nodes in parentheses, so a call with
            // children a and b becomes "Max(a, b)".
            return InputTkn.Text + "(" + string.Join(", ", ChildNodes.Select(node => node.ToString())) + ")";
        }

        private static string FormatNumber(double a, int b)
        {
            // Negative digit counts are raised to 0. FormatNumber(3.14159, 2) builds "F2" and
            // returns "3.14"; with -1 it builds "F0" and returns "3".
            string format = string.Format(CultureInfo.InvariantCulture, "F{0}", Math.Max(0, b));
            return a.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Validates the argument array, then formats, so ["{0}-{1}", 1, 2] gives "1-2".
        /// </summary>
        private static string GetFormattedString(object[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (a.Length == 0)
            {
                throw new ArgumentException(Resources.__WrongNoOfParameters, "a");
            }

            if (!(a[0] is string))
            {
                throw new ArgumentException(Resources.FirstArgumentOfFormatMustBeAFormattingString, "a");
            }
            
            string format = (string)a[0];
            // Dropping the format string makes the first remaining item match placeholder {0}.
            object[] formatItems = a.Skip(1).ToArray();

            return string.Format(CultureInfo.InvariantCulture, format, formatItems);
        }

        /// <summary>
        /// Joins every element after the first, using the first as the separator, with the same
        /// checks as GetFormattedString.
        /// </summary>
        private static string JoinStr(object[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (a.Length == 0)
            {
                throw new ArgumentException(Resources.__WrongNoOfParameters, "a");
            }

            if (!(a[0] is string))
            {
                throw new ArgumentException(Resources.FirstArgumentOfFormatMustBeAFormattingString, "a");
            }

            return string.Join((string)a[0], a.Skip(1));
        }

        private static double Average(double[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // An empty array returns 0 instead of dividing zero by zero. For example, [2, 4, 9]
            // gives 15 / 3 = 5.
            if (a.Length == 0)
            {
                return 0;
            }

            return FunctionCallNode.Sum(a) / a.Length;
        }

        private static double Sum(double[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Starts at 0, so an empty array sums to 0.
            double s = 0;
            foreach (double value in a)
            {
                s += value;
            }
            return s;
        }

        private static double Product(double[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            // Starts at 1, the neutral value for multiplication, so an empty array gives 1.
            double p = 1;
            foreach (double value in a)
            {
                p *= value;
            }
            return p;
        }

        private static double Max(double[] a)
        {
            // Starts at negative infinity, so an empty array returns negative infinity; Math.Max
            // returns NaN if any value is NaN.
            double result = double.NegativeInfinity;

            foreach (double value in a)
            {
                result = Math.Max(value, result);
            }

            return result;
        }

        /// <summary>
        /// The lower bound is tested first, so Clamp(5, 0, 3) gives 3 and Clamp(-1, 0, 3) gives 0.
        /// </summary>
        private static double Clamp(double x, double min, double max)
        {
            if (x < min)
                return min;
            if (x > max)
                return max;
            return x;
        }

        /// <summary>
        /// Integer form used by the Substring helpers to keep indexes within 0 and the string
        /// length.
        /// </summary>
        private static int Clamp(int x, int min, int max)
        {
            if (x < min)
                return min;
            if (x > max)
                return max;
            return x;
        }

        private static double Min(double[] a)
        {
            // Starts at positive infinity, so an empty array returns positive infinity.
            double result = double.PositiveInfinity;

            for (int i = 0; i < a.Length; i++)
            {
                result = Math.Min(a[i], result);
            }

            return result;
        }

        private static int Index(object[] a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            if (a.Length == 0)
            {
                throw new ArgumentException(Resources.__WrongNoOfParameters, "a");
            }

            // A single element means a value with no candidates, which counts as not found.
            if (a.Length == 1)
            {
                return -1;
            }

            object value = a[0];
            // Candidates start at index 1 and the result is shifted down by one, so [7, 3, 7]
            // matches at i = 2 and returns 1. object.Equals treats a boxed int 1 and a boxed
            // double 1.0 as different.
            for (int i = 1; i < a.Length; i++)
            {
                if (object.Equals(value, a[i]))
                {
                    return i - 1;
                }
            }

            return -1;
        }

        private static int IndexOf(object a, Array b)
        {
            if (b == null)
            {
                throw new ArgumentNullException("b");
            }

            if (b.Length == 0)
            {
                return -1;
            }

            // Returns the first position where object.Equals matches, so a null value matches the
            // first null element.
            for (int i = 0; i < b.Length; i++)
            {
                if (object.Equals(a, b.GetValue(i)))
                {
                    return i;
                }
            }
            return -1;
        }

        private static double Median(double[] a)
        {
            // Sorts a copy, so the caller's array keeps its order.
            List<double> valuesList = new List<double>(a);
            valuesList.Sort();
            // An odd count takes the middle value, so [5, 1, 3] sorts to [1, 3, 5] and returns 3.
            if (valuesList.Count % 2 == 1)
            {
                return valuesList[valuesList.Count / 2];
            }
            // An even count averages the two middle values, so [4, 1, 3, 2] sorts to [1, 2, 3, 4],
            // giving 0.5 * (3 + 2) = 2.5.
            int i2 = (valuesList.Count / 2);
            int i1 = i2 - 1;
            return 0.5 * (valuesList[i2] + valuesList[i1]);
        }

        private static string Substring(string a, int b)
        {
            if (a == null)
            {
                return null;
            }

            // The start index is clamped to the range 0 to length. "hello" with 10 gives "", and
            // with -2 gives "hello".
            return a.Substring(Clamp(b, 0, a.Length));
        }

        private static string Substring(string a, int b, int c)
        {
            if (a == null)
            {
                return null;
            }

            // The two indexes may come in either order and both are clamped. For "hello", 4, 1 the
            // start is 1 and the length is 4 - 1 = 3, giving "ell".
            int i1 = Clamp(Math.Min(b, c), 0, a.Length);
            int i2 = Clamp(Math.Max(b, c), 0, a.Length) - i1;

            return a.Substring(i1, i2);
        }
    }
}
