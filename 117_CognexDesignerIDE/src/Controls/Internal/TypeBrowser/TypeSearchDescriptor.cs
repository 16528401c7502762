/*
 * Splits a search pattern into an optional namespace part and a type-name part, then uses them to
 * filter and rank TypeSelectorItemViewModel entries. IsMatching decides whether an entry is shown
 * at all, and GetDistance gives a score where lower means closer and int.MaxValue means no match.
 * Distance turns that score into an int for sorting. All state is fixed in the constructor, so an
 * instance is read-only after construction.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
	class TypeSearchDescriptor
	{
		SearchMode searchMode;
		string searchText;
		string possibleTypeName;
		string typeNamespace;

		/// <summary>
		/// Example: "Foo.Bar" with IncludeNamespace allowed gives Namespace "Foo" and
		/// PossibleTypeName "Bar", splitting at the last dot. Without that flag, or with no dot,
		/// the whole pattern becomes the type name. SearchText always keeps the full pattern.
		/// </summary>
		public TypeSearchDescriptor(string searchPattern, SearchMode allowedSearchMode = SearchMode.NotDefined)
		{
			PossibleTypeName = "";
			Namespace = "";
			SearchText = searchPattern;
			int splitIndex = searchPattern.LastIndexOf('.');

			if (splitIndex == -1 || allowedSearchMode.HasFlag(SearchMode.IncludeNamespace) == false)
			{
				PossibleTypeName = searchPattern;
				SearchMode = SearchMode.TypeSearch;
				return;
			}

			PossibleTypeName = searchPattern.Substring(splitIndex + 1);
			Namespace = searchPattern.Remove(splitIndex);
			this.SearchMode = SearchMode.IncludeNamespace;
		}

		public SearchMode SearchMode
		{
			get
			{
				return searchMode;
			}
			private set
			{
				searchMode = value;
			}
		}

		public string SearchText
		{
			get
			{
				return searchText;
			}
			private set
			{
				searchText = value;
			}
		}

		public string PossibleTypeName
		{
			get
			{
				return possibleTypeName;
			}
			private set
			{
				possibleTypeName = value;
			}
		}

		public string Namespace
		{
			get
			{
				return typeNamespace;
			}
			private set
			{
				typeNamespace = value;
			}
		}

		public override string ToString()
		{
			return SearchText;
		}

		public bool IsMatching(TypeSelectorItemViewModel description)
		{
			// Type mode matches the type-name part anywhere in the resolved name, ignoring case.
			// Namespace mode matches the whole pattern against either full name instead.
			if (this.SearchMode == SearchMode.TypeSearch)
			{
				return description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.InvariantCultureIgnoreCase) != -1;
			}

			return description.FullName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1
				|| description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1;
		}

		/// <summary>
		/// Returns the distance between the description and the SearchDescriptor, scaled by 1000
		/// </summary>
		internal int Distance(TypeSelectorItemViewModel description)
		{
			// Scaling keeps the fractional length tie-breaker once truncated to int, e.g. 2.005
			// becomes 2005; results too large for an int are clamped to int.MaxValue.
			double distance = GetDistance(description) * 1000;
			return distance >= int.MaxValue ? int.MaxValue : (int)distance;
		}
		/// <summary>
		/// Returns the shortest distance between the description and the SearchDescriptor in characters in explorerType
		/// </summary>
		public double GetDistance(TypeSelectorItemViewModel description)
		{
			// A null entry gets the largest score, so it sorts last.
			if (description == null)
			{
				return int.MaxValue;
			}

			switch (SearchMode)
			{
				case SearchMode.TypeSearch:
					{
						// The match position is the main score, and the length difference divided
						// by 1000 breaks ties. Example: "List" scores 0 against "List" and 5.005
						// against "ArrayList".
						int distanceSpecific = description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.OrdinalIgnoreCase);

						if (distanceSpecific >= 0)
						{
							double normalizedDistanceSpecific = Math.Abs(description.ResolvedTypeName.Length - SearchText.Length) / 1000.0;
							return distanceSpecific + normalizedDistanceSpecific;
						}

						return int.MaxValue;
					}
				case SearchMode.IncludeNamespace:
					{
						// These two checks are case-sensitive. An entry that passes both scores
						// below 1, so it ranks ahead of the fallback scores.
						if (description.Namespace.EndsWith(Namespace))
						{
							if (description.ResolvedTypeName.StartsWith(PossibleTypeName))
							{
								double normalizedDistanceSpecific = Math.Abs(description.ResolvedTypeName.Length - PossibleTypeName.Length) / 1000.0;
								return normalizedDistanceSpecific;
							}
						}

						// Fallback score: the gap between the last dot in FullName and the match
						// index. For example, FullName "A.B.Foo" with a match at 2 gives 1. When
						// there is no match, IndexOf returns -1.
						int distance = description.FullName.LastIndexOf('.');
						int distanceSpecific = description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase);
						return Math.Abs(distance - distanceSpecific);
					}
				default:
					return int.MaxValue;
			}
		}
	}
}
