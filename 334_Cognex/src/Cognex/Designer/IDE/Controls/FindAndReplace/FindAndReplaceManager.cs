using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// Provides implementations of Find, Find Next, Replace and Replace All functionality.
    /// Use this to simplify the process of adding Find and Replace functionality
    /// </summary>
    /// <typeparam name="T">The type of the collection that you want to search over</typeparam>
    public class FindAndReplaceManager<T> : IFindAndReplaceManager
    {
        #region Private Members

        /// <summary>
        /// Not readonly because Refresh can replace the collection being searched.
        /// </summary>
        private IEnumerable<T> collection;

        /// <summary>
        /// The object to use in order to do the search
        /// </summary>
        private readonly IFindAndReplaceSearcher<T> searcher;
        /// <summary>
        /// The last string that was searched for
        /// </summary>
        private string lastSearch;
        /// <summary>
        /// The current index that is searched on
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// The AllMatches found for the last search
        /// </summary>
        private List<SearchMatch> matches;

        private delegate int IndexMapper (int i);
        #endregion

        #region Public Members/Events
        /// <summary>
        /// Gets the current set of AllMatches, will only be updated after a search
        /// </summary>
        public IEnumerable<SearchResult<T>> SearchResults
        {
            get { return matches?.Select(p => p.GetSearchResult()) ?? Enumerable.Empty<SearchResult<T>>(); }
        }

        /// <summary>
        /// Event fired when the search move to the next member
        /// </summary>
        public event EventHandler<FindMovedEventArgs<T>> OnNext;

        /// <summary>
        /// Event fired when a replacement occurs due to a Replace call
        /// </summary>
        public event EventHandler<ReplacedEventArgs<T>> OnReplaced;

        private readonly bool isReplaceSupported;
        /// <summary>
        /// Generic implementation of Find
        /// </summary>
        /// <param name="collection">The collection to search over</param>
        /// <param name="search">The search object to use</param>
        /// <param name="isReplaceSupported">Indicates whether the manager allows searching and replacing or just searching</param>
        public FindAndReplaceManager(IEnumerable<T> collection, IFindAndReplaceSearcher<T> search, bool isReplaceSupported = true)
        {
            this.collection = collection;
            searcher = search;
            this.isReplaceSupported = isReplaceSupported;
        }

        /// <summary>
        /// Indicates if replace capabilities are supported
        /// </summary>
        public bool IsReplaceSupported
        {
            get { return isReplaceSupported; }
        }

        /// <summary>
        /// Method that will conduct the search to make sure that the given collection has
        /// some set of AllMatches.
        /// </summary>
        /// <param name="str">The string to search for</param>
        /// <returns>Determine if any matches occured</returns>
        public bool Find(string str)
        {
            // Find always clears the selection and leaves matches as an empty list, never null,
            // even when the search text is empty.
            selectedIndex = -1;
            lastSearch = str;
            matches = new List<SearchMatch>();
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Only an IList<T> gives each item a stable position, so matches in any other
            // collection carry -1 as their index.
            IndexMapper indexer = collection is IList<T> ? (IndexMapper)(i => i) : (i => -1);
            var currentIndex = 0;
            foreach (var o in collection)
            {
                var p = searcher.Search(o, str);
                // Reuse the result if it is already an array, so the searcher's sequence is
                // enumerated only once.
                var arrResults = p as ISearchResult<T>[] ?? p.ToArray();
                if (arrResults.Any())
                {
                    // Only SearchResult<T> instances are kept; any other ISearchResult<T> returned
                    // by the searcher is dropped.
                    var found = arrResults.OfType<SearchResult<T>>().Select(r => new SearchMatch(r, indexer(currentIndex)));
                    matches.AddRange(found);
                }
                currentIndex++;
            }
            return matches.Any();
        }

        private class SearchMatch
        {
            private SearchResult<T> searchResult;
            private int index;

            public SearchMatch(SearchResult<T> result, int matchIndex)
            {
                SetSearchResult(result);
                SetIndex(matchIndex);
            }

            public SearchResult<T> GetSearchResult()
            {
                return searchResult;
            }

            private void SetSearchResult(SearchResult<T> d)
            {
                searchResult = d;
            }

            public int GetIndex()
            {
                return index;
            }

            private void SetIndex(int d)
            {
                index = d;
            }
        }

        /// <summary>
        /// Moves to the Next match that is available.  If past the last match,
        /// wraps around to the first one
        /// </summary>
        /// <returns>Whether a match was selected</returns>
        public bool Next()
        {
            // Before any non-empty search, Next returns false and raises no event.
            if (string.IsNullOrEmpty(lastSearch))
            {
                return false;
            }
            // From the initial -1, the first Next selects position 0.
            return MoveTo(selectedIndex + 1);
        }

        /// <summary>
        /// This method provides the basic replace functionality.  It will replace the currently selected
        /// field with the text that is provided
        /// </summary>
        /// <param name="replaceTo">The string to replace with</param>
        public void Replace(string replaceTo)
        {
            if (!IsReplaceSupported)
            {
                throw new NotSupportedException(LocalizableResources.FS + LocalizableResources.kw);
            }
            if (replaceTo == null)
            {
                replaceTo = string.Empty;
            }
            if (matches == null || !matches.Any())
            {
                return;
            }
            // With nothing selected yet, the first Replace only selects the first match and
            // replaces nothing.
            if (selectedIndex < 0)
            {
                Next();
                return;
            }

            var results = matches.Count;
            var i = selectedIndex;
            if (matches[i].GetSearchResult() is ReplaceableSearchResult<T> o && o.ReplaceMethod != null)
            {
                var replacedObject = o.ReplaceMethod(replaceTo, collection, o.MatchingObject, matches[i].GetIndex());
                OnReplaced?.Invoke(this, new ReplacedEventArgs<T>(o, replacedObject, matches[i].GetIndex()));
            }
            // Find resets selectedIndex to -1, so the saved position i is what restores the
            // selection.
            Find(lastSearch);
            // If the replacement did not remove the current match, step past it. If it did, the
            // same position already holds the following match. With 5 matches and position 2
            // selected, a removal leaves 4 and position 2 is the former third match. With no
            // removal, the selection moves to position 3.
            if (results == matches.Count)
            {
                i += 1;
            }
            MoveTo(i);
        }
        /// <summary>
        /// This method can be called when the "Replace All" button is selected.  It will
        /// replace all of the items found with the search method
        /// </summary>
        /// <param name="replaceTo">String to replace with</param>
        public void ReplaceAll(string replaceTo)
        {
            if (!IsReplaceSupported)
            {
                throw new NotSupportedException(LocalizableResources.FS + LocalizableResources.ZS);
            }
            if (matches == null)
            {
                return;
            }
            foreach (var match in matches.Where(p => p.GetSearchResult() is ReplaceableSearchResult<T>))
            {
                if (match.GetSearchResult() is ReplaceableSearchResult<T> s && s.ReplaceMethod != null)
                {
                    var o = s.ReplaceMethod(replaceTo, collection, match.GetSearchResult().MatchingObject, match.GetIndex());
                    OnReplaced?.Invoke(this, new ReplacedEventArgs<T>(s, o, match.GetIndex()));
                }
            }
            // Re-run the search so the remaining matches reflect the replaced data.
            Find(lastSearch);
            // After Replace All nothing is selected, which is signalled with NoResult and index
            // -1.
            OnOnNext(new FindMovedEventArgs<T>(new NoResult<T>(), -1));
        }

        #region Refresh
        /// <summary>
        /// Method that will conduct the search again for the current string and
        /// a given collection.
        /// </summary>
        /// <param name="newCollection">The new collection of objects to search over</param>
        public void Refresh(IEnumerable<T> newCollection)
        {
            if (newCollection != null)
            {
                // Swapping the collection re-runs the search but does not restore the previous
                // selection.
                collection = newCollection;
                Find(lastSearch);
                return;
            }
            // A null collection keeps the current one and refreshes with selection preserved.
            Refresh();
        }
        /// <summary>
        /// Method that will conduct the search again for the current string and
        /// the current Selection.
        /// </summary>
        public void Refresh()
        {
            if (string.IsNullOrEmpty(lastSearch))
            {
                return;
            }
            // Remember the selected result so it can be found again after Find resets the
            // selection.
            SearchResult<T> currentSelection = null;
            if (selectedIndex >= 0 && selectedIndex < matches.Count)
            {
                currentSelection = matches[selectedIndex].GetSearchResult();
            }
            Find(lastSearch);
            IEnumerable<SearchMatch> source = from p in matches
                                              where p.GetSearchResult().Equals(currentSelection)
                                              select p;
            // If the previous selection is no longer among the matches, the selection stays at -1.
            if (source.Any())
            {
                selectedIndex = matches.IndexOf(source.First());
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Protected event function for notifying the system that the next item has been selected.
        /// </summary>
        /// <param name="e">The details of the newly selected match</param>
        protected virtual void OnOnNext(FindMovedEventArgs<T> e)
        {
            OnNext?.Invoke(this, e);
        }

        private bool MoveTo(int d)
        {
            // selectedIndex is assigned before the range checks, so it never stays out of range
            // once MoveTo returns.
            selectedIndex = d;
            if (matches.Count == 0)
            {
                selectedIndex = -1;
                return false;
            }
            // Out-of-range positions wrap to the first match. With 4 matches, moving to 4 selects
            // 0.
            if (d < 0 || d >= matches.Count)
            {
                selectedIndex = 0;
            }
            SearchResult<T> searchResult = matches[selectedIndex].GetSearchResult();
            if (searchResult != null)
            {
                Action action = searchResult.Selector;
                if (action != null)
                {
                    action();
                }
            }
            // Listeners are notified even when the result has no Selector action.
            OnOnNext(new FindMovedEventArgs<T>(matches[selectedIndex].GetSearchResult(), matches[selectedIndex].GetIndex()));
            return true;
        }
    }
}
