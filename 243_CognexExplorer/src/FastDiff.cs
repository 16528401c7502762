/*
 * Computes a character-level diff of two strings as a list of Equal, Removed and Inserted pieces.
 * Compare strips the common prefix and suffix and passes the middles to CompareDifferent.
 * CompareDifferent handles an empty side or one middle containing the other, and otherwise runs
 * the grid search in CompareMyersDiff. That search splits oversized inputs by calling Compare on
 * halves, and Cleanup merges neighbouring pieces of the same kind into the final list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.Explorer
{
    public static class FastDiff
    {
        /// <summary>
        /// Throws on null input. Equal strings return a single Equal piece, even when both are
        /// empty, and that path skips Cleanup.
        /// </summary>
        public static IEnumerable<FastDiffItem> Compare(string s1, string s2, StringComparison comparison = StringComparison.CurrentCulture)
        {
            if (s1 == null) { throw new ArgumentNullException(nameof(s1)); }
            if (s2 == null) { throw new ArgumentNullException(nameof(s2)); }
            
            if (s1.Equals(s2, comparison)) { return new List<FastDiffItem>(1) { new FastDiffItem(FastDiffType.Equal, s1) }; }
            
            int prefixLength = CommonPrefixLength(s1, s2, comparison);
            // The suffix is capped so it cannot overlap the prefix in the shorter string. For "aa"
            // and "aaa" the prefix is 2 and the raw suffix is 2, but the cap is min(2 - 2, 2) = 0.
            // That leaves middles "" and "a", which become one Inserted "a".
            int suffixLength = Math.Min(Math.Min(s1.Length, s2.Length) - prefixLength, CommonSuffixLength(s1, s2, comparison));
            
            string commonPrefix = (prefixLength == 0) ? string.Empty : s1.Substring(0, prefixLength);
            string commonSuffix = (suffixLength == 0) ? string.Empty : s1.Substring(s1.Length - suffixLength);
            s1 = s1.Substring(prefixLength, s1.Length - suffixLength - prefixLength);
            s2 = s2.Substring(prefixLength, s2.Length - suffixLength - prefixLength);
            
            LinkedList<FastDiffItem> diff = CompareDifferent(s1, s2, comparison);
            
            if (prefixLength != 0) { diff.AddFirst(new FastDiffItem(FastDiffType.Equal, commonPrefix)); }
            if (suffixLength != 0) { diff.AddLast(new FastDiffItem(FastDiffType.Equal, commonSuffix)); }
            
            return Cleanup(diff);
        }

        /// <summary>
        /// Rebuilds the list so no two neighbours share a kind. Consecutive Equal pieces are
        /// joined, and between two Equal pieces all Removed text is joined into one piece placed
        /// before one joined Inserted piece. For Removed "a", Inserted "x", Removed "b", Equal "c"
        /// the result is Removed "ab", Inserted "x", Equal "c".
        /// </summary>
        private static IEnumerable<FastDiffItem> Cleanup(IEnumerable<FastDiffItem> diffs)
        {
            List<FastDiffItem> goodDiffs = new List<FastDiffItem>();
            
            FastDiffItem removed = null;
            FastDiffItem inserted = null;

            foreach (FastDiffItem diff in diffs)
            {
                switch (diff.Type)
                {
                    case FastDiffType.Equal:
                        // add collected removed and inserted first
                        if (removed != null) { goodDiffs.Add(removed); removed = null; }
                        if (inserted != null) { goodDiffs.Add(inserted); inserted = null; }

                        // add this equal diff or merge it with previous equal diff
                        if (goodDiffs.Count > 0 && goodDiffs[goodDiffs.Count - 1].Type == FastDiffType.Equal)
                        {
                            string prevText = goodDiffs[goodDiffs.Count - 1].Text;
                            goodDiffs.RemoveAt(goodDiffs.Count - 1);
                            goodDiffs.Add(new FastDiffItem(FastDiffType.Equal, prevText + diff.Text));
                        }
                        else
                        {
                            goodDiffs.Add(diff);
                        }
                        break;
                    case FastDiffType.Removed:
                        removed = (removed != null) ? new FastDiffItem(FastDiffType.Removed, removed.Text + diff.Text) : diff;
                        break;
                    case FastDiffType.Inserted:
                        inserted = (inserted != null) ? new FastDiffItem(FastDiffType.Inserted, inserted.Text + diff.Text) : diff;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // add any stragglers
            if (removed != null) { goodDiffs.Add(removed); }
            if (inserted != null) { goodDiffs.Add(inserted); }

            return goodDiffs;
        }
        
        /// <summary>
        /// An empty side gives one Inserted or Removed piece, and two empty sides give an empty
        /// list. When the shorter string occurs in the longer one, the result is optional leading
        /// text, the shorter string as Equal, then optional trailing text. The extra text is
        /// Removed if s1 is the longer string and Inserted otherwise.
        /// </summary>
        private static LinkedList<FastDiffItem> CompareDifferent(string s1, string s2, StringComparison comparison)
        {
            LinkedList<FastDiffItem> empty = new LinkedList<FastDiffItem>();
            
            // handle the 2 trivial edge cases where one string is empty...
            if (string.IsNullOrEmpty(s1))
            {
                if (!string.IsNullOrEmpty(s2)) { empty.AddLast(new FastDiffItem(FastDiffType.Inserted, s2)); }
                return empty;
            }
            if (string.IsNullOrEmpty(s2))
            {
                empty.AddLast(new FastDiffItem(FastDiffType.Removed, s1));
                return empty;
            }
            
            // determine which string is longer...
            bool s1GTEs2 = s1.Length >= s2.Length;
            
            // optimization - if one string contains the other one the result is very simple
            string shortString = s1GTEs2 ? s2 : s1;
            string longString = s1GTEs2 ? s1 : s2;
            int shortLength = shortString.Length;
            int longLength = longString.Length;
            int startPos = longString.IndexOf(shortString, comparison);
            // With a culture-sensitive comparison, IndexOf can match a stretch whose length
            // differs from the shorter string. The same-length substring is therefore compared
            // again before the simple split is used.
            if (startPos == -1 || startPos + shortLength > longLength || !string.Equals(longString.Substring(startPos, shortLength), shortString, comparison)) { return CompareMyersDiff(s1, s2, comparison); } // not found as a same-length stretch, we have to do it the hard way
            if (startPos != 0)
            {
                // found with text before
                empty.AddLast(new FastDiffItem(s1GTEs2 ? FastDiffType.Removed : FastDiffType.Inserted, longString.Substring(0, startPos)));
            }
            empty.AddLast(new FastDiffItem(FastDiffType.Equal, shortString));
            if (startPos + shortLength != longLength)
            {
                // found with text after
                empty.AddLast(new FastDiffItem(s1GTEs2 ? FastDiffType.Removed : FastDiffType.Inserted, longString.Substring(startPos + shortLength, longLength - (startPos + shortLength))));
            }
            return empty;
        }

        /// <summary>
        /// Searches a grid where point (x, y) means x characters of s1 and y of s2 consumed. A
        /// point's first dequeue fixes the move that reached it. Diagonal Equal moves go to the
        /// front of the queue and Removed/Inserted moves to the back, so matches are followed
        /// first. From (s1Length, s2Length), the recorded moves are walked back into one piece per
        /// character.
        /// </summary>
        private static LinkedList<FastDiffItem> CompareMyersDiff(string s1, string s2, StringComparison comparison)
        {
            LinkedList<FastDiffItem> diffItems;

            int s1Length = s1.Length, s2Length = s2.Length;

            // Check if we can run this without enormous memory allocation:
            const long ONE_GIBIBYTE = 1L << 30;
            // This estimate is checked against one gibibyte before the two
            // (s1Length+1)×(s2Length+1) arrays are allocated. For 1,000 and 1,000 characters it is
            // 2,000,000 + 27,000 = 2,027,000, well under 1 << 30 = 1,073,741,824.
            long memory = (long)s1Length * s2Length * 2 + 27L * Math.Max(s1Length, s2Length);
            if (memory > ONE_GIBIBYTE)
            {
                // Splitting needs both strings to have at least 16 characters; each half is diffed
                // through Compare, and the two results are joined in order. Otherwise the whole of
                // s1 is Removed and the whole of s2 Inserted.
                if (s1Length >= 16 && s2Length >= 16)
                {
                    // Break the problem in half and call this algorithm on each half of each string:
                    int s1Half = s1Length / 2, s2Half = s2Length / 2;
                    LinkedList<FastDiffItem> diffs1 = new LinkedList<FastDiffItem>(Compare(s1.Substring(0, s1Half), s2.Substring(0, s2Half), comparison));
                    IEnumerable<FastDiffItem> diffs2 = Compare(s1.Substring(s1Half), s2.Substring(s2Half), comparison);
                    foreach (FastDiffItem diffs in diffs2) { diffs1.AddLast(diffs); }
                    return diffs1;
                }
                else
                {
                    // give up.
                    diffItems = new LinkedList<FastDiffItem>();
                    diffItems.AddLast(new FastDiffItem(FastDiffType.Removed, s1));
                    diffItems.AddLast(new FastDiffItem(FastDiffType.Inserted, s2));
                    return diffItems;
                }
            }

            FastDiffType[,] directions = new FastDiffType[s1Length + 1, s2Length + 1];

            bool[,] visited = new bool[s1Length + 1, s2Length + 1];

            LinkedList<Tuple<Point, FastDiffType>> unvisited = new LinkedList<Tuple<Point, FastDiffType>>();
            unvisited.AddLast(Tuple.Create(new Point(0, 0), FastDiffType.Equal));
            bool foundPath = false;
            while (unvisited.Count != 0)
            {
                Tuple<Point, FastDiffType> el = unvisited.First.Value;
                unvisited.RemoveFirst();
                Point point = el.Item1;
                if (visited[point.X, point.Y]) { continue; }
                visited[point.X, point.Y] = true;
                directions[point.X, point.Y] = el.Item2;

                if (point.X == s1Length && point.Y == s2Length)
                {
                    foundPath = true;
                    break;
                }
                if (point.X != s1Length) { unvisited.AddLast(Tuple.Create(new Point(point.X + 1, point.Y), FastDiffType.Removed)); }
                if (point.Y != s2Length) { unvisited.AddLast(Tuple.Create(new Point(point.X, point.Y + 1), FastDiffType.Inserted)); }
                if (point.X != s1Length && point.Y != s2Length && string.Equals(s1.Substring(point.X, 1), s2.Substring(point.Y, 1), comparison))
                {
                    unvisited.AddFirst(Tuple.Create(new Point(point.X + 1, point.Y + 1), FastDiffType.Equal));
                }
            }

            diffItems = new LinkedList<FastDiffItem>();
            for (Point point = new Point(s1Length, s2Length); point.X != 0 || point.Y != 0;)
            {
                FastDiffType currentDirection = directions[point.X, point.Y];
                // The stored move tells where a point was reached from. Inserted steps back in y
                // only and emits s2[y-1]. Removed steps back in x only and emits s1[x-1]. Equal
                // steps back in both and emits s1[x-1].
                Point prevPoint = new Point(point.X - (currentDirection == FastDiffType.Inserted ? 0 : 1), point.Y - (currentDirection == FastDiffType.Removed ? 0 : 1));
                diffItems.AddFirst(new FastDiffItem(currentDirection, currentDirection == FastDiffType.Inserted ? s2.Substring(prevPoint.Y, 1) : s1.Substring(prevPoint.X, 1)));
                point = prevPoint;
            }

            return diffItems;
        }

        /// <summary>
        /// Compares leading characters one at a time under the comparison, and returns the shorter
        /// length if one string is a prefix of the other.
        /// </summary>
        private static int CommonPrefixLength(string s1, string s2, StringComparison comparison)
        {
            int n = Math.Min(s1.Length, s2.Length);
            for (int i = 0; i < n; ++i)
            {
                if (!string.Equals(s1.Substring(i, 1), s2.Substring(i, 1), comparison)) { return i; }
            }
            return n;
        }
        
        /// <summary>
        /// Works like the prefix count but from the ends of both strings, so "abc" and "xbc" give
        /// 2.
        /// </summary>
        private static int CommonSuffixLength(string s1, string s2, StringComparison comparison)
        {
            int s1Length = s1.Length, s2Length = s2.Length;
            int checkLength = Math.Min(s1Length, s2Length);
            for (int i = 1; i <= checkLength; ++i)
            {
                if (!string.Equals(s1.Substring(s1Length - i, 1), s2.Substring(s2Length - i, 1), comparison)) { return i - 1; }
            }
            return checkLength;
        }
    }
    
    /// <summary>
    /// One piece of a diff: its kind and the text it covers, fixed at construction.
    /// </summary>
    public sealed class FastDiffItem
    {
        public FastDiffItem(FastDiffType type, string text)
        {
            Type = type;
            
            Text = text;
        }
        
        public FastDiffType Type { get; }
        
        public string Text { get; }
    }
}
