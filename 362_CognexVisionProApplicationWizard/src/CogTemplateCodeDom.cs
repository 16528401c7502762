using System;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// Used by any code that needs to generate source code in various
	/// different languages.  The source code is actually generated
	/// by doing search/replaces, not by using the System.CodeDOM
	/// namespaces (which are more difficult to use).
	/// </summary>
	public class CogTemplateCodeDom
	{
		/// <summary>
		/// Unless the language is one of the four handled below, every token stays null.
		/// </summary>
		private CogSourceLanguage _language;
        private string _exprThis;
        private string _comment;
        private string _statementEnd;
        private string _nullObj;
        private string _exprNot;
        private string _exprOr;
        private string _newArgs;
        private string _exprTrue;
        private string _exprFalse;

        /// <summary>
        /// Fills in the language-specific tokens once, so callers can put fragments together
        /// without checking the language themselves.
        /// </summary>
        public CogTemplateCodeDom(CogSourceLanguage lang)
		{
			_language = lang;
			switch(lang)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
				{
					_exprThis = "this";
					_comment = "//";
					_statementEnd = ";";
					_nullObj = "null";
					_exprNot = "!";
					_exprOr = "|";
					_newArgs = "()";
					_exprTrue = "true";
					_exprFalse = "false";
					break;
				}
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
				{
					_exprThis = "Me";
					_comment = "'";
					_statementEnd = "";
					_nullObj = "Nothing";
					_exprNot = "Not";
					_exprOr = "Or";
					_newArgs = "";
					_exprTrue = "True";
					_exprFalse = "False";
					break;
				}
			}
		}
		public CogSourceLanguage Language
		{
			get {return _language;}
		}

		/// <summary>
		/// The expression for "this"--usage: ExprThis + ".Method()".
		/// </summary>
		public string ExprThis
		{
			get {return _exprThis;}
		}

		/// <summary>
		/// As in "//comment" or "'comment"
		/// </summary>
		public string Comment
		{
			get {return _comment;}
		}

		/// <summary>
		/// Often ";" or "" (empty)
		/// </summary>
		public string StatementEnd
		{
			get {return _statementEnd;}
		}

		/// <summary>
		/// Expression for a null object (e.g. "null" or "Nothing")
		/// </summary>
		public string NullObj
		{
			get {return _nullObj;}
		}

		/// <summary>
		/// "!" or "Not"
		/// </summary>
		public string ExprNot
		{
			get {return _exprNot;}
		}

		/// <summary>
		/// "|" or "Or"
		/// </summary>
		public string ExprOr
		{
			get {return _exprOr;}
		}

		/// <summary>
		/// Result if instantiation a new object using an empty ctor--e.g. "()" or ""
		/// </summary>
		public string NewArgs
		{
			get {return _newArgs;}
		}

		/// <summary>
		/// The result of an expression with a boolean result (e.g. "true" or "True")
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public string ExprBooleanValue(bool val)
		{
			if (val)
				return _exprTrue;
			else
				return _exprFalse;
		}

		/// <summary>
		/// Escapes characters in an arbitrary string that must be escaped
		/// to appear inside a string literal of the CodeDoms in-context language.
		/// Example: "\" in C# should become "\\".
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public string EscapeStringForCode(string str)
		{
			switch (_language)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
					// Backslashes are escaped before quotes. Doing it the other way round would
					// double the backslash that the quote escape adds.
					str = str.Replace(@"\", @"\\");
					str = str.Replace(@"""", "\\\"");
					break;
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
					// VB has no backslash escape, so a quote is written by doubling it.
					str = str.Replace(@"""", @"""""");
					break;
			}
			return str;
		}

		// "Select Case" in VB, "switch" in C#
		public string CaseBegin(string var, string ind)
		{
			// Any other language gets an empty string from this and the case helpers below.
			string ret = "";
			switch (_language)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
				{
					ret += ind + "switch (" + var + ")" + Environment.NewLine;
					ret += ind + "{" + Environment.NewLine;
					break;
				}
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
				{
					// VB fragments are written in lowercase, which VB accepts because it ignores
					// case in keywords.
					ret += ind + "select " + var + Environment.NewLine;
					break;
				}
			}
			return ret;
		}

		public string CaseEnd(string ind)
		{
			string ret = "";
			switch (_language)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
				{
					ret += ind + "}" + Environment.NewLine;
					break;
				}
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
				{
					ret += ind + "end select" + Environment.NewLine;
					break;
				}
			}
			return ret;
		}

		public string CaseOne(string val, string ind)
		{
            string ret = "";
			switch (_language)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
				{
					// Case labels are indented two spaces past ind, and the body's "break;" four
					// spaces past it.
					ret += ind + "  case " + val + ":" + Environment.NewLine;
					break;
				}
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
				{
					ret += ind + "  case " + val + Environment.NewLine;
					break;
				}
			}
			return ret;
		}

		public string CaseOneDone(string ind)
		{
			// cs needs a "break;", but vb does not
			string ret = "";
			switch (_language)
			{
				case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
				{
					ret += ind + "    break;" + Environment.NewLine;
					break;
				}
				case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
				{
					break;
				}
			}
			return ret;
		}

	}
}
