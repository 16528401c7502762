/*
 * A search result that also carries the ReplaceMethod used to replace its match; the base
 * constructor rejects a null match.
 */
using Cognex.Designer.Core.Utilities;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public class ReplaceableSearchResult<T> : SearchResult<T>
    {
        private readonly ReplaceMethod<T> _replaceMethod;

        public ReplaceableSearchResult(T matchingObject, ReplaceMethod<T> replaceMethod) : base(matchingObject)
        {
            _replaceMethod = replaceMethod;
        }

        public ReplaceMethod<T> ReplaceMethod
        {
            get { return _replaceMethod; }
        }
    }
}
