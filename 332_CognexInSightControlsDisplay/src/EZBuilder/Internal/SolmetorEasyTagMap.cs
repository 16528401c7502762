using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder.Internal
{
    /// <summary>
    /// Provides a map of a <see cref="SolmetorResultSet"/>'s <see cref="SolmetorResultSet.CellTags"/> based on the cell location of the tag.
    /// </summary>
    /// <remarks>
    /// This class helps improve performance with underlying array structure vs. looping through
    /// <see cref="SolmetorResultSet.CellTags"/> where at worst-case, of every time you need to lookup
    /// the tag for a given cell location multiple times, you redundantly loop through all tags
    /// and their <see cref="SolmetorTag.CellRange"/>for *each* lookup.  The dictionary helps increase
    /// performance both by reducing redundant lookups and by more dynamically sizing the lookups
    /// (e.g.; if EasyEdit is sensor exploring 1 out of 1,000 tags, the common issue of having to
    /// loop through all 1,000-tags to lookup its value -- when only 1 tag was required to be parsed --
    /// has been significantly mitigated).
    /// </remarks>
    internal class SolmetorEasyTagMap
    {
        private readonly System.Lazy<Dictionary<SolmetorCellLocation, SolmetorEasyTagMapItem>> mTagMap;
        private readonly SolmetorResultSet mResults;

        /// <summary>
        /// The table is built lazily on the first lookup, so creating a map that is never queried
        /// costs nothing.
        /// </summary>
        public SolmetorEasyTagMap(SolmetorResultSet results)
        {
            mResults = results;
            mTagMap = new System.Lazy<Dictionary<SolmetorCellLocation, SolmetorEasyTagMapItem>>(CreateTable);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private Dictionary<SolmetorCellLocation, SolmetorEasyTagMapItem> CreateTable()
        {
            var map = new Dictionary<SolmetorCellLocation, SolmetorEasyTagMapItem>();
            // Null results, null tags or no tags give an empty map, and every lookup then returns
            // false.
            if (mResults?.CellTags?.Count > 0)
            {
                foreach (var tag in mResults.CellTags)
                {
                    var tagItem = SolmetorEasyTag.FromTag(tag);
                    // Tags that SolmetorEasyTag.FromTag cannot convert are skipped.
                    if (tagItem != null)
                    {
                        var mapItem = new SolmetorEasyTagMapItem(tagItem);
                        foreach (var cell in tag.CellRange)
                        {
                            // When tag ranges overlap, the tag enumerated last holds the cell.
                            map[cell] = mapItem;
                        }
                    }
                }
            }
            return map;
        }

        public bool TryGetItem(SolmetorCellLocation loc, out SolmetorEasyTagMapItem item)
        {
            return mTagMap.Value.TryGetValue(loc, out item);
        }
    }

    /// <summary>
    /// Helper class used for mapping location and lookup for <see cref="SolmetorCellTag"/> within <see cref="SolmetorResultSet"/>.
    /// </summary>
    internal class SolmetorEasyTagMapItem
    {
        private readonly HashSet<string> mTagNames;

        public SolmetorEasyTagMapItem(SolmetorEasyTag tag)
        {
            // Note:  Why use a HashSet<string> for w/o the ordered retained in the string[] tag.GetArray()
            //        method?  The use-case for this is to check if the tag name exists only and not index
            //        within a given location.  Q: What if a cell has ...;...;..; which one do we show? A: The
            //        last one, since that is what the user edited/wants, and this is why we use a HashSet so
            //        the we can do a "contains" check rather than retaining the parse sub-strings in order.
            mTagNames = new HashSet<string>(tag?.GetArray() ?? global::Cognex.Common.Arrays<string>.Empty);
        }

        /// <summary>
        /// Case-sensitive exact match on one tag name; an item with no names never matches.
        /// </summary>
        public bool Contains(string text) => mTagNames.Count > 0 && mTagNames.Contains(text);
    }
}
