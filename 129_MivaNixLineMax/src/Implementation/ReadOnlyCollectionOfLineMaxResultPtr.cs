namespace MivaNix.LineMax.Implementation
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Collections.Generic;

    /// <summary>
    /// A read-only collection of LineMaxResult
    /// </summary>
    public abstract class ReadOnlyCollectionOfLineMaxResultPtr : Cognex.Rbbt.IReadOnlyCollection<LineMaxResult>, System.Collections.Generic.IReadOnlyList<LineMaxResult>
    {

        /// <inheritdoc/>
        public abstract IInteropHandle Handle { get; }

        /// <inheritdoc/>
        public abstract int Count { get; }

        /// <inheritdoc/>
        public abstract LineMaxResult GetItem(int index);

        /// <inheritdoc/>
        public abstract void CopyTo(LineMaxResult[] array, int arrayIndex);

        /// <inheritdoc/>
        public abstract IEnumerator<LineMaxResult> GetEnumerator();

        /// <inheritdoc/>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        => GetEnumerator();

        /// <inheritdoc/>
        public abstract LineMaxResult this[int index] { get; }
    }
}
