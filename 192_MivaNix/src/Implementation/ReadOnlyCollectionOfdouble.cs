/*
 * Declares a read-only abstract list of double values for the library's read-only interface and
 * the BCL IReadOnlyList. The getter-only indexer rules out writes, and subclasses supply the
 * handle, count, items and enumerator.
 */
using System.Collections.Generic;
using Cognex.Rbbt.Interop;


namespace MivaNix.Implementation
{
    public abstract class ReadOnlyCollectionOfdouble:Cognex.Rbbt.IReadOnlyCollection<double>,IReadOnlyList<double>
    {
        public abstract IInteropHandle Handle { get; }
        public abstract int Count { get; }
        public abstract double GetItem(int index);
        public abstract void CopyTo(double[] array, int arrayIndex);
        public abstract IEnumerator<double> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract double this[int index]
        {
            get;
        }
    }
}
