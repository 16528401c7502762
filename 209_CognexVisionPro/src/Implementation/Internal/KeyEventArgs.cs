/*
 * Event-argument types for changes to keyed collections. The abstract bases stack their data: Key,
 * then Key plus Item, then Key, Item and OldItem, all fixed at construction. Each cancelable
 * "-ing" class derives from its "-ed" counterpart and adds only a settable Cancel flag. So one
 * instance can be passed to the before handler and, if not canceled, to the after handler, as
 * CogHashtable does.
 */
using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    public abstract class CogKeyEventArgs : EventArgs
    {
        readonly object _key;

        protected CogKeyEventArgs(object key)
        {
            _key = key;
        }

        public object Key
        {
            get { return _key; }
        }
    }

    public abstract class CogKeyValuePairEventArgs : CogKeyEventArgs
    {
        readonly object _item;

        protected CogKeyValuePairEventArgs(object key, object item)
            : base(key)
        {
            _item = item;
        }

        public object Item
        {
            get { return _item; }
        }
    }

    public abstract class CogKeyValueValueSetEventArgs : CogKeyValuePairEventArgs
    {
        readonly object _oldItem;

        /// <summary>
        /// The new value is stored as Item through the base constructor. Only the previous value is
        /// kept here, as OldItem.
        /// </summary>
        protected CogKeyValueValueSetEventArgs(object key, object newItem, object oldItem)
            : base(key, newItem)
        {
            _oldItem = oldItem;
        }

        public object OldItem
        {
            get { return _oldItem; }
        }
    }

    /// <summary>
    /// Carries no key or item, since clearing affects the whole collection, only the Cancel flag.
    /// </summary>
    public class CogClearingEventArgs : EventArgs, ICogCancelEventArgs
    {
        bool _cancel;

        public CogClearingEventArgs() : this(false) {}

        public CogClearingEventArgs(bool cancel)
        {
            _cancel = cancel;
        }

        public bool Cancel
        {
            set { _cancel = value; }
            get { return _cancel; }
        }
    }

    public class CogAddedEventArgs : CogKeyValuePairEventArgs
    {
        public CogAddedEventArgs(object key, object item)
            : base(key, item)
        {
        }
    }

    public class CogAddingEventArgs : CogAddedEventArgs, ICogCancelEventArgs
    {
        bool _cancel;

        /// <summary>
        /// Chains to the three-argument constructor with cancel set to false, so the add goes ahead
        /// unless a handler sets Cancel.
        /// </summary>
        public CogAddingEventArgs(object key, object item) : this(key, item, false) {}

        public CogAddingEventArgs(object key, object item, bool cancel)
            : base(key, item)
        {
            _cancel = cancel;
        }

        /// <summary>
        /// Read back after the handlers run. Any handler setting it to true stops the add, but a
        /// later handler on the same instance can set it back to false, because the last write
        /// wins.
        /// </summary>
        public bool Cancel
        {
            set { _cancel = value; }
            get { return _cancel; }
        }
    }

    public class CogRemovedEventArgs : CogKeyValuePairEventArgs
    {
        public CogRemovedEventArgs(object key, object item)
            : base(key, item)
        {
        }
    }

    /// <summary>
    /// Item holds the value being removed. CogHashtable passes null for it when the key is missing.
    /// </summary>
    public class CogRemovingEventArgs : CogRemovedEventArgs, ICogCancelEventArgs
    {
        bool _cancel;

        public CogRemovingEventArgs(object key, object item)
            : this(key, item, false) {}

        public CogRemovingEventArgs(object key, object item, bool cancel)
            : base(key, item)
        {
            _cancel = cancel;
        }

        public bool Cancel
        {
            set { _cancel = value; }
            get { return _cancel; }
        }
    }

    public class CogReplacedEventArgs : CogKeyValueValueSetEventArgs
    {
        public CogReplacedEventArgs(object key, object newItem, object oldItem)
            : base(key, newItem, oldItem)
        {
        }
    }

    public class CogReplacingEventArgs : CogReplacedEventArgs, ICogCancelEventArgs
    {
        bool _cancel;

        public CogReplacingEventArgs(object key, object newItem, object oldItem)
            : this(key, newItem, oldItem, false) {}

        public CogReplacingEventArgs(object key, object newItem, object oldItem, bool cancel)
            : base(key, newItem, oldItem)
        {
            _cancel = cancel;
        }

        public bool Cancel
        {
            set { _cancel = value; }
            get { return _cancel; }
        }
    }
}
