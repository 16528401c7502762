using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Implementation.Tags.Sources
{
    /// <summary>
    /// Memory tag source whose value is loaded from the TagDB of the MemoryTagService and written
    /// back to it on every set, so it lasts across sessions.
    /// </summary>
    internal class PersistentTagSource : IMemoryTagSource
    {
        private readonly object syncRoot = new object();
        private readonly MemoryTagService memoryTagService;
        private object value;

        public PersistentTagSource(IMemoryTag tag, object defaultvalue)
        {
            this.memoryTagService = (MemoryTagService)Host.Register.GetComponent(typeof(MemoryTagService));

            // A stored entry for the tag's address and data type wins. The default is used only
            // when the store has none.
            value = this.memoryTagService.TagDB.TryGetValue(tag.Address, tag.DataType, out object val) ? val : defaultvalue;
        }

        /// <summary>
        /// Occurs immediately after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Designer.Core.Tags.ValueChangedEventArgs> HighPriorityValueChanged;

        /// <summary>
        /// Occurs after the value of a tag has been changed.
        /// </summary>
        public event EventHandler<Designer.Core.Tags.ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// Gets a value indicating whether the tag source is connected, i.e. the value can be read and be written to.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        public IMemoryTag Tag { get; set; }

        public object GetValue()
        {
            object retVal;
            lock (syncRoot)
            {
                retVal = value;
            }
            return retVal;
        }

        public void SetValue(object value)
        {
            lock (syncRoot)
            {
                // The change is taken before the overwrite. The store is written on every call,
                // even for an equal value, but events fire only on a change.
                var valChanged = !Equals(this.value, value);

                this.value = value;

                memoryTagService.TagDB.SetValue(Tag.Address, value);

                if (valChanged)
                {
                    // Unlike LocalTagSource, events are raised while syncRoot is held.
                    HighPriorityValueChanged?.Invoke(this, new Designer.Core.Tags.ValueChangedEventArgs(value));
                    LowPriorityValueChanged?.Invoke(this, new Designer.Core.Tags.ValueChangedEventArgs(value));
                    return;
                }
            }
        }

        /// <summary>
        /// Owner maps onto Tag. It must be set before SetValue, which reads Tag.Address.
        /// </summary>
        IMemoryTag IMemoryTagSource.Owner
        {
            get { return Tag; }
            set { Tag = value; }
        }
    }
}
