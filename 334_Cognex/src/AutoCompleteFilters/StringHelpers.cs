using System;

namespace AutoCompleteFilters;

/// <summary>
/// String matching for the auto-complete filters: whether a candidate contains the typed text
/// under the comparison the filter mode names.
/// </summary>
internal static class StringHelpers
{
	public static readonly CultureStringComparer CultureComparer = new CultureStringComparer();

	internal sealed class CultureStringComparer
	{
		/// <summary>True when <paramref name="value"/> occurs in <paramref name="source"/>; a null on either side never matches.</summary>
		public bool Contains(string source, string value, StringComparison comparison)
		{
			return source != null && value != null && source.IndexOf(value, comparison) >= 0;
		}
	}
}
