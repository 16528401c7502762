/*
 * Declares an abstract, read-only, index-addressed list of ResultLimitToolToleranceStatusConstants
 * values backed by an interop handle. Subclasses supply the count, item access, copying and
 * enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ResultLimit.Implementation
{
    public abstract class ReadOnlyCollectionOfResultLimitToolToleranceStatusConstants :
        Cognex.Rbbt.IReadOnlyCollection<ResultLimitToolToleranceStatusConstants>,
        IReadOnlyList<ResultLimitToolToleranceStatusConstants>
    {
        public abstract IInteropHandle Handle { get; }

        public abstract int Count { get; }
        
        public abstract ResultLimitToolToleranceStatusConstants GetItem(int index);
        
        public abstract void CopyTo(ResultLimitToolToleranceStatusConstants[] array, int arrayIndex);
        
        public abstract IEnumerator<ResultLimitToolToleranceStatusConstants> GetEnumerator();

        /// <summary>
        /// The non-generic enumerator returns the generic one, so both enumeration paths yield the
        /// same sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public abstract ResultLimitToolToleranceStatusConstants this[int index] { get; }
    }
}
