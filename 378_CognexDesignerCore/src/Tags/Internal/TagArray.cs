/*
 * Keeps a list of objects in step with host tags. Each element has a ManagedTag registered as
 * name[index], and one int tag named name.Size holds the element count. Every collection change
 * calls OnCollectionChanged, which adds or deletes tags at the end of the tag list, rewrites every
 * tag value from its element and updates the size tag, unless DisableTagUpdate is set. When a
 * tag's value changes on the host, the new value is written back into the matching element and
 * TagValueChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;


namespace Cognex.Designer.Core.Tags.Internal
{
    public class TagArray : ObservableCollection<Object>
    {
        /// <summary>
        /// One tag per element, matched by position, so tags[i] is always the tag named name[i]
        /// once ResizeTags has run.
        /// </summary>
        private readonly List<ManagedTag> tags;
        private readonly bool isReadOnly;
        private readonly string name;
        private readonly IApplicationComponent owner;
        private ManagedTag tSize;
        private bool disableTagPublishing;
        /// <summary>
        /// While true, the resize, resync and size update in publicSizePropertyChanged are skipped.
        /// This lets batch operations and nested callbacks avoid repeated work.
        /// </summary>
        private bool disableTagUpdate;
        private Type type;
        private EventHandler publicTagValueChanged;

        /// <summary>
        /// Elements get read-only tags with this overload. The size tag is registered and set to
        /// Count, which is zero here, before any element exists.
        /// </summary>
        public TagArray(IApplicationComponent owner, string name, Type type)
        {
            this.isReadOnly = true;
            this.tags = new List<ManagedTag>();
            this.owner = owner;
            this.name = name;
            this.type = type;
            this.tSize = new ManagedTag(this.owner, typeof(int), true);
            Host.Register.RegisterComponent(this.tSize, this.name + ".Size", this.owner);
            Host.Tags.AddTag(this.tSize, TagCreationOption.NotSet);
            this.tSize.UpdateValue(this.Count);
        }

        public TagArray(IApplicationComponent owner, string name, bool isReadOnly, Type type)
        {
            this.isReadOnly = isReadOnly;
            this.tags = new List<ManagedTag>();
            this.name = name;
            this.owner = owner;
            this.type = type;
            this.tSize = new ManagedTag(this.owner, typeof(int), true);
            Host.Register.RegisterComponent(this.tSize, this.name + ".Size", this.owner);
            Host.Tags.AddTag(this.tSize, TagCreationOption.NotSet);
            this.tSize.UpdateValue(this.Count);
        }

        public event System.EventHandler TagValueChanged
        {
            // Lock-free add: if another thread changed the delegate between the read and the
            // CompareExchange, the loop retries with the newer value, so no subscriber is lost.
            add
            {
                EventHandler handler;
                EventHandler expected;
                handler = this.publicTagValueChanged;
                do
                {
                    expected = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.publicTagValueChanged, (System.EventHandler)System.Delegate.Combine(expected, value), expected);
                } while ((object)handler != (object)expected);
            }
            remove
            {
                EventHandler handler;
                EventHandler expected;
                handler = this.publicTagValueChanged;
                do
                {
                    expected = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.publicTagValueChanged, (System.EventHandler)System.Delegate.Remove(expected, value), expected);
                } while ((object)handler != (object)expected);
            }
        }

        public bool DisableTagUpdate
        {
            get
            {
                return
                    this.disableTagUpdate;
            }
            set
            {
                this.disableTagUpdate = value;
                // Turning updates back on runs one catch-up pass, so changes made while they were
                // off reach the tags.
                if (!this.disableTagUpdate)
                {
                    this.publicSizePropertyChanged();
                }
            }
        }

        public bool DisableTagPublishing
        {
            get
            {
                return
                    this.disableTagPublishing;
            }
            set
            {
                this.disableTagPublishing = value;
            }
        }

        /// <summary>
        /// Hides the base indexer. Writes through a TagArray reference also push the value straight
        /// to that element's tag.
        /// </summary>
        public new object this[int index]
        {
            get
            {
                return
                    base[index];
            }
            set
            {
                base[index] = value;
                this.SetTagValue(index, value);
            }
        }

        public System.Type Type
        {
            get
            {
                return
                    this.type;
            }
            // Only tags created after this change use the new type, because AddTag reads Type each
            // time it builds a tag.
            set
            {
                this.type = value;
            }
        }

        public void AddRange(IEnumerable<object> range)
        {
            // Each Add still raises CollectionChanged for observers, but the tag work is done once
            // in finally instead of once per element.
            this.disableTagUpdate = true;
            try
            {
                foreach (object element in range)
                {
                    this.Add(element);
                }
            }
            finally
            {
                this.disableTagUpdate = false;
                this.publicSizePropertyChanged();
            }
        }

        /// <summary>
        /// Unregisters every element tag and the size tag, then empties the collection.
        /// </summary>
        public void RemoveFromRegistry()
        {
            this.disableTagUpdate = true;
            int tagCount = this.tags.Count;
            // The count is taken before the loop and index 0 is always deleted, because each
            // DeleteTag shifts the remaining tags down by one.
            for (int i = 0; i < tagCount; i++)
            {
                this.DeleteTag(0);
            }
            Host.Tags.RemoveTag(this.tSize.Handle);
            Host.Register.RemoveComponent(this.tSize);
            // Clears while updates are still disabled. Otherwise the resulting CollectionChanged
            // would run a resync for this collection after its tags are gone.
            base.Clear();
            this.disableTagUpdate = false;
        }

        protected string Name
        {
            get
            {
                return
                    this.name;
            }
        }

        protected IApplicationComponent Owner
        {
            get
            {
                return
                    this.owner;
            }
        }

        protected virtual void AddTag(int index)
        {
            ManagedTag tag = new ManagedTag(this.owner, this.Type, this.isReadOnly);
            ((IRegister)(Host.Register)).RegisterComponent(tag, this.name + "[" + index + "]", this.owner);
            Host.Tags.AddTag(tag, TagCreationOption.NotSet);
            tag.HighPriorityValueChanged += this.tag_HighPriorityValueChanged;
            this.tags.Add(tag);
        }

        protected virtual void DeleteTag(int index)
        {
            ManagedTag tag = this.tags[index];
            // The handler is detached first, so a removed tag can no longer write into the
            // collection.
            tag.HighPriorityValueChanged -= this.tag_HighPriorityValueChanged;
            ((ITagManager)(Cognex.Designer.Core.Internal.Host.Tags)).RemoveTag(tag.Handle);
            Host.Register.RemoveComponent(tag);
            this.tags.RemoveAt(index);
        }

        protected virtual int GetTagCount()
        {
            return
                this.tags.Count;
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            this.publicSizePropertyChanged();
        }

        protected virtual void SetTagValue(int index, object value)
        {
            this.tags[index].UpdateValue(value);
        }

        private void publicSizePropertyChanged()
        {
            if (this.disableTagUpdate == false)
            {
                this.ResizeTags();
                this.ReSyncTagValues();
                this.tSize.UpdateValue(this.Count);
            }
        }

        private void ReSyncTagValues()
        {
            for (int i = 0; i < base.Count; i++)
            {
                // Set for each write, so a tag change raised by SetTagValue that writes back into
                // the collection does not start a nested resize and resync.
                this.disableTagUpdate = true;
                try
                {
                    this.SetTagValue(i, this[i]);
                }
                finally
                {
                    this.disableTagUpdate = false;
                }
            }
        }

        private void ResizeTags()
        {
            // Tags are added or removed only at the end, so the names of the tags that remain stay
            // valid. For example, with 5 elements and 3 tags, AddTag(3) and AddTag(4) run. With 2
            // elements and 4 tags, DeleteTag(3) and then DeleteTag(2) run.
            if (base.Count > this.GetTagCount())
            {
                for (int tagIdx = this.GetTagCount(); tagIdx <= this.Count - 1; tagIdx++)
                {
                    this.AddTag(tagIdx);
                }
            }
            else if (base.Count < this.GetTagCount())
            {
                for (int index = this.GetTagCount() - 1; index >= base.Count; index--)
                {
                    this.DeleteTag(index);
                }
            }
        }

        private void tag_HighPriorityValueChanged(Object sender, ValueChangedEventArgs e)
        {
            // The sender's position in tags gives the element index. The value is written through
            // the base indexer, so SetTagValue is not called here directly.
            base[this.tags.IndexOf((ManagedTag)sender)] = e.CurrentValue;
            if (this.publicTagValueChanged != null)
            {
                this.publicTagValueChanged(this, e);
            }
        }
    }
}
