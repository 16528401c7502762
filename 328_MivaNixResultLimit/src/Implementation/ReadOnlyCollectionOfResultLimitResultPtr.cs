/*
 * Declares an abstract, read-only, index-addressed list of ResultLimitResult items backed by an
 * interop handle, exposed through both the Cognex.Rbbt and standard read-only interfaces.
 */
using System.Collections;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ResultLimit.Implementation
{
    public abstract class ReadOnlyCollectionOfResultLimitResultPtr :
        Cognex.Rbbt.IReadOnlyCollection<ResultLimitResult>,
        IReadOnlyList<ResultLimitResult>
    {
        public abstract IInteropHandle Handle { get; }

        public abstract int Count { get; }
        
        public abstract ResultLimitResult GetItem(int index);
        
        public abstract void CopyTo(ResultLimitResult[] array, int arrayIndex);
        
        public abstract IEnumerator<ResultLimitResult> GetEnumerator();

        /// <summary>
        /// Forwards to the abstract generic enumerator, so subclasses implement only that one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public abstract ResultLimitResult this[int index] { get; }
    }
}
