// This file was generated.

namespace MivaNix.Framework.Implementation
{
    using System;
    using System.Collections.Generic;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Implements a read-only collection of <see cref="ScriptCompileMessage"/> items.
    /// </summary>
    public abstract class ReadOnlyCollectionOfScriptCompileMessagePtr : Cognex.Rbbt.IReadOnlyCollection<ScriptCompileMessage>
    {
        /// <summary>
        /// Gets the interop handle for this object.
        /// </summary>
        public abstract IInteropHandle Handle { get; }

        /// <summary>
        /// Gets the count of items in the collection.
        /// </summary>
        public abstract int Count { get; }

        /// <summary>
        /// Gets an item (by reference) at a specific index.
        /// </summary>
        /// <param name="index">Index of the item to retrieve.</param>
        /// <returns>The object at index.</returns>
        public abstract ScriptCompileMessage GetItem(int index);

        /// <summary>
        /// Copies the collection to a value array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public abstract void CopyTo(ScriptCompileMessage[] array, int arrayIndex);

        /// <summary>
        /// Gets an enumerator to iterate over the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public abstract IEnumerator<ScriptCompileMessage> GetEnumerator();

        /// <summary>
        /// Gets the object (by reference) at a specific index.
        /// </summary>
        /// <param name="index">Index of the object to retrieve.</param>
        /// <returns>The object at index.</returns>
        public abstract ScriptCompileMessage this[int index] { get; }

        /// <summary>
        /// Gets an enumerator to iterate over the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // As in the editable collection, the non-generic enumerator reuses the generic one, so
            // both ways of iterating yield the same sequence.
            return GetEnumerator();
        }
    }
}
