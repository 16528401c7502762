/*
 * Builds the AvalonEdit syntax highlighting for the expression editor by reworking the shared
 * definition registered for the .xml extension. GetExpressionHighlightDefination first calls
 * GetCustomTagsDefination, which copies that definition's rules into a static list on its first
 * call only. On every call it then clears the rules, restores that baseline and adds brace rules.
 * Finally it appends one red rule per host tag and one BlueViolet rule per built-in function name.
 * Because the definition object comes from the shared HighlightingManager, these changes show
 * wherever it is used, and Clear empties its rules until the next rebuild. Every pattern is a
 * case-insensitive regex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Internal
{
	internal sealed class SyntaxHighlighting
	{
		/// <summary>
		/// The private constructor keeps this static-only helper from being instantiated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SyntaxHighlighting()
		{

		}

		/// <summary>
		/// Set once the baseline has been copied; later calls skip the copy so the already-extended
		/// rule list is never saved as the baseline.
		/// </summary>
		private static bool _isDefinitionRegistered;
		/// <summary>
		/// Baseline rules of the .xml definition as they stood on the first GetCustomTagsDefination
		/// call; every rebuild restores exactly these before adding its own.
		/// </summary>
		private static readonly List<HighlightingRule> HighlightingRules = new List<HighlightingRule>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IHighlightingDefinition GetExpressionHighlightDefination()
		{
			// The definition comes back reset to baseline plus brace rules, so tag and function
			// rules added below don't pile up across repeated calls.
			IHighlightingDefinition highlightingDefination = GetCustomTagsDefination();
			// Tag rules go in before the function rules, so they sit earlier in the rule list.
			foreach (HighlightingRule rule in GetCustomTagsRules())
			{
				highlightingDefination.MainRuleSet.Rules.Add(rule);
			}
			List<string> functions = new List<string>();
functions.Add("SQRT");			    
functions.Add("SIN");			    
functions.Add("COS");			    
functions.Add("TAN");			    
functions.Add("ASIN");			    
functions.Add("ACOS");			    
functions.Add("ATAN");			    
functions.Add("RADIANS");			    
functions.Add("DEGREES");			    
functions.Add("LN");			    
functions.Add("LOG");			    
functions.Add("LOGBASE");			    
functions.Add("ABS");			    
functions.Add("MOD");			    
functions.Add("NORM");			    
functions.Add("EXP");			    
functions.Add("POWER");			    
functions.Add("SIGN");			    
functions.Add("ROUND");			    
functions.Add("ROUNDDEC");			    
functions.Add("SUM");			    
functions.Add("AVG");			    
functions.Add("MIN");			    
functions.Add("MAX");			    
functions.Add("STD");			    
functions.Add("MEDIAN");			    
functions.Add("SELECTEDMIN");			    
functions.Add("SELECTEDMAX");			    
functions.Add("AND");			    
functions.Add("OR");			    
functions.Add("NOT");			    
functions.Add("UPPERCASE");			    
functions.Add("LOWERCASE");			    
functions.Add("CONTAINS");			    
functions.Add("STARTSWITH");			    
functions.Add("ENDSWITH");			    
functions.Add("STRINGLEN");			    
functions.Add("SUBSTRING");			    
functions.Add("REMOVESUBSTRING");			    
functions.Add("REPLACESUBSTRING");			    
functions.Add("REPLACECHAR");			    
functions.Add("SPLITEXTRACT");			    
functions.Add("CONVERTTODOUBLE");			    
functions.Add("CONVERTTOINT");			    
functions.Add("CONVERTTOBOOL");			    
functions.Add("CONVERTTOSTRING");			    
functions.Add("ISDEFAULTINT");			    
functions.Add("ISDEFAULTDOUBLE");			    
functions.Add("ISDEFAULTSTRING");			    
functions.Add("ISFAILED");			    
functions.Add("ISWITHINRANGE");			    
functions.Add("GETDEFAULTINT");			    
functions.Add("GETDEFAULTDOUBLE");			    
functions.Add("GETDEFAULTSTRING");			    
functions.Add("BOOLREPLACEDEFAULT");			    
functions.Add("INTREPLACEDEFAULT");			    
functions.Add("DOUBLEREPLACEDEFAULT");			    
functions.Add("STRINGREPLACEDEFAULT");			    
functions.Add("GETALLDEFAULTINT");			    
functions.Add("GETALLDEFAULTDOUBLE");			    
functions.Add("GETALLDEFAULTSTRING");			    
functions.Add("NOTDEFAULTSTRING");			    
functions.Add("NOTDEFAULTINT");			    
functions.Add("NOTDEFAULTDOUBLE");			    
functions.Add("ALLNOTDEFAULTSTRING");			    
functions.Add("ALLNOTDEFAULTINT");			    
functions.Add("ALLNOTDEFAULTDOUBLE");			    
functions.Add("COUNTFAILED");			    
functions.Add("COUNTNOTFAILED");			    
functions.Add("COUNTDEFAULTINT");			    
functions.Add("COUNTDEFAULTDOUBLE");			    
functions.Add("COUNTDEFAULTSTRING");			    
functions.Add("COUNTNOTDEFAULTSTRING");			    
functions.Add("COUNTNOTDEFAULTINT");			    
functions.Add("COUNTNOTDEFAULTDOUBLE");			    
functions.Add("ISSINGLEDEFAULTINT");			    
functions.Add("ISSINGLEDEFAULTDOUBLE");			    
functions.Add("ISSINGLEDEFAULTSTRING");			    
functions.Add("ISSINGLEFAILED");			    
functions.Add("ISSINGLENOTFAILED");			    
functions.Add("ISSINGLENOTDEFAULTINT");			    
functions.Add("ISSINGLENOTDEFAULTDOUBLE");			    
functions.Add("ISSINGLENOTDEFAULTSTRING");			    
functions.Add("GETSINGLEDEFAULTINT");			    
functions.Add("GETSINGLEDEFAULTDOUBLE");			    
functions.Add("GETSINGLEDEFAULTSTRING");			    
functions.Add("SINGLEBOOLREPLACEDEFAULT");			    
functions.Add("SINGLEINTREPLACEDEFAULT");			    
functions.Add("SINGLEDOUBLEREPLACEDEFAULT");			    
functions.Add("SINGLESTRINGREPLACEDEFAULT");			    
functions.Add("CLEANNOTFAILED");			    
functions.Add("INDICESWITHVALUES");			    
functions.Add("MAPVALUES");			    
functions.Add("MULTIPLEBRANCHES");			    
foreach (string name in functions)
{
// The names are plain letters, so Escape returns them unchanged. The pattern has no word boundary
// and ignores case, so SIN also matches inside asin.
highlightingDefination.MainRuleSet.Rules.Add(GetRule(Escape(name), Colors.BlueViolet));
}

			return highlightingDefination;
        }
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Clear()
		{
			// Removes every rule, including the baseline ones, from the shared definition; the
			// next GetExpressionHighlightDefination call restores the baseline from the saved
			// list.
			var highlightingDefination = HighlightingManager.Instance.GetDefinitionByExtension(".xml");
			highlightingDefination.MainRuleSet.Rules.Clear();
		}

		
		/// <summary>
		/// Backslash-escapes characters that carry meaning in a regex so a name is matched
		/// literally, for example a.b becomes a\.b.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Escape(string str)
		{
			str = str.Replace("\"", "\\" + "\"");
			str = str.Replace("'", @"\" + "'");
			str = str.Replace(@"\", @"\\");
			str = str.Replace(@"[", @"\[");
			str = str.Replace(@"]", @"\]");
			str = str.Replace(@"{", @"\{");
			str = str.Replace(@"}", @"\}");
			str = str.Replace("*", @"\*");
			str = str.Replace(".", @"\.");
			str = str.Replace("&", @"\&");
			str = str.Replace("#", @"\#");
			str = str.Replace(">", @"\>");
			str = str.Replace("<", @"\<");
			str = str.Replace(";", @"\;");
			str = str.Replace("`", @"\`");
			return str;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static HighlightingRule GetRule(string expression, Color color)
		{
			// Builds a rule that colors each case-insensitive regex match in the given color at
			// normal weight and style.
			HighlightingRule rule = new HighlightingRule();
			rule.Color = new HighlightingColor();
			rule.Color.Foreground = new SimpleHighlightBrush(color);
			rule.Color.FontWeight = System.Windows.FontWeights.Normal;
			rule.Color.FontStyle = System.Windows.FontStyles.Normal;
			rule.Regex = new System.Text.RegularExpressions.Regex(expression, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return rule;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static HighlightingRule GetRule(string expression, Color color, System.Windows.FontWeight fontWeight)
		{
			// Same as the overload above, except the caller chooses the font weight.
			HighlightingRule rule = new HighlightingRule();
			rule.Color = new HighlightingColor();
			rule.Color.Foreground = new SimpleHighlightBrush(color);
			rule.Color.FontWeight = fontWeight;
			rule.Color.FontStyle = System.Windows.FontStyles.Normal;
			rule.Regex = new System.Text.RegularExpressions.Regex(expression, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return rule;
		}
		

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IHighlightingDefinition GetCustomTagsDefination()
		{
			// The same shared definition object is returned on each call, so edits here accumulate
			// unless the rules are cleared first.
			IHighlightingDefinition highlightingDefination =(ICSharpCode.AvalonEdit.Highlighting.IHighlightingDefinition) ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance.GetDefinitionByExtension(".xml");

			if (!_isDefinitionRegistered)
			{
				// The snapshot happens only on the first call, so whatever rules the definition
				// holds at that moment become the permanent baseline.
				HighlightingRules.AddRange(highlightingDefination.MainRuleSet.Rules);
				_isDefinitionRegistered = true;
			}

			// Clearing before re-adding drops the tag and function rules from any earlier build.
			highlightingDefination.MainRuleSet.Rules.Clear();

			foreach (HighlightingRule rule in HighlightingRules)
			{
				highlightingDefination.MainRuleSet.Rules.Add(rule);
			}
			var colorDefination = highlightingDefination.GetNamedColor("String");
			// Sets the foreground of the definition's named String color.
			colorDefination.Foreground = new SimpleHighlightBrush(Color.FromRgb(162, 21, 21));

			// The braces are escaped because { and } are quantifier syntax in a regex; both get
			// bold YellowGreen.
			highlightingDefination.MainRuleSet.Rules.Add(GetRule(@"\}", Colors.YellowGreen, System.Windows.FontWeights.Bold));
			highlightingDefination.MainRuleSet.Rules.Add(GetRule(@"\{", Colors.YellowGreen, System.Windows.FontWeights.Bold));

			return highlightingDefination;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<HighlightingRule> GetCustomTagsRules()
		{
			List<HighlightingRule> rules = new List<HighlightingRule>();
			// Descending order lists a longer name before a shorter one it starts with, for
			// example Tag10 ahead of Tag1, so the longer name is tried first.
			foreach (var tag in Cognex.Designer.Core.Internal.Host.Tags.Tags.OrderByDescending(a => a.Handle.Name))   //we need to order them to ensure the matches occur properly 
			{
			// The leading \[ makes a name match only right after an opening bracket; tag Cam.X
			// gives \[Cam\.X, which matches [Cam.X.
			HighlightingRule rule = GetRule(@"\[" + Escape(tag.Handle.Name), Colors.Red);
			rules.Add(rule);
			}
			return rules;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<HighlightingRule> GetFunctionsRules()
		{
			List<HighlightingRule> rules = new List<HighlightingRule>();
			// Host function names get the same descending ordering and escaping, are colored
			// DarkRed and need no bracket prefix.
			foreach (var function in Cognex.Designer.Core.Internal.Host.Functions.Functions.OrderByDescending(a=>a.Name)) //we need to order them to ensure the matches occur properly 
			{
				HighlightingRule rule = GetRule(Escape(function.Name), Colors.DarkRed );
				rules.Add(rule);
			}
			return rules;
		}
	}
}
