/*
 * Wraps a non-null matched object with an optional Selector action. Equality and hashing depend
 * only on the matched object, so two results for the same object are equal whatever their
 * Selector.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public class SearchResult<T> : ISearchResult<T>
    {
        private readonly T _matchingObject;
        private Action _selector;

        public SearchResult(T matchingObject)
        {
            // A null match throws ArgumentException; for a value-type T this check never fires.
            if(matchingObject == null)
                throw new ArgumentException("Cannot convert null to search result object");
            _matchingObject = matchingObject;
        }

        public T MatchingObject
        {
            get { return _matchingObject; }
        }

        public Action Selector
        {
            get { return _selector; }
            set
            {
                _selector = value;
            }
        }

        public override int GetHashCode()
        {
            // Equal matching objects give equal hashes, which keeps this method consistent with
            // Equals.
            return EqualityComparer<T>.Default.GetHashCode(MatchingObject)*397;
        }

        public override bool Equals(object obj)
        {
            // The as-cast also accepts subclasses, so a ReplaceableSearchResult equals a plain
            // SearchResult for the same object, while NoResult never does.
            var other = obj as SearchResult<T>;
            if (other == null)
                return false;
            return EqualityComparer<T>.Default.Equals(MatchingObject, other.MatchingObject);
        }
    }
}
