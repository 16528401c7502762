/*
 * Event argument types for changes to a keyed collection. An insert or remove carries the key and
 * its value, and a replace carries the key with both the old and the new value. Every property is
 * get-only and is set once in the constructor.
 */
namespace Cognex.Rbbt
{
    #region Dictionary Events
    public class DictionaryInsertEventArgs<TKey, TValue> : System.EventArgs
    {
        public DictionaryInsertEventArgs(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }
        public TValue Value { get; }
    }

    public class DictionaryRemoveEventArgs<TKey, TValue> : System.EventArgs
    {
        public DictionaryRemoveEventArgs(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }
        public TValue Value { get; }
    }

    /// <summary>
    /// Replace keeps OldValue and NewValue apart, so a handler sees both sides of the change under
    /// one key.
    /// </summary>
    public class DictionaryReplaceEventArgs<TKey, TValue> : System.EventArgs
    {
        public DictionaryReplaceEventArgs(TKey key, TValue oldValue, TValue newValue)
        {
            Key = key;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public TKey Key { get; }
        public TValue OldValue { get; }
        public TValue NewValue { get; }
    }

    #endregion
}
