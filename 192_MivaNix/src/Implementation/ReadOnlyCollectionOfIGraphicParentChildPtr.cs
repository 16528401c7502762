/*
 * Declares a read-only abstract list of IGraphicParentChild items for the library's read-only
 * collection interface and the BCL IReadOnlyList. It has no events or change suspension, and its
 * indexer has only a getter.
 */
using System.Collections.Generic;
using Cognex.Rbbt.Interop;


namespace MivaNix.Implementation
{
    public abstract class ReadOnlyCollectionOfIGraphicParentChildPtr:Cognex.Rbbt.IReadOnlyCollection<IGraphicParentChild>,IReadOnlyList<IGraphicParentChild>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract IGraphicParentChild GetItem(int index);
        public abstract void CopyTo(IGraphicParentChild[] array, int arrayIndex);
        public abstract IEnumerator<IGraphicParentChild> GetEnumerator();
        /// <summary>
        /// Returns the generic enumerator, so both enumeration paths agree.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract IGraphicParentChild this[int index]
        {
            get;
        }
    }
}
