using System;
using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Internal.Services
{
    /// <summary>
    /// A local implementation of the TagValueProvider.
    /// </summary>
    public class LocalTagValueProvider : ITagValueProvider
    {
        /// <summary>
        /// Notification of tag value has changed.
        /// </summary>
        public bool NotifiesValueChange => false;

        /// <summary>
        /// List of tag value changed for the event.
        /// </summary>
        public event EventHandler<IEnumerable<string>> TagValueChanged;

        /// <summary>
        /// Gets the tag value.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The tag value</returns>
        /// <exception cref="Exception">Tag '{path}' not found.</exception>
        public object GetTagValue(string path)
        {
            // Missing paths and components that are not tags throw the same message.
            // WatchedTag.Update catches it and stores it as the value error.
            if (!Host.Register.Exists(path))
            {
                throw new Exception($"Tag '{path}' not found.");
            }
            if (!(Host.Register.GetComponent(path) is ITag tag))
            {
                throw new Exception($"Tag '{path}' not found.");
            }

            return tag.GetValue();
        }

        /// <summary>
        /// Sets the tag value.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="value">The value.</param>
        public void SetTagValue(string path, object value)
        {
            // Unlike GetTagValue, a write to a missing path or to a component that is not a tag is
            // dropped with no error.
            if (!Host.Register.Exists(path))
            {
                return;
            }

            if (Host.Register.GetComponent(path) is ITag tag)
            {
                tag.SetValue(value);
            }
        }

        /// <summary>
        /// Executes the tag value change event.
        /// </summary>
        /// <param name="tagNames"></param>
        protected virtual void OnTagValueChanged(IEnumerable<string> tagNames)
        {
            // Nothing in this class raises the event, which matches NotifiesValueChange being
            // false.
            TagValueChanged?.Invoke(this, tagNames);
        }
    }
}
