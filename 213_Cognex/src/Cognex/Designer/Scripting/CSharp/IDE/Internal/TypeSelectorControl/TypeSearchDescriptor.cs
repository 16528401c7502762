/*
 * Splits a type-selector search string into a type-name part and an optional namespace part, then
 * filters and scores candidate items against it. The constructor fixes SearchMode once, and
 * GetDistance and IsMatching both switch on it. Distance turns GetDistance into an int for
 * sorting, where lower is closer and int.MaxValue means no match.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public class TypeSearchDescriptor
    {
        /// <summary>
        /// searchPattern must not be null, because LastIndexOf is called on it. The pattern is
        /// split only when it contains a dot and allowedSearchMode carries IncludeNamespace;
        /// otherwise the whole pattern, dots included, is the type name.
        /// </summary>
        public TypeSearchDescriptor(string searchPattern, SearchMode allowedSearchMode = SearchMode.NotDefined)
        {
            PossibleTypeName = "";
            Namespace = "";
            SearchText = searchPattern;

            if (searchPattern.LastIndexOf('.') == -1)
            {
                PossibleTypeName = searchPattern;
                SearchMode = SearchMode.TypeSearch;

                return;
            }

            if (!allowedSearchMode.HasFlag(SearchMode.IncludeNamespace))
            {
                PossibleTypeName = searchPattern;
                SearchMode = SearchMode.TypeSearch;
                return;
            }

            // Splits at the last dot, so "System.Collections.List" gives Namespace
            // "System.Collections" and PossibleTypeName "List", and a trailing dot leaves an empty
            // type name.
            PossibleTypeName = searchPattern.Substring(searchPattern.LastIndexOf('.') + 1);
            Namespace = searchPattern.Remove(searchPattern.LastIndexOf('.'));
            SearchMode = SearchMode.IncludeNamespace;
        }

        public string Namespace { get; private set; }
        public string PossibleTypeName { get; private set; }
        public SearchMode SearchMode { get; private set; }
        public string SearchText { get; private set; }

        public int Distance(TypeSelectorItemViewModel description)
        {
            // Scaled by 1000 so the fractional length penalty survives the cast, e.g. 2.003
            // becomes 2003; results too large for an int are clamped to int.MaxValue.
            var distance = GetDistance(description) * 1000;
            return distance >= int.MaxValue ? int.MaxValue : (int)distance;
        }

        public double GetDistance(TypeSelectorItemViewModel description)
        {
            if (description == null)
            {
                return int.MaxValue;
            }

            switch (SearchMode)
            {
                case SearchMode.TypeSearch:
                    // The match position counts in whole units and the length difference in
                    // thousandths, so position dominates and length only breaks ties: "List" in
                    // "ImmutableList" scores 9 + 9/1000 = 9.009.
                    var index = description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.OrdinalIgnoreCase);
                    return index < 0
                               ? int.MaxValue
                               : Math.Abs(description.ResolvedTypeName.Length - SearchText.Length) / 1000d + index;
                case SearchMode.IncludeNamespace:
                    // These two checks are case-sensitive, unlike the fallback; passing both
                    // scores only the length difference in thousandths.
                    if (description.Namespace.EndsWith(Namespace) && description.ResolvedTypeName.StartsWith(PossibleTypeName))
                        return Math.Abs(description.ResolvedTypeName.Length - PossibleTypeName.Length) / 1000d;
                    // Fallback score is the gap between the last dot of FullName and where the
                    // whole search text starts in ResolvedFullTypeName; a missing text gives index
                    // -1.
                    var lastIndexOfDot = description.FullName.LastIndexOf('.');
                    var fromNamespaceIndex = description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase);
                    return Math.Abs(lastIndexOfDot - fromNamespaceIndex);
                default:
                    return int.MaxValue; // shouldn't happend.
            }
        }

        public bool IsMatching(TypeSelectorItemViewModel description)
        {
            switch (SearchMode)
            {
                case SearchMode.TypeSearch:
                    return !(description.ResolvedTypeName.IndexOf(PossibleTypeName, StringComparison.InvariantCultureIgnoreCase) == -1);
                default:
                    return ((description.FullName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) !=
                            -1) || (description.ResolvedFullTypeName.IndexOf(SearchText, StringComparison.InvariantCultureIgnoreCase) != -1));
            }
        }

        public override string ToString()
        {
            return SearchText;
        }
    }
}
