/*
 * Event data raised after a replacement: the search result that was replaced, the value that took
 * its place, and its index in the collection.
 */
using System;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public class ReplacedEventArgs<T> : EventArgs
    {
        private readonly ReplaceableSearchResult<T> _searchResult;
        private readonly T _newValue;
        private readonly int _indexInCollection;

        /// <summary>
        /// The values are stored as given, with no null or range checks on any argument.
        /// </summary>
        public ReplacedEventArgs(ReplaceableSearchResult<T> searchResult, T newValue, int indexInCollection)
        {
            _searchResult = searchResult;
            _newValue = newValue;
            _indexInCollection = indexInCollection;
        }

        public ReplaceableSearchResult<T> SearchResult
        {
            get { return _searchResult; }
        }

        public T NewValue
        {
            get { return _newValue; }
        }

        public int IndexInCollection
        {
            get { return _indexInCollection; }
        }
    }
}
