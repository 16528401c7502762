/*
 * Splits a search pattern into an optional namespace part and a type-name part, then filters and
 * ranks TypeSelectorItemViewModel entries against it. The constructor fixes the mode once.
 * IsMatching decides whether an entry is shown. GetDistance gives a lower-is-closer score, with
 * int.MaxValue meaning no match, and Distance turns that score into an integer rank.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	public class TypeSearchDescriptor
	{
		public string Namespace { get; private set; }

		public string PossibleTypeName { get; private set; }

		public SearchMode SearchMode { get; private set; }

		public string SearchText { get; private set; }

		public TypeSearchDescriptor(string searchPattern, SearchMode allowedSearchMode = SearchMode.NotDefined)
		{
			PossibleTypeName = "";
			Namespace = "";
			SearchText = searchPattern;
			int num = searchPattern.LastIndexOf('.');
			// The pattern is split at the last dot only when IncludeNamespace is allowed. For
			// example, "System.IO.File" gives Namespace "System.IO" and PossibleTypeName "File".
			// With the default NotDefined, dotted patterns stay a plain TypeSearch.
			if (num == -1 || !allowedSearchMode.HasFlag(SearchMode.IncludeNamespace))
			{
				PossibleTypeName = searchPattern;
				SearchMode = SearchMode.TypeSearch;
			}
			else
			{
				PossibleTypeName = searchPattern.Substring(num + 1);
				Namespace = searchPattern.Remove(num);
				SearchMode = SearchMode.IncludeNamespace;
			}
		}

		/// <summary>
		/// Scales the fractional length penalty into integer ranks, e.g. 2.003 becomes 2003;
		/// results too large for an int are clamped to int.MaxValue.
		/// </summary>
		public int Distance(TypeSelectorItemViewModel description)
		{
			double num = GetDistance(description) * 1000.0;
			return num >= int.MaxValue ? int.MaxValue : (int)num;
		}

		public double GetDistance(TypeSelectorItemViewModel description)
		{
			if (description == null)
			{
				return int.MaxValue;
			}
			if (SearchMode == SearchMode.TypeSearch)
			{
				int num = description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.OrdinalIgnoreCase);
				if (num >= 0)
				{
					// The match position sets the whole part of the score and the length
					// difference breaks ties. For example, "List" against "ArrayList" gives 5 +
					// 5/1000 = 5.005, which Distance turns into 5005.
					return num + Math.Abs(description.ResolvedTypeName.Length - SearchText.Length) / 1000.0;
				}
				return int.MaxValue;
			}
			if (SearchMode != SearchMode.IncludeNamespace)
			{
				return int.MaxValue;
			}
			// This test is case-sensitive and scores only the name-length difference. For example,
			// "IO.Fi" against System.IO/File gives 2/1000 = 0.002.
			if (description.Namespace.EndsWith(Namespace) && description.ResolvedTypeName.StartsWith(PossibleTypeName))
			{
				return Math.Abs(description.ResolvedTypeName.Length - PossibleTypeName.Length) / 1000.0;
			}
			// The fallback score is the distance, in whole characters, between the last dot in
			// FullName and where SearchText occurs in ResolvedFullTypeName. If SearchText is not
			// found, that index is -1.
			int num2 = description.FullName.LastIndexOf('.');
			int num3 = description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase);
			return Math.Abs(num2 - num3);
		}

		/// <summary>
		/// In IncludeNamespace mode this ignores the Namespace/PossibleTypeName split and tests the
		/// whole SearchText against both full names.
		/// </summary>
		public bool IsMatching(TypeSelectorItemViewModel description)
		{
			if (SearchMode == SearchMode.TypeSearch)
			{
				return description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.InvariantCultureIgnoreCase) != -1;
			}
			if (description.FullName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				return true;
			}
			return description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1;
		}

		public override string ToString()
		{
			return SearchText;
		}
	}
}
