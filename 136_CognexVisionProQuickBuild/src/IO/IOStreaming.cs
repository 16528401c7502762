/*
 * Turns values into fixed-format text for I/O streams and holds serializable descriptions of I/O
 * devices and their lines. CogIOStreamFormatter keeps a static list of predefined formatters keyed
 * by display strings such as "Integer(6,0,0)". GetFormatter looks a display string up in that
 * list; otherwise CreateFormatter parses it into a type-specific nested formatter, and
 * DefaultFormatter is the fallback. Each formatter splits its brace expression into width, pad,
 * thousands flag and decimal places, builds a .NET format string, then lets FixLength trim or pad
 * to the width. The GetFormattedString overloads walk an element list, read each value from a
 * record or object, and join prefix, formatted text, suffix and delimiter, while the info classes
 * validate device names, indexes and line numbers and call OnChanged with a bit flag whenever a
 * value changes.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.IO
{
	/// <summary> Verb CogIOStreamFormatter
	/// </summary>
	public abstract class CogIOStreamFormatter
	{
		/// <summary>
		/// Returned for null, empty or unparseable display strings; the static constructor sets it
		/// to the first predefined entry, the plain "String" formatter.
		/// </summary>
		public static CogIOStreamFormatter DefaultFormatter;
		/// <summary>
		/// Lookup table for GetFormatter, matched by exact, case-sensitive display string.
		/// Formatters built by CreateFormatter are never added here, so each lookup of an unlisted
		/// string builds a new instance.
		/// </summary>
		public static System.Collections.Generic.List<CogIOStreamFormatter> PrefefinedList = new System.Collections.Generic.List < CogIOStreamFormatter >() ;
		/// <summary>
		/// Runs after the list's field initializer, so the list already exists here. Each display
		/// string is written so that CreateFormatter would derive the same expression from it, e.g.
		/// "Integer(3,0,0)" gives "{0,3,0,0}".
		/// </summary>
		static CogIOStreamFormatter()
		{
			var colCogIOStreamFormatter = PrefefinedList;
			colCogIOStreamFormatter.AddRange(new CogIOStreamFormatter[] {
				DefaultFormatter = new CogIOStringFormatter ( "String", "{0,0,#}" ) ,
				new CogIOStringFormatter ( "String(-30,#)", "{0,-30,#}" ) ,
				new CogIOStringFormatter ( "String(30,#)", "{0,30,#}" ) ,
				new CogIOBooleanFormatter ( "Boolean", "{0}" ) ,
				new CogIOBooleanFormatter ( "Boolean(1|0)", "{0,1|0}" ) ,
				new CogIOBooleanFormatter ( "Boolean(Passed|Failed)", "{0,Passed|Failed}") ,
				new CogIOIntegerFormatter ( "Integer", "{0,0,#,0}" ) ,
				new CogIOIntegerFormatter ( "Integer(3,#,0)", "{0,3,#,0}" ) ,
				new CogIOIntegerFormatter ( "Integer(3,0,0)", "{0,3,0,0}" ) ,
				new CogIOIntegerFormatter ( "Integer(6,#,0)", "{0,6,#,0}" ) ,
				new CogIOIntegerFormatter ( "Integer(6,0,0)", "{0,6,0,0}" ) ,
				new CogIOIntegerFormatter ( "Integer(7,#,1)", "{0,7,#,1}" ) ,
				new CogIOIntegerFormatter ( "Integer(7,0,1)", "{0,7,0,1}" ) ,
				new CogIODoubleFormatter ( "Double", "{0}" ) ,
				new CogIODoubleFormatter ( "Double(3,0,0,1)", "{0,3,0,0,1}" ) ,
				new CogIODoubleFormatter ( "Double(4,0,0,2)", "{0,4,0,0,2}" ) ,
				new CogIODoubleFormatter ( "Double(5,0,0,3)", "{0,5,0,0,3}" ) ,
				new CogIODoubleFormatter ( "Double(8,0,0,6)", "{0,8,0,0,6}" ) ,
				new CogIODoubleFormatter ( "Double(0,0,0,1)", "{0,0,0,0,1}" ) ,
				new CogIODoubleFormatter ( "Double(0,0,0,2)", "{0,0,0,0,2}" ) ,
				new CogIODoubleFormatter ( "Double(0,0,0,3)", "{0,0,0,0,3}" ) ,
				new CogIODoubleFormatter ( "Double(0,0,0,6)", "{0,0,0,0,6}" ) }
				);
		}
		
		/// <summary> Verb GetFormatter
		/// </summary>
		public static CogIOStreamFormatter GetFormatter( string aDisplayString)
		{
			// Always allows a new formatter to be built, so an unlisted but well-formed string
			// such as "integer(4,0,0)" still yields a working formatter.
			return GetFormatter(aDisplayString, true);
		}
		
		/// <summary> Verb GetFormatter
		/// </summary>
		public static CogIOStreamFormatter GetFormatter( string aDisplayString, bool shouldCreateOne)
		{
			CogIOStreamFormatter formatter = null;
			// Only null and "" go straight to the default; a whitespace-only string falls through,
			// misses the list, and reaches the default through CreateFormatter's trim check.
			if(aDisplayString == null || (aDisplayString != null && aDisplayString.Equals("")))
			{
				formatter = DefaultFormatter;
			}
			else
			{
				// Linear scan in list order; the first entry whose display string equals the
				// argument exactly wins.
				foreach(CogIOStreamFormatter item in PrefefinedList)
				{
					if(aDisplayString.Equals(item._displayString))
					{
						formatter = item;
						break;
					}
				}
				
				//This is a new formater, so try create one. If can not, return default formatter
				if((formatter == null) & shouldCreateOne)
				{
					// Parse errors such as an unknown type name throw inside CreateFormatter and
					// are swallowed here, so callers get the default formatter instead of an
					// exception.
					try
					{
						formatter = CreateFormatter(aDisplayString);
					}
					catch
					{
					}
					if(formatter == null)
					{
						formatter = DefaultFormatter;
					}
				}
			}
			
			return formatter;
		}
		
		/// <summary> Verb IsValidFormat
		/// </summary>
		public static bool IsValidFormat(string aDisplayString)
		{
			// Checks only that the string parses; errors that appear only when a value is
			// formatted go unnoticed without a test value.
			return IsValidFormat(aDisplayString,null);
		}
		
		/// <summary> Verb IsValidFormat
		/// </summary>
		public static bool IsValidFormat(string aDisplayString, object testValue)
		{
			bool isValid = true;
			try
			{
				// Validity rests on whether an exception is thrown, since CreateFormatter
				// substitutes DefaultFormatter instead of returning null. Formatting testValue
				// exposes errors deferred to ToString: "Integer(abc)" builds "{0,abc}", and only
				// int.Parse("abc") during formatting throws, making the result false.
				CogIOStreamFormatter formater = CreateFormatter(aDisplayString);
				if(formater != null && testValue != null)
				{
					formater.ToString(testValue);
				}
				isValid = (formater != null);
			}
			catch
			{
				isValid = false;
			}
			return isValid;
		}
		
		/// <summary> Verb CreateFormatter
		/// </summary>
		public static CogIOStreamFormatter CreateFormatter(string aDisplayString)
		{
			CogIOStreamFormatter formatter = null;
			if(aDisplayString != null && !(aDisplayString.Trim().Equals("")))
			{
				// Splitting on both parentheses with empty entries removed gives the type name
				// and, if present, the argument text: "Double(4,0,0,2)" becomes ["Double",
				// "4,0,0,2"]. Anything after a second parenthesis pair is ignored because only the
				// first two entries are read.
				string[] strArray = aDisplayString.Split(new char[]{'(',')'}, System.StringSplitOptions.RemoveEmptyEntries);
				string type = "";
				
				// Reached for input made only of parentheses, such as "()".
				if(strArray.GetLength(0) == 0)
				{
					formatter = DefaultFormatter;
				}
					//Only without Expressions
				else if(strArray.GetLength(0) == 1)
				{
					// A bare name is resolved only against the predefined list. Valid names that
					// are not listed, such as "Float", "Date" or a lowercase "string", end up as
					// the default formatter.
					type = strArray[0].ToUpper();
					// Unknown names throw ArgumentOutOfRangeException, which GetFormatter swallows
					// and IsValidFormat turns into false.
					if((!type.Equals("") && !type.Equals("{0}")) && (!type.Equals("STRING") && !type.Equals("INTEGER") && !type.Equals("DOUBLE") && !type.Equals("FLOAT") && !type.Equals("BOOLEAN") && !type.Equals("DATETIME") && !type.Equals("DATE") && !type.Equals("TIME")))
					{
						throw new System.ArgumentOutOfRangeException("aDisplayString");
					}
					
					if(type.Equals("") || type.Equals("{0}"))
					{
						formatter = DefaultFormatter;
					}
					else
					{
						// Passing false keeps this lookup from calling back into CreateFormatter.
						formatter = GetFormatter(aDisplayString.Trim(), false);
					}
				}
				else
				{
					//Parsing string, and new a formatter
					
					System.Text.StringBuilder expression = new System.Text.StringBuilder();
					// The argument text becomes the rest of the expression verbatim:
					// "String(-30,#)" gives "{0,-30,#}". A name followed by empty parentheses
					// never gets here, because the empty entry is removed and the single-entry
					// branch handles it.
					expression.Append("{0");
					//Contains fixedLength expression
					if(strArray.GetLength(0) > 1 && strArray[1] != null && !strArray[1].Equals(""))
					{
						expression.AppendFormat(",{0}", strArray[1]);
					}
					expression.Append("}");
					// Type names compare case-insensitively, and "Float" gets the integer
					// formatter, not the double one.
					if(strArray[0].ToUpper().Equals("INTEGER") || strArray[0].ToUpper().Equals("FLOAT"))
					{
						formatter = new CogIOIntegerFormatter(aDisplayString, expression.ToString());
					}
					else if(strArray[0].ToUpper().Equals("DOUBLE"))
					{
						formatter = new CogIODoubleFormatter(aDisplayString, expression.ToString());
					}
					else if(strArray[0].ToUpper().Equals("STRING"))
					{
						formatter = new CogIOStringFormatter(aDisplayString, expression.ToString());
					}
					else if(strArray[0].ToUpper().Equals("BOOLEAN"))
					{
						formatter = new CogIOBooleanFormatter(aDisplayString, expression.ToString());
					}
					else if(strArray[0].ToUpper().Equals("DATE") || strArray[0].ToUpper().Equals("TIME") || strArray[0].ToUpper().Equals("DATETIME"))
					{
						// Date, time and date-time names share one formatter, which hands the
						// built expression to DateTime.ToString.
						formatter = new CogIODateTimeFormatter(aDisplayString, expression.ToString());
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("aDisplayString");
					}
				}
			}
			
			//Can not create formatter, return default
			if(formatter == null)
			{
				formatter = DefaultFormatter;
			}
			return formatter;
		}
		/// <summary>
		/// Key used by GetFormatter's list search and returned by ToString().
		/// </summary>
		private string _displayString;
		/// <summary>
		/// Brace expression such as "{0,6,0,0}". After the index come the width (negative means
		/// left-aligned), the pad character, the thousands flag and the decimal places, each read
		/// by ParsingFormatExpression.
		/// </summary>
		private string _formatExpression;
		/// <summary> CogIOStreamFormatter constructor
		/// </summary>
		protected CogIOStreamFormatter(string aDisplayString, string aFormatExpression)
		{
			_displayString = aDisplayString;
			_formatExpression = aFormatExpression;
		}
		
		/// <summary> Verb ToString
		/// </summary>
		public override string ToString()
		{
			// Returns the display string rather than a formatted value, so a formatter shows its
			// name in lists and DisplayString returns the same text.
			return _displayString;
		}
		
		/// <summary> Verb ToString
		/// </summary>
		public virtual string ToString(object value)
		{
			// Null becomes an empty string; anything else is handed to String.Format with the
			// stored expression.
			if(value != null)
			{
				return String.Format(_formatExpression, value);
			}
			return "";
		}
		
		/// <summary> Verb IsSupported
		/// </summary>
		public virtual bool IsSupported(System.Type type)
		{
			// Accepts every type; the DateTime, Boolean, Integer and Double formatters narrow
			// this.
			return true;
		}
		
		/// <summary> Get  value DisplayString
		/// </summary>
		public string DisplayString
		{
			get
			{
				return ToString();
			}
		}
		
		/// <summary> Get  value FormatExpression
		/// </summary>
		public string FormatExpression
		{
			get
			{
				return _formatExpression;
			}
		}
		
		/// <summary> Verb GetFormattedString
		/// </summary>
		public static string GetFormattedString(object value, string format)
		{
			string result = null;
			// GetFormatter falls back to the default, so any non-null value takes the formatted
			// branch unless DefaultFormatter itself has been set to null.
			CogIOStreamFormatter formatter = GetFormatter(format);
			
			if(formatter != null && value != null)
			{
				result = GetFormatter(format).ToString(value);
			}
			else
			{
				// A null value prints as "?".
				result = string.Format("{0}",value == null ? "?":value);
			}
			return result;
		}
		
		/// <summary> Verb GetFormattedString
		/// </summary>
		public static string GetFormattedString(object instance, string property, string format)
		{
			object value = null;
			
			if(property != null && property.Length > 0)
			{
				try
				{
					// Reads the named property path from the instance through
					// CogToolTerminals.GetValue. A failure is only traced, which leaves value
					// null, so the result becomes "?".
					value = Cognex.VisionPro.Implementation.Internal.CogToolTerminals.GetValue(instance, property, false);
				}
				catch(Exception exc)
				{
					System.Diagnostics.Trace.WriteLine(string.Format("{0}. Stack: {1}", exc.Message ,exc.StackTrace));
				}
			}
			// A null or empty property name also formats as "?".
			return GetFormattedString(value, format);
		}
		
		/// <summary> Verb GetFormattedString
		/// </summary>
		public static string GetFormattedString(ICogRecord record, CogIOStreamElementList elementList, string delimiter)
		{
			return GetFormattedString(record, elementList, delimiter, "");
		}
		
		/// <summary> Verb GetFormattedString
		/// </summary>
		public static string GetFormattedString(ICogRecord record, CogIOStreamElementList elementList, string delimiter, string terminator)
		{
			// An empty list returns an empty string, without the terminator.
			if(elementList.Count == 0)
			{
				return string.Empty;
			}
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			ICogRecord subRecord;
				
				// Every element adds prefix, value, suffix and delimiter, so the delimiter also
				// follows the last field, before the terminator. Prefixes "X=" and "Y=" with
				// values 12 and 7, delimiter "," and terminator ";" give "X=12,Y=7,;".
				foreach(CogIOStreamElement element in elementList)
				{
					if(element.Property != null && element.Property.Trim().Length > 0)
					{
						try
					{
						// The element's Property names a sub-record. A blank name or null content
						// gives an empty value (not "?"), but prefix and suffix are still written,
						// so the number of fields stays the same.
						subRecord = record.SubRecords[element.Property];
						if(subRecord.Content != null)
						{
							strBuilder.AppendFormat("{0}{1}{2}{3}", element.Prefix, GetFormattedString(subRecord.Content, element.Format), element.Suffix, delimiter);
						}
						else
						{
							strBuilder.AppendFormat("{0}{1}{2}{3}", element.Prefix, "", element.Suffix, delimiter);
						}
					}
					catch
					{
						// Exceptions from the sub-record lookup or from formatting the content end
						// up here and produce the same empty field.
						strBuilder.AppendFormat("{0}{1}{2}{3}", element.Prefix, "", element.Suffix, delimiter);
					}
				}
				else
				{
					strBuilder.AppendFormat("{0}{1}{2}{3}", element.Prefix, "", element.Suffix, delimiter);
				}
			}
			strBuilder.Append(terminator);
			return strBuilder.ToString();
		}
		
		/// <summary> Verb GetFormattedString
		/// </summary>
		public static string GetFormattedString(object instance, CogIOStreamElementList elementList, string delimiter)
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
				
				// Unlike the record overload, missing values print as "?" and the trailing
				// delimiter is stripped afterwards: values 12 and "ok" with ";" give "12;ok".
				foreach(CogIOStreamElement element in elementList)
				{
					strBuilder.AppendFormat("{0}{1}{2}{3}", element.Prefix, GetFormattedString(instance, element.Property, element.Format), element.Suffix, delimiter);
				}
			
				// The checks keep Remove in range; an empty list or an empty delimiter leaves the
				// text as built.
				if(strBuilder.Length > 0 && delimiter.Length > 0 && strBuilder.Length >= delimiter.Length)
				{
					strBuilder.Remove(strBuilder.Length - delimiter.Length, delimiter.Length);
				}
				return strBuilder.ToString();
			}
			
			//Verb: ParsingFormatExpression
			public virtual void ParsingFormatExpression(ref int fixedLength, ref bool isPadLeft, ref string pad)
			{
				// The shorter overloads pass throwaway locals to the five-argument version, which
				// resets every output before parsing.
				bool useThousandSeperator = false;
				ParsingFormatExpression(ref fixedLength, ref isPadLeft, ref pad, ref useThousandSeperator);
			}
			
			//Verb: ParsingFormatExpression
			public virtual void ParsingFormatExpression(ref int fixedLength, ref bool isPadLeft, ref string pad, ref bool useThousandSeperator)
			{
				int decimalPaces = 0;
				ParsingFormatExpression(ref fixedLength, ref isPadLeft, ref pad, ref useThousandSeperator, ref decimalPaces);
			}
			
			//Verb: ParsingFormatExpression
			public virtual void ParsingFormatExpression(ref int fixedLength, ref bool isPadLeft, ref string pad, ref bool useThousandSeperator, ref int decimalPaces)
			{
			// Outputs are reset first, so an expression with fewer parts leaves the later ones at
			// 0, false or null. With only "{0}" the width is 0 and isPadLeft ends up true.
			fixedLength = 0;
			isPadLeft = false;
			pad = null;
				useThousandSeperator = false;
				decimalPaces = 0;
				if(_formatExpression != null)
			{
				// Splits on braces, commas and the bar with empty entries removed. "{0,-30,#}"
				// gives ["0", "-30", "#"], so width -30 and pad "#". "{0,8,0,0,6}" gives width 8,
				// pad "0", no thousands separator and 6 decimals.
				string[] strArray = _formatExpression.Split(new char[]{'{', ',', '|','}'}, System.StringSplitOptions.RemoveEmptyEntries); 
				int arrayLen = strArray.GetLength(0);
				if(strArray !=null)
				{
						if(arrayLen > 1)
						{
							// Boolean expressions such as "{0,T|F}" put text in the width slot. T
							// and F count as width 1; any other non-number makes int.Parse throw.
							if(strArray[1] == "T" || strArray[1] =="F")
							{
								fixedLength = 1;
						}
						else
						{
								fixedLength = int.Parse(strArray[1]);
						}
					}
					// The sign selects the alignment: a non-negative width pads on the left
					// (right-aligned) and a negative one pads on the right. The width is then kept
					// as a magnitude.
					isPadLeft = fixedLength >= 0;
					fixedLength = Math.Abs(fixedLength);
						if(arrayLen > 2)
						{
							pad = strArray[2];
					}
						if(arrayLen > 3)
						{
							// Only the exact text "1" turns on the separator.
							useThousandSeperator = strArray[3].Equals("1");
						}
						if(arrayLen > 4)
						{
							decimalPaces = int.Parse(strArray[4]);
						}
					}
				}
			}
			
			//Verb: FixLength
			protected virtual void FixLength(ref string result, int fixedLength, bool isPadLeft, string pad)
			{
				// A width of 0 leaves the text untouched. Longer text keeps its rightmost
				// characters, so "12.500000" with width 8 becomes "2.500000".
				if(fixedLength > 0)
			{
				if(result.Length > fixedLength)
				{
					result = result.Substring(result.Length - fixedLength, fixedLength);
				}
				else
				{
					// Zero padding applies only when padding on the left ("42" with width 6 gives
					// "000042"); with right alignment the "{1}" format returns the text unpadded.
					if(pad != null && pad.Equals("0"))
					{
						result = string.Format(isPadLeft ? "{0}{1}" : "{1}", new string('0', fixedLength - result.Length), result);
				}
				else
				{
						// Any other pad, including "#" or null, pads with spaces on the chosen
						// side: "42" with width 6, left-padded, gives "    42".
						result = string.Format(isPadLeft ? "{0}{1}":"{1}{0}" , new string(' ', fixedLength - result.Length), result);
					}
				}
			}
		}
		
		//String formatter
		private class CogIOStringFormatter : CogIOStreamFormatter
		{
			/// <summary>
			/// Being private and nested, these formatters are created only inside
			/// CogIOStreamFormatter. The Boolean, DateTime and Integer formatters derive from this
			/// one and fall back to its ToString.
			/// </summary>
			public CogIOStringFormatter(string aDisplayString, string aFormatExpression) : base(aDisplayString, aFormatExpression)
			{
			}
			//Verb: ToString
			public override string ToString(object value)
			{
				string result = "";
				int fixedLength = 0;
				bool isPadLeft = false;
				string pad = null;
				if(value != null && _formatExpression != null)
				{
					ParsingFormatExpression(ref fixedLength, ref isPadLeft, ref pad);
					if(fixedLength > 0)
					{
						System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
						// Builds an alignment-only format such as "{0,-30}" for a left-aligned
						// width of 30, so String.Format pads with spaces. FixLength then trims
						// values longer than the width, which String.Format does not do.
						strBuilder.Append("{0,");
						strBuilder.Append(string.Format("{0}{1}",isPadLeft ? "" : "-", fixedLength));
						strBuilder.Append("}");
						result = string.Format(strBuilder.ToString(), value);
						FixLength(ref result, fixedLength, isPadLeft, pad);
					}
					else
					{
						// Without a width the value is just converted to text.
						result = string.Format("{0}", value);
					}
				}
				return result;
			}
			
			//Verb: IsSupported
			public override bool IsSupported(System.Type type)
			{
				return true;
			}
		}
		
		//DateTime formatter
		private class CogIODateTimeFormatter : CogIOStringFormatter
		{
			public CogIODateTimeFormatter(string aDisplayString, string aFormatExpression) : base(aDisplayString, aFormatExpression)
			{
			}
			//Verb: ToString
			public override string ToString(object value)
			{
				// Only DateTime values use the stored expression, as a DateTime custom format
				// string; other values go through the string formatter.
				if(value is System.DateTime && _formatExpression != null)
				{
					return ((System.DateTime)value).ToString(_formatExpression);
				}
				return base.ToString(value);
			}
			
			//Verb: IsSupported
			public override bool IsSupported(System.Type type)
			{
				if(type.Equals(typeof(System.DateTime)))
				{
					return true;
				}
				return false;
			}
		}
		
		//Boolean formatter
		private class CogIOBooleanFormatter : CogIOStringFormatter
		{
			public CogIOBooleanFormatter(string aDisplayString, string aFormatExpression) : base(aDisplayString, aFormatExpression)
			{
			}
			//Verb: ToString
			public override string ToString(object value)
			{
				if(value != null && _formatExpression != null)
				{
					// This split keeps empty entries, so "{0,Passed|Failed}" gives ["", "0",
					// "Passed", "Failed", ""]: index 2 is the true text and index 3 the false
					// text.
					string[] strArray = _formatExpression.Split(new char[]{'{', ',', '|','}'});
					// Expressions without a true|false pair, such as "{0}", and non-bool values
					// fall back to the string formatter; with "{0}" a bool prints as True or
					// False.
					if(value is bool && strArray != null && strArray.GetLength(0) > 3)
					{
						return string.Format("{0}", ((bool) value ? strArray[2]:strArray[3]));
					}
				}
				return base.ToString(value);
			}
			
			//Verb: IsSupported
			public override bool IsSupported(System.Type type)
			{
				if(type.Equals(typeof(System.Boolean)) || type.Equals(typeof(bool)))
				{
					return true;
				}
				return false;
			}
		}
		
		//Long formatter
		private class CogIOIntegerFormatter : CogIOStringFormatter
		{
			public CogIOIntegerFormatter(string aDisplayString, string aFormatExpression) : base(aDisplayString, aFormatExpression)
			{
			}
			//Verb: ToString
			public override string ToString(object value)
			{
				string result = null;
				int fixedLength = 0;
				bool isPadLeft = false;
				string pad = null;
				bool useThousandSeperator = false;
				
				if(value != null && _formatExpression != null)
				{
					// Width, pad and thousands flag come from the expression. Only int and long
					// get custom numeric patterns; other types go through the string formatter.
					ParsingFormatExpression(ref fixedLength, ref isPadLeft, ref pad, ref useThousandSeperator);
					if(value is long || value is int)
					{
						// Width 0, as in the plain "Integer" entry "{0,0,#,0}", prints the number
						// unchanged.
						if(fixedLength == 0)
						{
							result = value is int ? ((int)value).ToString() : ((long)value).ToString();
						}
						else if(pad != null && pad.Equals("0"))
						{
							System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
							// A zero pad builds at least width-many zeros in groups of three,
							// which FixLength then cuts to the width. Width 6 gives nine zeros, so
							// 42 becomes "000000042" and then "000042". Width 7 with the separator
							// gives "000,000,000", so 42 ends as "000,042".
							for(int i = 0; i < fixedLength / 3 + 1; i++)
							{
								if(useThousandSeperator)
								{
									strBuilder.Append(",000");
								}
								else
								{
									strBuilder.Append("000");
								}
							}
							if(useThousandSeperator)
							{
								// Drops the leading comma so the pattern starts with a digit
								// placeholder.
								strBuilder.Remove(0, 1);
							}
							strBuilder.ToString().Substring(strBuilder.Length - fixedLength, fixedLength);
							result = value is int ? ((int)value).ToString(strBuilder.ToString()) : ((long)value).ToString(strBuilder.ToString());
						}
						else
						{
							System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
							// Other pads use # placeholders ending in 0, so at least one digit
							// prints, and FixLength pads with spaces. Width 7 with the separator
							// gives "###,###,##0", so 12345 formats as "12,345" and then "
							// 12,345".
							for(int i = 0; i < fixedLength / 3; i++)
							{
								if(useThousandSeperator)
								{
									strBuilder.Append(",###");
								}
								else
								{
									strBuilder.Append("###");
								}
							}
							if(useThousandSeperator)
							{
								strBuilder.Append(",##0");
							}
							else
							{
								strBuilder.Append("##0");
							}
							if(useThousandSeperator)
							{
								strBuilder.Remove(0, 1);
							}
							strBuilder.ToString().Substring( strBuilder.Length - fixedLength, fixedLength);
							result = value is int ? ((int)value).ToString(strBuilder.ToString()) : ((long)value).ToString(strBuilder.ToString());
						}
					}
					else
					{
						result = base.ToString(value);
					}
				}
				else
				{
					result = base.ToString(value);
				}
				
				// Applied on every path, including the string fallback, where the text has already
				// been fitted to the same width.
				FixLength(ref result, fixedLength, isPadLeft, pad);
				return result;
			}
			
			//Verb: IsSupported
			public override bool IsSupported(System.Type type)
			{
				// Int16 is accepted here, while ToString builds numeric patterns only for int and
				// long, so short values take the string path.
				if(type.Equals(typeof(System.Int16)) || type.Equals(typeof(System.Int32)) || type.Equals(typeof(System.Int64)) || type.Equals(typeof(int)) || type.Equals(typeof(long)))
				{
					return true;
				}
				return false;
			}
		}
		
		//Double formatter
		private class CogIODoubleFormatter : CogIOIntegerFormatter
		{
			public CogIODoubleFormatter(string aDisplayString, string aFormatExpression) : base(aDisplayString, aFormatExpression)
			{
			}
			//Verb: ToString
			public override string ToString(object value)
			{
				string result = null;
				int fixedLength = 0;
				bool isPadLeft = false;
				string pad = null;
				bool useThousandSeperator = false;
				int decimalPaces = 0;
				
				if(value != null && _formatExpression != null)
				{
					// Reads all five parts; the decimal count decides between rounding to an
					// integer and building a fixed-point pattern.
					ParsingFormatExpression(ref fixedLength, ref isPadLeft, ref pad, ref useThousandSeperator, ref decimalPaces);
					if(value is double || value is float)
					{
						if(decimalPaces == 0)
						{
							//If decimalPaces is zero, then print an integer
							int i4Result = (int)System.Math.Round(Convert.ToDouble(value));
							// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes
							// 4. The integer formatter then applies width, pad and separator to
							// the rounded value.
							result = base.ToString(i4Result);
						}
						else
						{
							System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
							// Grouped pattern for widths larger than the decimals plus one. Width
							// 10 with 2 decimals and pad "0" gives two ",000" groups plus ",0000";
							// after dropping the first comma and adding the decimals it is
							// "000,000,0000.00".
							if(useThousandSeperator && fixedLength > decimalPaces + 1)
							{
								string zeroPadString = pad == "0" ? "000" : new String(pad[0], 3);
								for(int i = 0; i < (fixedLength - decimalPaces - 1) / 3; i++)
								{
									strBuilder.AppendFormat(",{0}", zeroPadString);
								}
								strBuilder.AppendFormat(",{0}0", pad == "0" ? "000" : new string(pad[0], 2));
								strBuilder.Remove(0, 1);
								strBuilder.AppendFormat(".{0}", new string('0', decimalPaces));
							}
							else
							{
								// Ungrouped pattern. A wide field gets # placeholders before a
								// single 0, so width 8 with 6 decimals gives "#0.000000". A narrow
								// field such as width 0 with pad "0" and 2 decimals puts the pad
								// before the 0, giving "00.00", so 5.678 prints "05.68".
								strBuilder.AppendFormat("{0}0", fixedLength > decimalPaces + 1 ? new string('#', fixedLength - decimalPaces - 1) : pad);
								strBuilder.AppendFormat(".{0}", new string('0', decimalPaces));
							}
							// Floats are widened to double before being formatted with the built
							// pattern.
							result = Convert.ToDouble(value).ToString(strBuilder.ToString());
						}
					}
					else
					{
						result = base.ToString(value);
					}
				}
				else
				{
					result = base.ToString(value);
				}
				
				// Trims or pads to the width: 3.14159265 with "#0.000000" is "3.141593", exactly 8
				// characters, so it stays as is.
				FixLength(ref result, fixedLength, isPadLeft, pad);
				return result;
			}
			
			//Verb: IsSupported
			public override bool IsSupported(System.Type type)
			{
				// Integer types are listed too; their values skip the double path in ToString and
				// are formatted by the integer formatter.
				if(type.Equals(typeof(System.Int16)) || type.Equals(typeof(System.Int32)) || type.Equals(typeof(System.Int64)) || type.Equals(typeof(int)) || type.Equals(typeof(long)) || type.Equals(typeof(float)) || type.Equals(typeof(double)) || type.Equals(typeof(double)))
				{
					return true;
				}
				return false;
			}
		}
	}
	
	/// <summary> Base class CogIOInfo
	/// </summary>
	[Serializable()]
	public abstract class CogIOInfo : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase
	{
		private string _deviceName;
		
		private const long Sf0 = 1L;
		
		/// <summary> public const members
		/// </summary>
		public const long SfDeviceName = 1L;
		protected const long SfNextSf = 2L;
		
		/// <summary> Ctor CogIOInfo;
		/// </summary>
		protected CogIOInfo(string name)
		{
			// Null and empty names are rejected here just as in the DeviceName setter, so a name
			// set through this constructor is never empty.
			if (name == null)
				throw (new System.ArgumentNullException("DeviceName"));
			
			if (name == "")
				throw (new System.ArgumentException(
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundIllegalDevice")));
			
			_deviceName = name;
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		protected CogIOInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for P DeviceName
		/// </summary>
		public string DeviceName
		{
			get
			{
				return _deviceName;
			}
			set
			{
				
				if (value == null)
					throw (new System.ArgumentNullException("DeviceName"));
				
				if (value == "")
					throw (new System.ArgumentException(
								CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundIllegalDevice")));
				
				// OnChanged fires only when the new name compares unequal to the current one;
				// assigning the same name raises nothing.
				if (value.CompareTo(_deviceName)!=0)
				{
					_deviceName = value;
					OnChanged(SfDeviceName);
				}
			}
		}
	}
	
	/// <summary> Class for Info List
	/// </summary>
	[Serializable()]
	public class CogIOInfoList : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase 
	{
		private CogIODiscreteInfoList _discreteInfoList;
		private CogIOTCPIPInfoList _tcpipInfoList;
		
		private const long Sf0 = 1L;
		protected const long SfNextSf = 1L;
		
		/// <summary> Ctor CogIOInfoList
		/// </summary>
		public  CogIOInfoList()
		{
			// Both lists start empty and are exposed only through getters, so callers fill them in
			// place rather than replacing them.
			_discreteInfoList = new CogIODiscreteInfoList();
			_tcpipInfoList = new CogIOTCPIPInfoList();
		}
		
		/// <summary> Ctor CogIOInfoList, for deserialize
		/// </summary>
		public CogIOInfoList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
			//Check null in case has't serialized
			if (_tcpipInfoList == null)
			{
				// Only the TCP/IP list gets this fallback; the discrete list is left as the base
				// constructor restored it.
				_tcpipInfoList = new CogIOTCPIPInfoList();
			}
		}
		
		/// <summary> Property for R CogIODiscreteInfoList
		/// </summary>
		public CogIODiscreteInfoList DiscreteInfoList
		{
			get
			{
				return _discreteInfoList;
			}
		}
		
		/// <summary> Property for R CogIOTCPIPInfoList
		/// </summary>
		public CogIOTCPIPInfoList TCPIPInfoList
		{
			get
			{
				return _tcpipInfoList;
			}
		}
	}
	
	/// <summary> CogIOInputLineInfo
	/// </summary>
	[Serializable()]
	public class CogIOInputLineInfo : CogIOInfo
	{
		private const long Sf0 = 2L;
		/// <summary>
		/// SfInputLine takes the base class's next free bit, after SfDeviceName (1), and SfNextSf
		/// moves on to 8.
		/// </summary>
		public const long SfInputLine = 2L;
		public const long SfDeviceIndex = 4L;
		protected const long SfNextSf = 8L;
		
		private int _inputLine;
		private int _deviceIndex;
		
		/// <summary> Ctor CogIOInputLineInfo;
		/// </summary>
		public CogIOInputLineInfo(string deviceName, int deviceIndex, int inputLine) : base(deviceName)
		{
			// Index and line must be zero or more; the base constructor has already checked the
			// device name by this point.
			if (deviceIndex < 0)
				throw (new System.ArgumentOutOfRangeException("deviceIndex",
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundInvalidDeviceIndex")));
			
			if (inputLine < 0)
				throw (new System.ArgumentOutOfRangeException("inputLine",
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkLineNumberMin")));
			
			_deviceIndex = deviceIndex;
			_inputLine = inputLine;
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		protected CogIOInputLineInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for P InputLine
		/// </summary>
		public int InputLine
		{
			get
			{
				return _inputLine;
			}
			set
			{
				// Setters validate before comparing, so a negative value throws even when nothing
				// would change. OnChanged runs only on a real change, with this property's flag.
				if (value < 0)
					throw (new System.ArgumentOutOfRangeException("InputLine",
								CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkLineNumberMin")));
				
				if (value != _inputLine)
				{
					_inputLine = value;
					OnChanged(SfInputLine);
				}
			}
		}
		
		/// <summary> Property for P DeviceIndex
		/// </summary>
		public int DeviceIndex
		{
			get
			{
				return _deviceIndex;
			}
			set
			{
				if (value < 0)
					throw (new System.ArgumentOutOfRangeException("DeviceIndex",
								CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundInvalidDeviceIndex")));
				
				if (value != _deviceIndex)
				{
					_deviceIndex = value;
					OnChanged(SfDeviceIndex);
				}
			}
		}
	}
	
	/// <summary> Class for Cognex.VisionPro.QuickBuild.IO.CogIOInputLineInfoList
	/// </summary>
	[Serializable()]
	public class CogIOInputLineInfoList : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase 
	{
		private CogIOInputLineInfo _runOnce;
		private CogIOInputLineInfo _runContinuously;
		private CogIOInputLineInfo _onLine;
		private CogIOInputLineInfo _eStop;
		
		/// <summary> public const members
		/// </summary>
		public const long SfClearToSendInfo = 1L;
		/// <summary>
		/// Bit flags passed to OnChanged, one per role property, with SfNextSf as the next free
		/// bit.
		/// </summary>
		public const long SfRunOnceInfo = 2L;
		public const long SfRunContinouslyInfo = 4L;
		public const long SfOnLineInfo = 8L;
		public const long SfEStopInfo = 16L;
		protected const long SfNextSf = 32L;
		
		private const long Sf0 = 1L;
		
		/// <summary> Ctor CogIOInputLineInfoList;
		/// </summary>
		public CogIOInputLineInfoList()
		{
			// Every role starts unassigned. Each setter also accepts null, which clears that role.
			_runOnce = null;
			_runContinuously = null;
			_onLine = null;
			_eStop = null;
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		protected CogIOInputLineInfoList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for P RunOnce
		/// </summary>
		public CogIOInputLineInfo RunOnce
		{
			get
			{
				return _runOnce;
			}
			set
			{
				// Same pattern for every role below: no validation, and a change raises OnChanged
				// with that role's flag.
				if (value != _runOnce)
				{
					_runOnce = value;
					OnChanged(SfRunOnceInfo);
				}
			}
		}
		
		/// <summary> Property for P RunContinuously
		/// </summary>
		public CogIOInputLineInfo RunContinuously
		{
			get
			{
				return _runContinuously;
			}
			set
			{
				if (value != _runContinuously)
				{
					_runContinuously = value;
					OnChanged(SfRunContinouslyInfo);
				}
			}
		}
		
		/// <summary> Property for P OnLine
		/// </summary>
		public CogIOInputLineInfo OnLine
		{
			get
			{
				return _onLine;
			}
			set
			{
				if (value != _onLine)
				{
					_onLine = value;
					OnChanged(SfOnLineInfo);
				}
			}
		}
		
		/// <summary> Property for P EStop
		/// </summary>
		public CogIOInputLineInfo EStop
		{
			get
			{
				return _eStop;
			}
			set
			{
				if (value != _eStop)
				{
					_eStop = value;
					OnChanged(SfEStopInfo);
				}
			}
		}
	}
	
	/// <summary> CogIOOutputLineInfo
	/// </summary>
	[Serializable()]
	public class CogIOOutputLineInfo : CogIOInfo
	{
		private const long Sf0 = 2L;
		/// <summary>
		/// Same flag layout as the input line info: 2 for the line, 4 for the index, and 8 as the
		/// next free bit.
		/// </summary>
		public const long SfOutputLine = 2L;
		public const long SfDeviceIndex = 4L;
		protected const long SfNextSf = 8L;
		
		private int _outputLine;
		private int _deviceIndex;
		
		/// <summary> Ctor CogIOOutputLineInfo;
		/// </summary>
		public CogIOOutputLineInfo(string deviceName, int deviceIndex, int outputLine) : base(deviceName)
		{
			// Same checks as the input line constructor: device index and output line must be zero
			// or more.
			if (deviceIndex < 0)
				throw (new System.ArgumentOutOfRangeException("deviceIndex",
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundInvalidDeviceIndex")));
			
			if (outputLine < 0)
				throw (new System.ArgumentOutOfRangeException("outputLine",
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkLineNumberMin")));
			
			_deviceIndex = deviceIndex;
			_outputLine = outputLine;
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		protected CogIOOutputLineInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for P OutputLine
		/// </summary>
		public int OutputLine
		{
			get
			{
				return _outputLine;
			}
			set
			{
				// As in the input line info, the value is validated first, and only a change
				// raises OnChanged.
				if (value < 0)
					throw (new System.ArgumentOutOfRangeException("OutputLine",
								CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkLineNumberMin")));
				
				if (value != _outputLine)
				{
					_outputLine = value;
					OnChanged(SfOutputLine);
				}
			}
		}
		
		/// <summary> Property for P DeviceIndex
		/// </summary>
		public int DeviceIndex
		{
			get
			{
				return _deviceIndex;
			}
			set
			{
				if (value < 0)
					throw (new System.ArgumentOutOfRangeException("DeviceIndex",
								CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundInvalidDeviceIndex")));
				
				if (value != _deviceIndex)
				{
					_deviceIndex = value;
					OnChanged(SfDeviceIndex);
				}
			}
		}
	}
	
	/// <summary> Class for Cognex.VisionPro.QuickBuild.IO.CogIOOutputLineInfoList
	/// </summary>
	[Serializable()]
	public class CogIOOutputLineInfoList : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase 
	{
		private CogIOOutputLineInfo _dataReadyInfo;
		private CogIOOutputLineInfo _movePartInfo;
		private CogIOOutputLineInfo _acqCompleteInfo;
		private CogIOOutputLineInfo _levelJobRunningInfo;
		private CogIOOutputLineInfo _pulsedJobRunningInfo;
		
		/// <summary> public const members
		/// </summary>
		public const long SfDataReadyInfo = 1L;
		public const long SfMovePartInfo = 2L;
		public const long SfAcqCompleteInfo = 4L;
		public const long SfLevelJobRunningInfo = 8L;
		public const long SfPulsedJobRunningInfo = 16L;
		protected const long SfNextSf = 32L;
		
		private const long Sf0 = 1L;
		
		/// <summary> Ctor CogIOOutputLineInfoList;
		/// </summary>
		public CogIOOutputLineInfoList()
		{
			// All roles start unassigned, as in the input line list.
			_dataReadyInfo = null;
			_movePartInfo = null;
			_acqCompleteInfo = null;
			_levelJobRunningInfo = null;
			_pulsedJobRunningInfo = null;
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		public CogIOOutputLineInfoList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for P DataReadyInfo
		/// </summary>
		public CogIOOutputLineInfo DataReadyInfo
		{
			get
			{
				return _dataReadyInfo;
			}
			set
			{
				// Roles accept null or any output line info without checks; only a change raises
				// the role's flag.
				if (value != _dataReadyInfo)
				{
					_dataReadyInfo = value;
					OnChanged(SfDataReadyInfo);
				}
			}
		}
		
		/// <summary> Property for P MovePartInfo
		/// </summary>
		public CogIOOutputLineInfo MovePartInfo
		{
			get
			{
				return _movePartInfo;
			}
			set
			{
				if (value != _movePartInfo)
				{
					_movePartInfo = value;
					OnChanged(SfMovePartInfo);
				}
			}
		}
		
		/// <summary> Property for P AcqCompleteInfo
		/// </summary>
		public CogIOOutputLineInfo AcqCompleteInfo
		{
			get
			{
				return _acqCompleteInfo;
			}
			set
			{
				if (value != _acqCompleteInfo)
				{
					_acqCompleteInfo = value;
					OnChanged(SfAcqCompleteInfo);
				}
			}
		}
		
		/// <summary> Property for P LevelJobRunningInfo
		/// </summary>
		public CogIOOutputLineInfo LevelJobRunningInfo
		{
			get
			{
				return _levelJobRunningInfo;
			}
			set
			{
				if (value != _levelJobRunningInfo)
				{
					_levelJobRunningInfo = value;
					OnChanged(SfLevelJobRunningInfo);
				}
			}
		}
		
		/// <summary> Property for P PulsedJobRunningInfo
		/// </summary>
		public CogIOOutputLineInfo PulsedJobRunningInfo
		{
			get
			{
				return _pulsedJobRunningInfo;
			}
			set
			{
				if (value != _pulsedJobRunningInfo)
				{
					_pulsedJobRunningInfo = value;
					OnChanged(SfPulsedJobRunningInfo);
				}
			}
		}
	}
	
	/// <summary> CogIODiscreteInfo
	/// </summary>
	[Serializable()]
	public class CogIODiscreteInfo : CogIOInfo
	{
		private const long Sf0 = 2L;
		/// <summary>
		/// No new flags are added, so the next free bit stays at the base value 2.
		/// </summary>
		protected const long SfNextSf = 2L;
		
		private int _deviceIndex;
		private CogIODiscreteElementList _discreteList;
		
		/// <summary> Ctor CogIODiscreteInfo;
		/// </summary>
		public CogIODiscreteInfo(string deviceName, int deviceIndex) : base(deviceName)
		{
			// Only the index is checked here. The element list is created empty and, like the
			// index, has no setter, so the list reference cannot be replaced from outside.
			if (deviceIndex < 0)
				throw (new System.ArgumentOutOfRangeException("deviceIndex",
							CogLocalizer.GetString(typeof(Resources.CogResourceKeys),"RkFoundInvalidDeviceIndex")));
			
			_deviceIndex = deviceIndex;
			_discreteList = new CogIODiscreteElementList();
		}
		
		/// <summary> Ctor for deserialize
		/// </summary>
		protected CogIODiscreteInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
				: base(info, ctxt)
		{
		}
		
		/// <summary> Property for R CogIODiscreteElementList
		/// </summary>
		public CogIODiscreteElementList DiscreteElementList
		{
			get
			{
				return _discreteList;
			}
		}
		
		/// <summary> Property for R DeviceIndex
		/// </summary>
		public int DeviceIndex
		{
			get
			{
				return _deviceIndex;
			}
		}
	}
}
