using System;
using System.Collections.Generic;
using System.Text;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Reads a CSS text (rule blocks "selector { name: value; }" or, with no braces, the bare
    /// declarations of a style attribute, kept under the empty selector), lets declarations be set
    /// and writes the text back.
    /// </summary>
    internal class SolmetorCssParser
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> mRules =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        /// <summary>
        /// Adds the rules of the given text; comments are dropped, and a declaration set again
        /// replaces the earlier value.
        /// </summary>
        public void ParseStyleSheet(string css)
        {
            string text = StripComments(css ?? string.Empty);
            int pos = 0;
            while (pos < text.Length)
            {
                int open = text.IndexOf('{', pos);
                if (open < 0)
                {
                    ParseDeclarations(GetRule(string.Empty), text.Substring(pos));
                    break;
                }
                int close = text.IndexOf('}', open + 1);
                if (close < 0)
                {
                    close = text.Length;
                }
                ParseDeclarations(GetRule(text.Substring(pos, open - pos).Trim()), text.Substring(open + 1, close - open - 1));
                pos = close + 1;
            }
        }

        /// <summary>
        /// Sets the value of a declaration of the rule with the given selector (the empty selector
        /// for bare declarations), adding the rule or the declaration where it is missing.
        /// </summary>
        public void SetStyleValue(string selector, string name, string value)
        {
            SetValue(GetRule((selector ?? string.Empty).Trim()), name.Trim(), value.Trim());
        }

        /// <summary>
        /// The CSS text: the bare declarations as "name:value;name:value", rules as
        /// "selector{name:value}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> rule in mRules)
            {
                List<string> declarations = rule.Value.ConvertAll(d => d.Key + ":" + d.Value);
                if (rule.Key.Length == 0)
                {
                    builder.Append(string.Join(";", declarations));
                }
                else
                {
                    builder.Append(rule.Key).Append('{').Append(string.Join(";", declarations)).Append('}');
                }
            }
            return builder.ToString();
        }

        private List<KeyValuePair<string, string>> GetRule(string selector)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> rule in mRules)
            {
                if (rule.Key == selector)
                {
                    return rule.Value;
                }
            }
            List<KeyValuePair<string, string>> declarations = new List<KeyValuePair<string, string>>();
            mRules.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(selector, declarations));
            return declarations;
        }

        private static void ParseDeclarations(List<KeyValuePair<string, string>> rule, string block)
        {
            foreach (string declaration in block.Split(';'))
            {
                int colon = declaration.IndexOf(':');
                if (colon > 0)
                {
                    string name = declaration.Substring(0, colon).Trim();
                    if (name.Length > 0)
                    {
                        SetValue(rule, name, declaration.Substring(colon + 1).Trim());
                    }
                }
            }
        }

        private static void SetValue(List<KeyValuePair<string, string>> rule, string name, string value)
        {
            int index = rule.FindIndex(d => string.Equals(d.Key, name, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                rule[index] = new KeyValuePair<string, string>(rule[index].Key, value);
            }
            else
            {
                rule.Add(new KeyValuePair<string, string>(name, value));
            }
        }

        private static string StripComments(string css)
        {
            StringBuilder builder = new StringBuilder();
            int pos = 0;
            while (pos < css.Length)
            {
                int start = css.IndexOf("/*", pos, StringComparison.Ordinal);
                if (start < 0)
                {
                    builder.Append(css, pos, css.Length - pos);
                    break;
                }
                builder.Append(css, pos, start - pos);
                int end = css.IndexOf("*/", start + 2, StringComparison.Ordinal);
                pos = end < 0 ? css.Length : end + 2;
            }
            return builder.ToString();
        }
    }
}
