/*
 * Maps an AutoCompleteFilterMode to a static string predicate that tests whether value starts
 * with, contains or equals text. The modes vary on two axes: current-culture or ordinal
 * comparison, and case-insensitive or case-sensitive. Callers get a predicate from
 * ToAutoCompleteFilterPredicate and call it on each candidate string. The predicates share no
 * state.
 */
using System;
using System.Windows.Controls;

namespace AutoCompleteFilters;

internal abstract class AutoCompleteFilterFactory
{
	public static AutoCompleteFilterPredicate<string> ToAutoCompleteFilterPredicate(AutoCompleteFilterMode filterMode)
	{
		// None, Custom and any unlisted value return null, so callers must handle having no
		// predicate.
		switch (filterMode)
		{
		case AutoCompleteFilterMode.Contains:
			return Contains;
		case AutoCompleteFilterMode.ContainsCaseSensitive:
			return ContainsCaseSensitive;
		case AutoCompleteFilterMode.ContainsOrdinal:
			return ContainsOrdinal;
		case AutoCompleteFilterMode.ContainsOrdinalCaseSensitive:
			return ContainsOrdinalCaseSensitive;
		case AutoCompleteFilterMode.Equals:
			return AreEqual;
		case AutoCompleteFilterMode.EqualsCaseSensitive:
			return AreEqualCaseSensitive;
		case AutoCompleteFilterMode.EqualsOrdinal:
			return AreEqualOrdinal;
		case AutoCompleteFilterMode.EqualsOrdinalCaseSensitive:
			return AreEqualOrdinalCaseSensitive;
		case AutoCompleteFilterMode.StartsWith:
			return StartsWith;
		case AutoCompleteFilterMode.StartsWithCaseSensitive:
			return StartsWithCaseSensitive;
		case AutoCompleteFilterMode.StartsWithOrdinal:
			return StartsWithOrdinal;
		case AutoCompleteFilterMode.StartsWithOrdinalCaseSensitive:
			return StartsWithOrdinalCaseSensitive;
		case AutoCompleteFilterMode.None:
		case AutoCompleteFilterMode.Custom:
		default:
			return null;
		}
	}

	/// <summary>
	/// Only value's prefix is checked. With text "ab", value "Abc" passes here but fails
	/// StartsWithCaseSensitive. Both arguments must be non-null, because a method on value is
	/// called with text as its argument.
	/// </summary>
	public static bool StartsWith(string text, string value)
	{
		return value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
	}

	public static bool StartsWithCaseSensitive(string text, string value)
	{
		return value.StartsWith(text, StringComparison.CurrentCulture);
	}

	/// <summary>
	/// Ordinal variants compare character codes directly instead of using current-culture rules, so
	/// their results do not change with the thread's culture.
	/// </summary>
	public static bool StartsWithOrdinal(string text, string value)
	{
		return value.StartsWith(text, StringComparison.OrdinalIgnoreCase);
	}

	public static bool StartsWithOrdinalCaseSensitive(string text, string value)
	{
		return value.StartsWith(text, StringComparison.Ordinal);
	}

	public static bool Contains(string text, string value)
	{
		// Arguments go in as value, then text, the same order that StartsWith and AreEqual use.
		return StringHelpers.CultureComparer.Contains(value, text, StringComparison.CurrentCultureIgnoreCase);
	}

	public static bool ContainsCaseSensitive(string text, string value)
	{
		return StringHelpers.CultureComparer.Contains(value, text, StringComparison.CurrentCulture);
	}

	public static bool ContainsOrdinal(string text, string value)
	{
		return StringHelpers.CultureComparer.Contains(value, text, StringComparison.OrdinalIgnoreCase);
	}

	public static bool ContainsOrdinalCaseSensitive(string text, string value)
	{
		return StringHelpers.CultureComparer.Contains(value, text, StringComparison.Ordinal);
	}

	/// <summary>
	/// Matches the whole string. "abc" equals "ABC" here, but not in AreEqualCaseSensitive.
	/// </summary>
	public static bool AreEqual(string text, string value)
	{
		return value.Equals(text, StringComparison.CurrentCultureIgnoreCase);
	}

	public static bool AreEqualCaseSensitive(string text, string value)
	{
		return value.Equals(text, StringComparison.CurrentCulture);
	}

	public static bool AreEqualOrdinal(string text, string value)
	{
		return value.Equals(text, StringComparison.OrdinalIgnoreCase);
	}

	public static bool AreEqualOrdinalCaseSensitive(string text, string value)
	{
		return value.Equals(text, StringComparison.Ordinal);
	}
}
