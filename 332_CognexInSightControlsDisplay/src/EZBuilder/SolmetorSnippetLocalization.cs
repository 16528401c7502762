using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Generates and uses localization resource files.
    /// </summary>
    public class SolmetorSnippetLocalization
    {
        #region Private Members
        private static readonly TraceSwitch mSwitch = new TraceSwitch("EZBuilder", "Trace Level");
        #endregion

        /// <summary>
        /// The default resource manager.  Used when no other manager
        /// is passed to the Localize method.
        /// </summary>
        private static ResourceManager _defaultManager = null;

        /// <summary>
        /// List of cell types with strings that can be localized.
        /// </summary>
        private readonly static List<Type> _convertedTypes;

        /// <summary>
        /// Pointer to the resource localization database.
        /// </summary>
        public static ResourceManager DefaultResourceManager
        {
            get
            {
                return _defaultManager;
            }
            set
            {
                lock (typeof(SolmetorSnippetLocalization))
                {
                    _defaultManager = value;
                }
            }
        }

        /// <summary>
        /// Scans the EZBuilder View within the range for English text that may need to
        /// be translated.
        /// </summary>
        /// <param name="insight">The spreadsheet containing the EZBuilder snippet</param>
        /// <param name="range">The range of the EZBuilder snippet in the spreadsheet.
        ///                     Note: if a large range with unused cells is specified, it will be slow.</param>
        /// <param name="rw">A resource writer to receive key, value pairs for the
        ///                  strings to translate.</param>
        /// <param name="resourceMap">The updated resource database.</param>
        public static void ExtractStrings(SolmetorInSight insight, SolmetorCellRange range, System.Resources.IResourceWriter rw, Dictionary<string,string> resourceMap)
        {
            // Only tags with a comment and non-empty text contribute; the same tags are read back
            // by Localize, so extraction and translation see the same set.
            SolmetorCellTagCollection tags = insight.Results.CellTags.ExtractCellTags(range, false);
            foreach(SolmetorCellTag t in tags)
            {
                SolmetorComment comment = SolmetorComment.FromTag(t);
                if (comment != null)
                    if (!String.IsNullOrEmpty(comment.Text))
                    {
                        AddResource(rw, comment.Text, resourceMap);
                    }
            }

            SolmetorCellCollection cells = insight.Results.Cells.GetCells(range);
            foreach (SolmetorCell c in cells)
            {
                string expression = c.GetExpression().Trim();
                // An empty or whitespace-only expression is not treated as quoted text.
                if(expression.StartsWith("'", StringComparison.Ordinal))
                {
                    // Removes leading whitespace and the quote; the key must match what Localize
                    // strips.
                    expression = c.GetExpression().TrimStart().Remove(0, 1);
                    if (!String.IsNullOrEmpty(expression))
                        AddResource(rw, expression, resourceMap);
                    continue;
                }
                // Exact type match only; a subclass of a listed cell type is not scanned.
                if (_convertedTypes.Contains(c.GetType()))
                {
                    string expr = c.GetExpression();
                    ExtractStringsPart(expr, rw, resourceMap);
                }
            }
        }

        /// <summary>
        /// Cell types whose expression arguments are scanned for quoted strings. ExtractStrings and
        /// Localize both consult this list, so adding a type affects extraction and translation
        /// together.
        /// </summary>
        static SolmetorSnippetLocalization()
        {
            _convertedTypes = new List<Type>();
            _convertedTypes.Add(typeof(SolmetorCellButton));
            _convertedTypes.Add(typeof(SolmetorCellStatus));
            _convertedTypes.Add(typeof(SolmetorCellCheckBox));
            _convertedTypes.Add(typeof(SolmetorCellString));
            _convertedTypes.Add(typeof(SolmetorCellListBox));
            _convertedTypes.Add(typeof(SolmetorCellStatusLight));
            _convertedTypes.Add(typeof(SolmetorCellEditAnnulus));
            _convertedTypes.Add(typeof(SolmetorCellEditCircle));
            _convertedTypes.Add(typeof(SolmetorCellEditComposite));
            _convertedTypes.Add(typeof(SolmetorCellEditPolylinePath));
            _convertedTypes.Add(typeof(SolmetorCellEditMaskedRegion));
            _convertedTypes.Add(typeof(SolmetorCellEditLine));
            _convertedTypes.Add(typeof(SolmetorCellEditPoint));
            _convertedTypes.Add(typeof(SolmetorCellEditPolygon));
            _convertedTypes.Add(typeof(SolmetorCellEditRegion));
        }


        /// <summary>
        /// Go back through the expression to pick up all the string arguments.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="rw"></param>
        /// <param name="resourceMap"></param>
        /// <returns></returns>
        private static void ExtractStringsPart(string expression, System.Resources.IResourceWriter rw, Dictionary<string, string> resourceMap)
        {
            // Walks argument indexes until FindArg returns null; an empty argument is skipped but
            // does not end the walk.
            int i = 0;
            string arg;
            do
            {
                arg = SolmetorParse.FindArg(expression, i);
                if (!String.IsNullOrEmpty(arg))
                {
                    arg = arg.Trim();
                    if (arg[0] == '"')
                    {
                        // Strips every leading and trailing quote, so "\"\"x\"\"" yields x; a bare
                        // "\"\"" yields empty and is skipped.
                        string str = arg.TrimStart('"').TrimEnd('"');
                        if(!String.IsNullOrEmpty(str))
                            AddResource(rw, str, resourceMap);
                    }
                    else
                    {
                        // Non-literal arguments are treated as nested expressions and searched
                        // recursively for string literals.
                        ExtractStringsPart(arg, rw, resourceMap);
                    }
                }
                ++i;
            } while (arg != null);
        }

        private static void AddResource(IResourceWriter w, string key, Dictionary<string,string> resourceMap)
        {
            // The map is keyed by the escaped text because GetString looks up escaped keys;
            // duplicates keep the first entry. The writer is not used here.
            string xmlkey = ToXmlEscapedString(key);
            if(!resourceMap.ContainsKey(xmlkey))
                resourceMap.Add(xmlkey, key);
        }


        /// <summary>
        /// Checks if the given tag contains "DoNotTranslate" directive.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool IsDoNotTranslate(SolmetorEasyTag tag)
        {
            // True only for an exact, case-sensitive "DoNotTranslate" entry; a null tag or null
            // list gives false.
            return tag?.GetList()?.Any(t => t.Equals("DoNotTranslate")) == true;
        }

        /// <summary>
        /// Returns true if the expression is on the black list (meaning we do not
        /// want to translate strings in this expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static bool IsBlackListed(string expression)
        {
            // Lowercased first, so GetSystemConfig in any case matches; a null expression throws.
            expression = expression.ToLower();
            if (expression.StartsWith("getsystemconfig"))
                return true;
            return false;
        }

        public static string ToXmlEscapedString(string s)
        {
            // Ampersand is replaced first so the entities added afterwards are not escaped again;
            // for example "a<b" becomes "a&lt;b", not "a&amp;lt;b".
            return s.Replace("&", "&amp;").
                     Replace("<", "&lt;").
                     Replace(">", "&gt;").
                     Replace("\"", "&quot;").
                     Replace("'", "&apos;");
        }

        public static string FromXmlEscapedString(string s)
        {
            // Ampersand is restored first here, so "&amp;lt;" becomes "&lt;" and then "<": a round
            // trip of text that already held an entity does not give the same string back.
            return s.Replace("&amp;", "&").
                     Replace("&lt;", "<").
                     Replace("&gt;", ">").
                     Replace("&quot;", "\"").
                     Replace("&apos;", "'");
        }


        /// <summary>
        /// Uses the ResourceManager passed to change all the strings used in the
        /// functions into their localized equivalents.
        /// </summary>
        /// <param name="insight">The spreadsheet containing the EZBuilder</param>
        /// <param name="range">The EZBuilder View within the spreadsheet.</param>
        /// <param name="mgr">The ResourceManager to use for looking up equivalent strings.</param>
        public static void Localize(SolmetorInSight insight, SolmetorCellRange range, ResourceManager mgr)
        {
            Localize(insight, range, mgr, Thread.CurrentThread.CurrentUICulture);
        }


        /// <summary>
        /// Uses the ResourceManager passed to change all the strings used in the
        /// functions into their localized equivalents.
        /// </summary>
        /// <param name="insight">The spreadsheet containing the EZBuilder</param>
        /// <param name="range">The EZBuilder View within the spreadsheet.</param>
        /// <param name="mgr">The ResourceManager to use for looking up equivalent strings.</param>
        /// <param name="resourceCulture">Culture of the resource that is used</param>
        public static void Localize(SolmetorInSight insight, SolmetorCellRange range, ResourceManager mgr, CultureInfo resourceCulture)
        {
            // English resources are assumed to be the source text, so an ENU culture leaves the
            // sheet untouched.
            if (!resourceCulture.ThreeLetterWindowsLanguageName.Equals("ENU"))   // ENU: English language
            {
                // Every cell covered by a DoNotTranslate tag is collected, so a tag that overlaps
                // any of them is skipped below, even partially.
                SolmetorCellTagCollection tags = insight.Results.CellTags.ExtractCellTags(range, false);
                // translate the vision tool comments (other than those
                // ignored by the translator) in this given range
                HashSet<SolmetorCellLocation> uneditableLocations = new HashSet<SolmetorCellLocation>(
                        from a in tags.OfType<SolmetorCellTag>() // Match all the Cell tags
                        select new
                        {
                            tag = a,
                            ezTag = SolmetorEasyTag.FromTag(a)              // Get the easy builder tag.
                        } into a
                        from loc in a.tag.CellRange
                        select new
                        {
                            tag = a,
                            loc = loc
                        } into a
                        where IsDoNotTranslate(a.tag.ezTag)              // Match those that have the DoNotTranslate directive.
                        select a.loc
                );
                bool anyTagUpdated = false;
                foreach (SolmetorCellTag tag in tags)
                {
                    SolmetorComment comment = SolmetorComment.FromTag(tag);
                    // Comments overlapping a protected location keep their original text.
                    if (comment == null || uneditableLocations.Overlaps(tag.CellRange))
                        continue;
                    String sourceComment = comment.Text;
                    comment.Text = GetString(comment.Text, mgr, resourceCulture);
                    if (sourceComment != comment.Text)
                    {
                        // Translated, need to update tag
                        SolmetorComment.ToTag(tag, comment);
                        anyTagUpdated = true;
                    }
                }
                // The changed tags are written back as one undo action, and only when at least one
                // comment text changed.
                if (anyTagUpdated)
                {
                    IUndoAction undo = new UndoCellTagsAction(insight.GetInternalIsp(), tags, string.Empty);
                    undo.Do();
                }
                // Now process all the cells
                SolmetorCellCollection ccs = insight.Results.Cells.GetCells(range);

                foreach(SolmetorCell c in ccs)
                {
                    // don't process protected cells
                    if (uneditableLocations.Contains(c.Location))
                        continue;

                    // Same leading-quote rule as extraction; an empty expression is not quoted text.
                    if (c.GetExpression().Trim().StartsWith("'", StringComparison.Ordinal))
                    {
                        string expression = String.Concat("'",
                            GetString(c.GetExpression().TrimStart().Remove(0, 1), mgr, resourceCulture));
                        insight.SetExpression(c.Location, expression, false);
                        continue;
                    }
                    if (_convertedTypes.Contains(c.GetType()))
                    {
                        string translated;
                        // The expression is written back only when at least one literal actually
                        // changed.
                        bool translatedOK = UnwindAndLocalize(c.GetExpression(), mgr, resourceCulture, out translated);
                        if (translatedOK)
                        {
                            Trace.WriteLineIf(mSwitch.TraceInfo, "Expression Translated '"
                                + c.GetExpression() + ")' to '" + translated + "'");
                            insight.SetExpression(c.Location, translated, false);
                        }
                    }
                }
            }
            Trace.WriteLineIf(mSwitch.TraceInfo, "Localize.Exit @ " + DateTime.Now.TimeOfDay);
        }


        /// <summary>
        /// Go back through the expression to convert any string arguments to
        /// their translated versions.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="mgr"></param>
        /// <param name="resourceCulture">Resource culture</param>
        /// <param name="translated"></param>
        /// <returns></returns>
        private static bool UnwindAndLocalize(string expression, ResourceManager mgr, CultureInfo resourceCulture, out string translated)
        {
            int i = 0;
            translated = expression;
            // Blacklisted expressions are reported as untranslated, so the caller leaves the cell
            // alone.
            if (IsBlackListed(expression))
                return false;
            string arg;
            bool translate = false;
            do
            {
                arg = SolmetorParse.FindArg(translated, i);
                if (!String.IsNullOrEmpty(arg))
                {
                    arg = arg.Trim();
                    if (arg[0] == '"')
                    {
                        // Each literal is rewrapped in quotes after translation; a literal that
                        // GetString returns unchanged leaves the expression as it was.
                        string str = String.Format("\"{0}\"", GetString(arg.TrimStart('"').TrimEnd('"'), mgr, resourceCulture));
                        if (str != arg)
                            translate = true;
                        // Arguments are re-read from the updated expression, so the index stays
                        // valid after a replacement of a different length.
                        translated = SolmetorParse.ReplaceArg(translated, i, str);
                    }
                    else
                    {
                        string replacement;
                        if (UnwindAndLocalize(arg, mgr, resourceCulture, out replacement))
                        {
                            if (replacement != arg)
                                translate = true;
                            translated = SolmetorParse.ReplaceArg(translated, i, replacement);
                        }
                    }
                }
                ++i;
            } while (arg != null);
            return translate;
        }

        /// <summary>
        /// Returns the translated version of the given key using the localization
        /// resource.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="mgr">The resource to use for localization.</param>
        /// <returns></returns>
        public static string GetString(string key, ResourceManager mgr)
        {
            return GetString(key, mgr, Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Returns the translated version of the given key using the localization
        /// resource.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="mgr">The resource to use for localization.</param>
        /// <param name="resourceCulture">Resource culture</param>
        /// <returns></returns>
        public static string GetString(string key, ResourceManager mgr, CultureInfo resourceCulture)
        {
            string translated = key;
            String keyToUse = ToXmlEscapedString(key);
            string value = null;
            if (mgr != null)
            {
                // Lookup order is the given manager, then the default manager; the key itself is
                // returned when neither holds a non-empty value.
                value = GetStringInternal(keyToUse, mgr, resourceCulture);
                if (!String.IsNullOrEmpty(value))
                    translated = FromXmlEscapedString(value);
            }
            // The default manager is also consulted when mgr has an entry whose value is empty.
            if (_defaultManager != null && String.IsNullOrEmpty(value))
            {
                value = GetStringInternal(keyToUse, _defaultManager, resourceCulture);
                if (!String.IsNullOrEmpty(value))
                    translated = FromXmlEscapedString(value);
            }
            return translated;
        }

        private static string GetStringInternal(string key, ResourceManager mgr, CultureInfo resourceCulture)
        {
            string value = null;

            value = mgr.GetString(key, resourceCulture);
            // try to see if this is a key generated by the hashcode
            if (String.IsNullOrEmpty(value))
                value = mgr.GetString(key.GetHashCode().ToString(), resourceCulture);
            return value;
        }

        /// <summary>
        /// Convenience method to translate the given string using the given resource
        /// manager, or return the input string if no manager is provided.
        /// </summary>
        /// <param name="text">The text to translate</param>
        /// <param name="resourceManager">The resource manager to use for localization.  Pass
        ///                          null to only use the default resource manager.</param>
        /// <returns>The string translated by the manager or the stock string if
        /// no translation can be provided.</returns>
        public static string Translate(string text, System.Resources.ResourceManager resourceManager)
        {
            return Translate(text, resourceManager, true);
        }

        public static string Translate(string text, System.Resources.ResourceManager resourceManager, bool trim)
        {
            // Trimming happens before lookup, so the key is the trimmed text and the surrounding
            // whitespace is lost from the result.
            if (trim)
                text = text.Trim();
            text = GetString(text, resourceManager);
            return text;
        }

        public static string TranslateExpression(
            string expression, SolmetorInSight insight, System.Resources.ResourceManager resourceManager)
        {
            string lexpr = expression.ToLower();
            // Checked on the untrimmed expression, unlike Localize, which trims first.
            if (expression.StartsWith("'"))
            {
                expression = string.Format("'{0}", Translate(expression.Substring(1), resourceManager));
            }
            else
            {
                var argOut = new List<string>();
                expression = TranslateExpressionPart(expression, resourceManager, ref argOut);
                // now check for plotline
                if (expression.ToLower().StartsWith("plotline"))
                {
                    // Must have 7 arguments
                    SolmetorFunction func = insight.GetInternalIsp().FunctionTable.FindFunction("plotline");
                    // The rebuilt text uses the collected argument list, so it needs at least
                    // NumberOfArgs entries; the check on argument index 7 stands in for that.
                    if (func != null && func.NumberOfArgs == 7)
                    {
                        string arg = SolmetorParse.FindArg(expression, 7);
                        if (arg != null)
                        {
                            StringBuilder sb = new StringBuilder("PlotLine(");
                            for (int i = 0; i < func.NumberOfArgs; ++i)
                            {
                                if (i > 0)
                                    sb.Append(",");
                                sb.Append(argOut[i]);
                            }
                            sb.Append(")");
                            expression = sb.ToString();
                        }
                    }
                }
            }
            return expression;
        }


        private static string TranslateExpressionPart(string expression, System.Resources.ResourceManager resourceManager, ref List<string> arguments)
        {
            string lexpr = expression.ToLower();
            string arg = String.Empty;
            int i = 0;
            bool hasTranslated = false;
            do
            {
                hasTranslated = false;
                arg = SolmetorParse.FindArg(expression, i);
                if (!String.IsNullOrEmpty(arg))
                {
                    arg = arg.Trim();
                    if ((arg[0] == '\"') && (arg[arg.Length - 1] == '\"') && !IsBlackListed(lexpr))
                    {
                        // For a StringF expression the first argument is passed with trimming
                        // turned off; all other literals are trimmed before lookup.
                        bool translate = !lexpr.StartsWith("stringf") || (i != 0);
                        string text = arg.Substring(1, arg.Length - 2);
                        arg = string.Format("\"{0}\"", Translate(text, resourceManager, translate));
                        hasTranslated = true;
                    }
                    else
                    {
                        List<string> dummy = null;
                        // Nested arguments pass a null list, so only top-level arguments are
                        // collected.
                        arg = TranslateExpressionPart(arg, resourceManager, ref dummy);
                        hasTranslated = true;
                    }
                    if (hasTranslated)
                    {
                        expression = SolmetorParse.ReplaceArg(expression, i, arg);
                    }
                }
                // The final null argument is also added, and the loop stops only when FindArg
                // returns null; empty arguments are added and the walk continues.
                arguments?.Add(arg);
                ++i;
            } while (arg != null);
            return expression;
        }
    }
}
