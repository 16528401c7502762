/*
 * Splits a line into space-separated arguments, treating spaces inside double quotes as part of an
 * argument, and returns either the first argument or all later ones joined back together.
 * SplitWhere cuts text wherever a caller predicate fires; SplitFields feeds it a quote-tracking
 * predicate, then trims, strips one pair of outer quotes and drops empty pieces.
 * GetRemainingFields re-wraps arguments containing spaces through QuoteIfSpaced before joining.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CsvParsing
{
	internal class CsvSplitter
	{
		#region Public Members

		// Returns every argument after the first one, joined back together.
		public static string GetRemainingFields(string line)
		{
			string separator = (string)qKNf75hXs9uVjXPK7B.v9s3MCgrJu3x3kF3Yk.YETe6gf9q(0);
			string[] remaining = SplitFields(line).Skip(1).Select(QuoteIfSpaced).ToArray();
			return string.Join(separator, remaining);
		}

		// Returns the first argument, or null when the line holds none.
		public static string GetFirstField(string line)
		{
			string[] fields = SplitFields(line);
			if (fields.Length == 0)
			{
				return null;
			}
			return fields[0];
		}

		#endregion

		#region Private Members

		private static IEnumerable<string> SplitWhere(string text, Func<char, bool> isDelimiter)
		{
			int fieldStart = 0;
			for (int index = 0; index < text.Length; index++)
			{
				if (isDelimiter(text[index]))
				{
					yield return text.Substring(fieldStart, index - fieldStart);
					fieldStart = index + 1;
				}
			}
			// Emits the text after the last delimiter, so n delimiters always give n+1 pieces.
			yield return text.Substring(fieldStart);
		}

		private static string[] SplitFields(string line)
		{
			// A space only separates arguments when it is not inside double quotes.
			bool inQuotes = false;
			// The lambda captures inQuotes and flips it, so results depend on SplitWhere calling
			// it once per character in order; a "b c" yields a and b c.
			return SplitWhere(line, c =>
				{
					if (c == '"')
					{
						inQuotes = !inQuotes;
					}
					return !inQuotes && c == ' ';
				})
				.Select(field => TrimMatchingQuotes(field.Trim(), '"'))
				.Where(field => !string.IsNullOrEmpty(field))
				.ToArray();
		}

		private static string TrimMatchingQuotes(string text, char quote)
		{
			if (text.Length >= 2 &&
				text[0] == quote &&
				text[text.Length - 1] == quote)
			{
				return text.Substring(1, text.Length - 2);
			}
			return text;
		}

		private static string QuoteIfSpaced(string field)
		{
			if (field.Contains(' '))
			{
				return string.Format((string)qKNf75hXs9uVjXPK7B.v9s3MCgrJu3x3kF3Yk.YETe6gf9q(412), field);
			}
			return field;
		}

		#endregion
	}
}
