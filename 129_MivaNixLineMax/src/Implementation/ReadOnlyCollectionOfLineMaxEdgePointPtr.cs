namespace MivaNix.LineMax.Implementation
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Collections.Generic;

    /// <summary>
    /// A read-only collection of LineMaxEdgePoint
    /// </summary>
    public abstract class ReadOnlyCollectionOfLineMaxEdgePointPtr : Cognex.Rbbt.IReadOnlyCollection<LineMaxEdgePoint>, System.Collections.Generic.IReadOnlyList<LineMaxEdgePoint>
    {

        /// <inheritdoc/>
        public abstract IInteropHandle Handle { get; }

        /// <inheritdoc/>
        public abstract int Count { get; }

        /// <inheritdoc/>
        public abstract LineMaxEdgePoint GetItem(int index);

        /// <inheritdoc/>
        public abstract void CopyTo(LineMaxEdgePoint[] array, int arrayIndex);

        /// <inheritdoc/>
        public abstract IEnumerator<LineMaxEdgePoint> GetEnumerator();

        /// <inheritdoc/>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        => GetEnumerator();

        /// <inheritdoc/>
        public abstract LineMaxEdgePoint this[int index] { get; }
    }
}
