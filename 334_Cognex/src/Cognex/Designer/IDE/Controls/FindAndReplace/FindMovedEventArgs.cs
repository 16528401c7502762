/*
 * Event data for moving to another search match: the result now reached and its index in the
 * searched collection.
 */
using System;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public class FindMovedEventArgs<T> : EventArgs
    {
        private readonly ISearchResult<T> _newValue;
        private readonly int _indexInOriginalCollection;

        public FindMovedEventArgs(ISearchResult<T> arg, int indexInCollection)
        {
            _newValue = arg;

            _indexInOriginalCollection = indexInCollection;
        }

        public ISearchResult<T> NewValue
        {
            get { return _newValue; }
        }

        public int IndexInOriginalCollection
        {
            get { return _indexInOriginalCollection; }
        }
    }
}
