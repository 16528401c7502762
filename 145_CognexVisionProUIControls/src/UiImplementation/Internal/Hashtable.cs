using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionProUI.Implementation.Internal
{
    public delegate void ClearingEventHandler(object sender, ClearingEventArgs e);

    public delegate void AddedEventHandler(object sender, AddedEventArgs e);

    public delegate void RemovedEventHandler(object sender, RemovedEventArgs e);

    public delegate void ReplacedEventHandler(object sender, ReplacedEventArgs e);

    /// <summary>
    /// The hashtable's event arguments: those of part 209's CogHashtable under the names the UI library uses.
    /// </summary>
    public class ClearingEventArgs : CogClearingEventArgs
    {
    }

    public class AddedEventArgs : CogAddedEventArgs
    {
        public AddedEventArgs(object key, object item) : base(key, item)
        {
        }
    }

    public class RemovedEventArgs : CogRemovedEventArgs
    {
        public RemovedEventArgs(object key, object item) : base(key, item)
        {
        }
    }

    public class ReplacedEventArgs : CogReplacedEventArgs
    {
        public ReplacedEventArgs(object key, object newItem, object oldItem) : base(key, newItem, oldItem)
        {
        }
    }

    /// <summary>
    /// A hashtable that tells of each change: clearing (which a handler may cancel), cleared, added, removed, replaced.
    /// </summary>
    public class Hashtable : System.Collections.Hashtable
    {
        public event ClearingEventHandler Clearing;

        public event EventHandler Cleared;

        public event AddedEventHandler Added;

        public event RemovedEventHandler Removed;

        public event ReplacedEventHandler Replaced;

        public override void Add(object key, object value)
        {
            base.Add(key, value);
            if (Added != null)
                Added(this, new AddedEventArgs(key, value));
        }

        public override void Clear()
        {
            ClearingEventArgs e = new ClearingEventArgs();
            if (Clearing != null)
                Clearing(this, e);
            if (!e.Cancel && Count > 0)
            {
                base.Clear();
                if (Cleared != null)
                    Cleared(this, EventArgs.Empty);
            }
        }

        public override void Remove(object key)
        {
            if (!ContainsKey(key))
                return;
            object item = base[key];
            base.Remove(key);
            if (Removed != null)
                Removed(this, new RemovedEventArgs(key, item));
        }

        public override object this[object key]
        {
            get { return base[key]; }
            set
            {
                if (!ContainsKey(key))
                {
                    Add(key, value);
                    return;
                }
                object oldItem = base[key];
                base[key] = value;
                if (Replaced != null)
                    Replaced(this, new ReplacedEventArgs(key, value, oldItem));
            }
        }
    }
}
