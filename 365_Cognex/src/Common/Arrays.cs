/*
 * Shares one cached zero-length array per element type T.
 */
namespace Cognex.Common
{
    public static class Arrays<T>
    {
        public static readonly T[] Empty = new T[0];
    }
}
