/*
 * Event argument types for changes to an indexed collection. Insert and remove carry the index and
 * value, replace carries the index with the old and new values, and move carries only the source
 * and target indices. Every property is get-only and is set once in the constructor.
 */
namespace Cognex.Rbbt
{
    #region Vector Events
    public class CollectionInsertEventArgs<T> : System.EventArgs
    {
        public CollectionInsertEventArgs(int index, T value)
        {
            Index = index;
            Value = value;
        }

        public int Index { get; }
        public T Value { get; }
    }

    public class CollectionRemoveEventArgs<T> : System.EventArgs
    {
        public CollectionRemoveEventArgs(int index, T value)
        {
            Index = index;
            Value = value;
        }

        public int Index { get; }
        public T Value { get; }
    }

    public class CollectionReplaceEventArgs<T> : System.EventArgs
    {
        public CollectionReplaceEventArgs(int index, T oldValue, T newValue)
        {
            Index = index;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int Index { get; }
        public T OldValue { get; }
        public T NewValue { get; }
    }

    /// <summary>
    /// Move is not generic because it reports positions only, not the value that was moved.
    /// </summary>
    public class CollectionMoveEventArgs : System.EventArgs
    {
        public CollectionMoveEventArgs(int fromIndex, int toIndex)
        {
            FromIndex = fromIndex;
            ToIndex = toIndex;
        }

        public int FromIndex { get; }
        public int ToIndex { get; }
    }
    #endregion
}
