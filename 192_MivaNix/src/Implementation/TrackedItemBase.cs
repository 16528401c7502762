using System;
using Cognex.Rbbt;

namespace MivaNix.Implementation
{
    /// <summary>
    /// Base class for the items that a tracking collection holds (tools, pins): a named item with
    /// a fixed ID and the object that owns it; a change of name can be cancelled through
    /// <see cref="NameChanging"/>.
    /// </summary>
    public abstract class TrackedItemBase : ChangedEventShareableBase, ITrackingCollectionTrackedItem
    {
        /// <summary> The item's name, unique within its collection. </summary>
        public abstract string Name { get; set; }

        /// <summary> The item's identifier, which stays when the name changes. </summary>
        public abstract string ID { get; }

        /// <summary> The object that holds this item, or null. </summary>
        public abstract IObject Parent { get; set; }

        /// <summary> Occurs before the name changes; a handler can cancel the change. </summary>
        public abstract event EventHandler<CancelChangingStringEventArgs> NameChanging;

        /// <summary> The state flag of a change of name (bit 0, as the line-max mask form reads it). </summary>
        public static class ChangedStateFlags
        {
            public const long Name = 1L;
        }
    }
}
