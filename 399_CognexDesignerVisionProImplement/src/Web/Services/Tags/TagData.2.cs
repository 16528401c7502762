/*
 * Wraps a tag so that either of its two value-change notifications is re-raised as one
 * ValueChanged event that carries only the tag's name. The constructor subscribes a single handler
 * to both tag events, and Dispose removes it from both, so forwarding continues until Dispose is
 * called.
 */
using Cognex.Designer.Core.Tags;
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    internal class TagData : IDisposable
    {
        public TagData(ITag tag)
        {
            Tag = tag;
            Tag.HighPriorityValueChanged += OnTagValueChanged;
            Tag.LowPriorityValueChanged += OnTagValueChanged;
        }

        public void Dispose()
        {
            Tag.HighPriorityValueChanged -= OnTagValueChanged;
            Tag.LowPriorityValueChanged -= OnTagValueChanged;
        }

        public event EventHandler<TagValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Null when the tag's Handle is null.
        /// </summary>
        public string Name => Tag?.Handle?.Name;

        /// <summary>
        /// The Tag Object
        /// </summary>
        public ITag Tag { get; }

        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, new TagValueChangedEventArgs { TagName = Name });
        }

        private void OnTagValueChanged(object sender, ValueChangedEventArgs e)
        {
            OnValueChanged();
        }

        internal class TagValueChangedEventArgs : EventArgs
        {
            public string TagName { get; set; }
        }
    }
}
