/*
 * A null-object search result whose MatchingObject is default(T); every NoResult<T> equals every
 * other and hashes to 1.
 */
namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    public sealed class NoResult<T> : ISearchResult<T>
    {
        public T MatchingObject
        {
            get { return default(T); }
        }

        public override bool Equals(object obj)
        {
            return obj is NoResult<T>;
        }

        public override int GetHashCode()
        {
            return 1;
        }
    }
}
