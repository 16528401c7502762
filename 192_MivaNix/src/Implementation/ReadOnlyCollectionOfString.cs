/*
 * Declares an abstract read-only list of strings reached through an interop handle; a subclass
 * supplies the count, indexed access, copying and enumeration. The non-generic enumerator here
 * forwards to the generic one, so untyped and typed enumeration give the same sequence.
 */
namespace MivaNix.Implementation
{
    using System.Collections;
    using System.Collections.Generic;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public abstract class ReadOnlyCollectionOfstring :
        Cognex.Rbbt.IReadOnlyCollection<string>,
        System.Collections.Generic.IReadOnlyList<string>,
        System.Collections.Generic.IEnumerable<string>,
        System.Collections.IEnumerable,
        System.Collections.Generic.IReadOnlyCollection<string>
    {
        public abstract IInteropHandle Handle { get; }

        public abstract int Count { get; }

        public abstract string GetItem(int index);

        public abstract void CopyTo(string[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<string> GetEnumerator();

        public abstract string this[int index] { get; }

        #region IReadOnlyList

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        protected ReadOnlyCollectionOfstring()
        {
        }
    }
}
