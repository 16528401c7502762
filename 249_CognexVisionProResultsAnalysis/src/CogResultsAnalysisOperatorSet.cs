using System;
using System.Reflection;
using System.Collections;

using Cognex.VisionPro;
using Cognex.VisionPro.ResultsAnalysis;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// Base class for an operator set
	/// </summary>
	public class CogResultsAnalysisOperatorSet
	{
		/// <summary>
		/// Called by the derived class singleton pattern implementation
		/// to get allocate the instances of the operator cache.
		/// Uses reflection to obtain the return the operator operands.
		/// </summary>
		/// <param name="opType">The type</param>
		/// <returns>an array of CogResultsAnalyssOperator</returns>
		protected static CogResultsAnalysisOperator[] getOps(Type opType)
		{
			// get list of existing operators
			PropertyInfo[] oprs = opType.GetProperties(
				BindingFlags.Public | BindingFlags.Static);

			// Static operator properties are collected first, so they come before the
			// attribute-built operators in the result.
			ArrayList ops = new ArrayList();
			foreach (PropertyInfo p in oprs)
			{
				// IsSubclassOf leaves out properties typed exactly as CogResultsAnalysisOperator;
				// only derived types are picked.
				if (p.PropertyType.IsSubclassOf(typeof(CogResultsAnalysisOperator)))
				{
					// found a static instance of operator
					ops.Add(p.GetValue(null, null));
				}
			} // for each static property

			// find all the static methods that represent operators
			MethodInfo[] mths = opType.GetMethods(
				BindingFlags.Public | BindingFlags.Static);
			foreach (MethodInfo m in mths)
			{
				// Inherited attributes are ignored (false), so only attributes declared directly
				// on the method count.
				object[] attrs = m.GetCustomAttributes( typeof(CogResultsAnalysisAnalysisOperatorAttribute), false );

				if (attrs.Length == 0) 
					continue; // no attribute

				if (attrs.Length > 1)
				{
					// Each method must carry exactly one operator attribute, because one method
					// builds one operator.
					throw new InvalidOperationException(); // only one permitted
				}

				CogResultsAnalysisAnalysisOperatorAttribute attr = 
					(CogResultsAnalysisAnalysisOperatorAttribute)attrs[0];

				string dn, sf;
				// The null-pool path turns keys into localized display names; the symbol format is
				// never localized.
				if (attr.ResourcePoolName == null)
				{
					dn = attr.DisplayNameKey;
					sf = attr.SymbolFormatKey;
					// These two keys contain spaces, so adding them to the resource prefix would
					// give no valid key; they are mapped to their own keys.
					if (dn == "StringEqual Case Insensitive")
					{
						dn = CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
							"RkResultAnalysisRunParamsStringEqualCaseInsensitive");
					}
					else if (dn == "StringMatch Case Insensitive")
					{
						dn = CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
							"RkResultAnalysisRunParamsStringMatchCaseInsensitive");
					}

					else
					{
						// The literal text "null" means no lookup is done, so the display name
						// stays "null".
						if (dn != "null")
							dn = CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
								"RkResultAnalysisRunParams" + dn);
					}
				}
				else
				{
					// A pool name gives fixed placeholder strings here; the pool itself is never
					// read.
					dn = "resdn";
					sf = "ressf";
				}
				
			
				// find the constructor for the operator
				// The CreateDelegate function works by taking the first parameter
				// in the constructor and interpreting it as the type of delegate
				// it should create.  That delegate is actually conatining a pointer
				// to this method.  The other parameters in the constructor
				// have just typical resource-related type requirements

				ParameterInfo[] ctorParms = null;
				// The first public constructor shaped (Delegate, string, string) is picked;
				// ctorParms keeps that constructor's parameters for the next step.
				ConstructorInfo ctor = null;
				foreach (ConstructorInfo c in attr.OperatorType.GetConstructors())
				{
					ctorParms = c.GetParameters();
					if (ctorParms.Length == 3 &&
						(typeof(Delegate).IsAssignableFrom(ctorParms[0].ParameterType)) && 
						ctorParms[1].ParameterType.Equals(typeof(System.String)) &&  
						ctorParms[2].ParameterType.Equals(typeof(System.String)))
					{
						ctor = c;
						break;
					}
				}
				if (ctor == null)
				{
					// Thrown when the attribute's operator type has no suitable constructor, which
					// stops the whole set from initializing.
					throw new InvalidOperationException();
				}
			
				// CreateDelegate throws when the method signature does not match the constructor's
				// delegate type, for example double(double,double) against a unary delegate.
				Delegate d = Delegate.CreateDelegate(ctorParms[0].ParameterType, m);
			
				// The order must match the constructor: delegate, display name, symbol format.
				object[] ctorArgs = new object[] {d, dn, sf};
				CogResultsAnalysisOperator o = (CogResultsAnalysisOperator)
					ctor.Invoke(ctorArgs);               
				ops.Add(o);
			} // For each element of the MethodInfo array

			// convert the Arraylist into a list of CogResultsAnalysisOperator
			CogResultsAnalysisOperator[] list = new CogResultsAnalysisOperator[ops.Count];
			// The copy fails if a static property returned a value that is not a
			// CogResultsAnalysisOperator.
			ops.CopyTo(list);
			return list;
		} // getOps()

	} // CogResultsAnalysisOperatorSet

	/// <summary>
	/// Class which contains the arithmatic operators.  There should
	/// be only one instance of this set per VM.
	/// </summary>
	public class CogResultsAnalysisArithmaticOps : CogResultsAnalysisOperatorSet
	{
		/// <summary>
		/// Built once in the static initializer; an exception in getOps makes the whole type
		/// unusable with a TypeInitializationException.
		/// </summary>
		private static CogResultsAnalysisOperator[] opts_ = getOps (typeof(CogResultsAnalysisArithmaticOps));

		/// <summary>
		/// The list of operators
		/// </summary> 
		public static CogResultsAnalysisOperator[] Operators
		{
			get {return opts_;}
		}

		/// <summary>
		/// Add 2 double
		/// </summary>
		/// <param name="a">first double</param>
		/// <param name="b">2nd double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticBinaryOperator),
			 null,
			 "Add",
			 "{0} + {1}")]
		public static double Add(double a, double b)
		{
			return a + b;
		}

		/// <summary>
		/// Sub 2 double
		/// </summary>
		/// <param name="a"> double</param>
		/// <param name="b"> 2 double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticBinaryOperator),
			 null,
			 "Sub",
			 "{0} - {1}")]
		public static double Sub(double a, double b)
		{
			return a - b;
		}

		/// <summary>
		/// Multiply 2 double
		/// </summary>
		/// <param name="a">first double</param>
		/// <param name="b">2nd double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticBinaryOperator),
			 null,
			 "Mul",
			 "{0} * {1}")]
		public static double Mul(double a, double b)
		{
			return a * b;
		}

		/// <summary>
		/// Divide 2 double a / b
		/// </summary>
		/// <param name="a">first double</param>
		/// <param name="b">2nd double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticBinaryOperator),
		 	null,
			 "Div",
			 "{0} / {1}")]
		public static double Div(double a, double b)
		{
			// Exact zero only; a very small divisor still divides and may give a very large
			// result.
			if (b == 0)
				throw new ArgumentOutOfRangeException("Argument1", b, CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
					"RkDivideByZero"));
			return a / b;
		}


		/// <summary>
		/// Modulus of 2 double
		/// </summary>
		/// <param name="a">first double</param>
		/// <param name="b">2nd double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticBinaryOperator),
			 null,
			 "Mod",
			 "Modulus({0} / {1})")]
		public static double Mod(double a, double b)
		{
			// Same exact-zero check as Div, so a % 0, which would give NaN, is reported as an
			// error instead.
			if (b == 0)
				throw new ArgumentOutOfRangeException("Argument1", b, CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
					"RkDivideByZero"));
			return a % b;
		}

		/// <summary>
		/// Square root
		/// </summary>
		/// <param name="a">double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticUnaryOperator),
			 null,
			 "Sqrt",
			 "Sqrt({0})")]
		public static double Sqrt(double a)
		{
			// A negative input throws instead of giving the NaN that Math.Sqrt would return.
			if (a < 0)
				throw new ArgumentOutOfRangeException("Argument", a, CogLocalizer.GetString(typeof(Resources.CogResourceKeys),
					"RkDomainError"));
			return Math.Sqrt(a);
		}

		/// <summary>
		/// Absolute value
		/// </summary>
		/// <param name="a">double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticUnaryOperator),
			 null,
			 "Abs",
			 "|{0}|")]
		public static double Abs(double a)
		{
			return Math.Abs(a);
		}

		/// <summary>
		/// Ceiling
		/// </summary>
		/// <param name="a">double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticUnaryOperator),
			 null,
			 "Ceiling",
			 "Ceiling({0})")]
		public static double Ceiling(double a)
		{
			return Math.Ceiling(a);
		}

		/// <summary>
		/// Floor
		/// </summary>
		/// <param name="a">double</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisArithmaticUnaryOperator),
			 null,
			 "Floor",
			 "Floor({0})")]
		public static double Floor(double a)
		{
			return Math.Floor(a);
		}

	}

	/// <summary>
	/// Class which contains the relational operators.  There should
	/// be only one instance of this set per VM.
	/// </summary>
	public class CogResultsAnalysisRelationalOps : CogResultsAnalysisOperatorSet
	{
		private static CogResultsAnalysisOperator[] opts_ = getOps (typeof(CogResultsAnalysisRelationalOps));

		/// <summary>
		/// The list of operators
		/// </summary> 
		public static CogResultsAnalysisOperator[] Operators
		{
			get {return opts_;}
		}
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "Equal",
			 "{0} == {1}")]
		public static bool Equal(double a, double b)
		{
			// An absolute tolerance of 1e-15, so 1e20 and 1e20+1e4 count as unequal, and NaN is
			// never equal to anything.
			return Math.Abs(a - b) < 1e-15;
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "NotEqual",
			 "{0} != {1}")]
		public static bool NotEqual(double a, double b)
		{
			return !Equal(a,b);
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "LessThan",
			 "{0} < {1}")]
		public static bool LessThan(double a, double b)
		{
			return a < b;
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "LessThanOrEqual",
			 "{0} <= {1}")]
		public static bool LessThanOrEqual(double a, double b)
		{
			return a <= b;
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "GreaterThan",
			 "{0} > {1}")]
		public static bool GreaterThan(double a, double b)
		{
			return a > b;
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisRelationalBinaryOperator),
			 null,
			 "GreaterThanOrEqual",
			 "{0} >= {1}")]
		public static bool GreaterThanOrEqual(double a, double b)
		{
			return a >= b;
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringRelationalBinaryOperator),
			 null,
			 "StringEqual",
			 "{0} == {1}")]
		public static bool StrCmp(string a, string b)
		{
			// Ordinal comparison is not used; culture rules apply, and two null strings compare
			// equal.
			return ((String.Compare(a, b, false) == 0));
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringRelationalBinaryOperator),
			 null,
			 "StringEqual Case Insensitive",
			 "{0} == {1}")]
		public static bool StrICmp(string a, string b)
		{
			return ((String.Compare(a, b, true) == 0));
		}
		/// <param name="a">string</param>
		/// <param name="b">regular expression string designated with *</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringRelationalBinaryOperator),
			 null,
			 "StringMatch",
			 "{0} Matches {1}")]
		public static bool StrMatch(string a, string b)
		{
			// b is a .NET regular expression, not a wildcard pattern; "*" on its own is an invalid
			// pattern and throws.
			return System.Text.RegularExpressions.Regex.IsMatch(a, b, System.Text.RegularExpressions.RegexOptions.None);
		}

		/// <param name="a">string</param>
		/// <param name="b">regular expression string designated with *</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringRelationalBinaryOperator),
			 null,
			 "StringMatch Case Insensitive",
			 "{0} Matches {1}")]
		public static bool StrIMatch(string a, string b)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(a, b, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}
	}

	/// <summary>
	/// Output string convertion operators
	/// </summary>
	public class CogResultsAnalysisStringOps : CogResultsAnalysisOperatorSet
	{
		private static CogResultsAnalysisOperator[] opts_ = getOps (typeof(CogResultsAnalysisStringOps));

		/// <summary>
		/// The list of operators
		/// </summary> 
		public static CogResultsAnalysisOperator[] Operators
		{
			get {return opts_;}
		}
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringConversionUnaryOperator),
			 null,
			 "StringToUpper",
			 "{0}")]
		public static string StringToUpper(string a)
		{
			// Uses current-culture casing; null input throws.
			return (a.ToUpper());
		}

		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringConversionUnaryOperator),
			 null,
			 "StringToLower",
			 "{0}")]
		public static string StringToLower(string a)
		{
			return (a.ToLower());
		}
	
		/// <summary>
		/// string length operator operator. 
		/// </summary>
		/// <param name="a">input string</param>
		/// <returns>integer</returns>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringCharacterizationUnaryOperator),
			null,
			"StringLength",
			"{0}")]
		public static int StringLength(string a)
		{
			return (a.Length);
		}

		/// <summary>
		/// string concatenation operator
		/// </summary>
		/// <param name="a">string</param>
		/// <param name="b">string</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringProcessingBinaryOperator),
			null,
			"StringAdd",
			"{0} + {1}")]
		public static string StringAdd(string a, string b)
		{
			return (a + b); 
		}

		/// <summary>
		/// string copy operator
		/// </summary>
		/// <param name="a">boolean condition</param>
		/// <param name="b">string</param>
		[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisStringSelectionBinaryOperator),
			null,
			"StringIf",
            "{0} ? {1} : \"\"")]
        public static string StringIf(bool a, string b)
		{
            string ret;
            // An empty selection gives an empty string, matching the "" in the symbol format.
            if (a == false)
                ret = string.Copy("");
            else
                ret = string.Copy(b);
            return ret;
		}
	}

		/// <summary>
		/// Class which contains the logical operators.  There should
		/// be only one instance of this set per VM.
		/// </summary>
		public class CogResultsAnalysisLogicalOps : CogResultsAnalysisOperatorSet
		{
			private static CogResultsAnalysisOperator[] opts_ = getOps (typeof(CogResultsAnalysisLogicalOps));

			/// <summary>
			/// The list of operators
			/// </summary> 
			public static CogResultsAnalysisOperator[] Operators
			{
				get {return opts_;}
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisLogicalBinaryOperator),
				 null,
				 "And",
				 "{0} && {1}")]
			public static bool And(bool a, bool b)
			{
				return a && b;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisLogicalBinaryOperator),
				 null,
				 "Or",
				 "{0} || {1}")]
			public static bool Or(bool a, bool b)
			{
				return a || b;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisLogicalBinaryOperator),
				 null,
				 "XOr",
				 "{0} ^ {1}")]
			public static bool XOr(bool a, bool b)
			{
				return a ^ b;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorLogicalOperator),
				 null,
				 "AndAll",
				 "{0}[i] && {0}[i+1]")]
			public static bool AndAll(bool[] ba)
			{
				// Returns on the first false; an empty array gives true.
				foreach (bool b in ba)
				{
					if (b == false)
						return b;
				}
				return true;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorLogicalOperator),
				 null,
				 "OrAll",
				 "{0}[i] || {0}[i+1]")]
			public static bool OrAll(bool[] ba)
			{
				// Returns on the first true; an empty array gives false.
				foreach (bool b in ba)
				{
					if (b)
						return b;
				}
				return false;
			}
		}

		/// <summary>
		/// Class which contains the functions which operate on arrays of doubles.  There should
		/// be only one instance of this set per VM.
		/// </summary>
		public class CogResultsAnalysisVectorOps : CogResultsAnalysisOperatorSet
		{
			private static CogResultsAnalysisOperator[] opts_ = getOps (typeof(CogResultsAnalysisVectorOps));

			/// <summary>
			/// The list of operators
			/// </summary> 
			public static CogResultsAnalysisOperator[] Operators
			{
				get {return opts_;}
			}
			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorSelectionOperator),
				 null,
				 "SelectedBy",
				 "{0}[{1}]")]
			public static object SelectedBy(System.Array a, int b)
			{
				// b is a zero-based index; an out-of-range value throws IndexOutOfRangeException.
				return a.GetValue(b);
			}


			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorFilterOperator),
				 null,
				 "Only",
				 "{0}[{1}]")]
			public static object Only(object a, string b)
			{
				return CogToolTerminals.GetValue(a, b, true);
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Count",
				 "[{0}]")]
			public static object Count(System.Array a)
			{
				return a.Length;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Min",
				 "MIN({0})")]
			public static object Min(System.Array a)
			{
				// An empty array gives 0 rather than throwing.
				double retVal = 0;
				int numVals = a.Length;
				if (numVals > 0)
				{
					retVal = MakeDouble(a.GetValue(0));
				}

				for (int i = 1; i < numVals; i++)
				{
					double tmp;
					tmp = MakeDouble(a.GetValue(i));
					if (tmp < retVal)
						retVal = tmp;
				}
				return retVal;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Max",
				 "MAX({0})")]
			public static object Max(System.Array a)
			{
				double retVal = 0;
				int numVals = a.Length;
				if (numVals > 0)
				{
					retVal = MakeDouble(a.GetValue(0));
				}

				for (int i = 1; i < numVals; i++)
				{
					double tmp;
					tmp = MakeDouble(a.GetValue(i));
					if (tmp > retVal)
						retVal = tmp;
				}
				return retVal;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Median",
				 "MEDIAN({0})")]
			public static object Median(System.Array a)
			{
				double retVal = 0;
				int numVals = a.Length;
				// An empty array falls through every branch and gives 0.
				if (numVals == 1)
				{
					retVal = MakeDouble(a.GetValue(0));
				} 
				else if (numVals == 2)
				{
					retVal = 0.5 * (MakeDouble(a.GetValue(0)) + 
						MakeDouble(a.GetValue(1)));
				}
				else if (numVals > 2)
				{
					double[] vals = new double[numVals];

					// Get copies of the input values
					for (int i = 0; i < numVals; i++)
					{ 
						vals[i] = MakeDouble(a.GetValue(i));
					}

					// Sort them in ascending order
					Array.Sort(vals);

					// Find middle value
					if (numVals % 2 == 0)
					{
						// Average of two middle values
						int iUpper= numVals / 2;
						// For an even count the two middle elements are averaged, for example
						// sorted {1,2,4,9} gives (2+4)/2=3.
						int iLower = iUpper-1;
						double yValue = vals[iLower] + vals[iUpper];
						retVal = 0.5 * yValue;
					}
					else
					{
						// Middle value
						int index = numVals / 2;
						// For an odd count the middle element is taken, for example sorted {1,3,7}
						// gives index 1, so 3.
						retVal = vals[index];
					}
				}
				return retVal;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Mean",
				 "MEAN({0})")]
			public static object Mean(System.Array a)
			{
				// An empty array gives 0 rather than NaN.
				double avg = 0;
				double sum = 0;
				int numVals = a.Length;
				if (numVals > 0)
				{
					sum = MakeDouble(a.GetValue(0));
				}

				for (int i = 1; i < numVals; i++)
				{
					double tmp;
					tmp = MakeDouble(a.GetValue(i));
					sum += tmp;
				}
				if (numVals > 0)
				{
					avg = sum / (double)numVals;
				}
				return avg;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "SDev",
				 "SDEV({0})")]
			public static object SDev(System.Array a)
			{
				double val;
				double sum = 0;
				double sums = 0;
				double avg = 0;
				double var = 0;
				double stddev = 0;
				int numVals = a.Length;

				if (numVals > 0)
				{
					val = MakeDouble(a.GetValue(0));
					sum = val;
					sums = val * val;
				}
				for (int i = 1; i < numVals; i++)
				{
					val = MakeDouble(a.GetValue(i));
					sum += val;
					sums += val * val;
				}

				// With fewer than two values there is no sample deviation, so 0 is returned.
				if (numVals > 1)
				{
					avg = sum / (double)numVals;
					// Sample variance (n-1): {2,4,6} gives sum=12, sums=56, avg=4,
					// var=(56-48)/2=4, so SDEV=2.
					var = (sums - sum * avg) / (numVals - 1);
					// Cancellation in sums-sum*avg can go slightly negative for near-equal values;
					// clamping keeps Sqrt from giving NaN.
					if (var < 0)
						var = 0;
					stddev = Math.Sqrt(var);
				}
				return stddev;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Sum",
				"SUM({0})")]
			public static object Sum(System.Array a)
			{
				double retVal = 0;
				int numVals = a.Length;
				if (numVals > 0)
				{
					retVal = MakeDouble(a.GetValue(0));
				}
				for (int i = 1; i < numVals; i++)
				{
					double tmp;
					tmp = MakeDouble(a.GetValue(i));
					retVal += tmp;
				}
				return retVal;
			}

			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Sort",
				"SORT({0})")]
			public static object Sort(System.Array a)
			{
				// Sorts a copy so the caller's input array stays unchanged; elements must be
				// mutually comparable or Sort throws.
				Array newA = (System.Array) a.Clone();
				Array.Sort(newA);
				return newA;
			}
			[CogResultsAnalysisAnalysisOperatorAttribute(typeof(CogResultsAnalysisVectorUnaryOperator),
				 null,
				 "Reverse",
				 "REVERSE({0})")]
			public static object Reverse(System.Array a)
			{
				// Reverses a copy so the input array keeps its order.
				Array newA = (System.Array) a.Clone();
				Array.Reverse(newA);
				return newA;
			}

			private static double MakeDouble(object arg)
			{
				// Wraps Convert.ToDouble so that a format error surfaces as an ArgumentException
				try
				{
					return Convert.ToDouble(arg);
				}
				catch (System.FormatException e)
				{
					throw new ArgumentException(e.Message, "Argument", e);
				}
			}
		}

	}
