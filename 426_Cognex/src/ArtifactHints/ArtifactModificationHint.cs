using System;
using System.Collections.Generic;
using System.Text;

namespace ArtifactHints
{
    /// <summary>
    /// Represents the situation where a set of Artifacts has been modified
    ///  as a direct result of a user action
    /// </summary>
    internal class ArtifactModificationHint
    {
        /// <summary>
        /// Values are stored already formatted for output, with strings quoted at the time they are
        /// set.
        /// </summary>
        private readonly Dictionary<string, object> values;
        private string hint;

        /// <summary>
        /// Create an empty Hint
        /// </summary>
        public ArtifactModificationHint()
        {
            this.hint = Cognex.Designer.Profiler.ViewModels.LocalizableStrings.FullRegenHint;
            this.values = new Dictionary<string, object>();
        }

        /// <summary>
        /// The string identifying the type of hint
        /// </summary>
        public string Name
        {
            get { return this.hint; }
            set { this.hint = value; }
        }

        /// <summary>
        /// Return the hint and its values as a JSON object
        /// </summary>
        /// <returns>the JSON string</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Name is written first and always present, even when no values have been set.
            sb.Append("{\"hint\": \"" + this.Name + "\"");

            foreach (var entry in this.values)
            {
                sb.Append(", \"" + entry.Key + "\": ");

                switch (entry.Value)
                {
                    // String values are appended as they are, because SetValue and SetText have
                    // already wrapped them in quotes.
                    case string s:
                        sb.Append(s);
                        break;

                    default:
                        // IFormattable values are written with the invariant culture, so a double
                        // 1.5 is emitted as 1.5 rather than 1,5; the ?? falls back to plain
                        // ToString only when the value is not IFormattable.
                        string str = (entry.Value is IFormattable formattable ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : null) ?? entry.Value.ToString();
                        sb.Append(str);
                        break;
                }
            }

            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Add a value to the hint object (for parameters like "operation" or "tag".
        /// </summary>
        /// <param name="key">the key being assigned</param>
        /// <param name="value">the value being assigned</param>
        public void SetValue(string key, object value)
        {
            if (value != null)
            {
                if (value is string)
                {
                    value = "\"" + EscapeString((string)value) + "\"";
                }
            }
            else
            {
                // A null value is stored as an empty quoted string, so the key still appears in
                // the output.
                value = "\"\"";
            }

            // Assigning through the indexer replaces any earlier value for the same key instead of
            // throwing.
            this.values[key] = value;
        }

        /// <summary>
        /// Add a quoted text value to the hint object without escaping it.
        /// </summary>
        /// <param name="key">the key being assigned</param>
        /// <param name="value">the value being assigned</param>
        public void SetText(string key, string value)
        {
            this.values[key] = "\"" + value + "\"";
        }

        private string EscapeString(string value)
        {
            if (value == null)
            {
                return "";
            }

            // A CRLF pair or a lone CR becomes a single \n escape, so "a\r\nb" becomes a\nb; a tab
            // becomes \t.
            return System.Text.RegularExpressions.Regex.Replace(value, @"\r\n?|\n|\t", m => m.Value == "\t" ? @"\t" : @"\n");
        }
    }
}
