using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// This tag provides access to a VisionPro applications's value or property.
    /// </summary>
    internal partial class VisionProTag : Tag
    {
        /// <summary>
        /// Updates the tag with the new subject.
        /// </summary>
        /// <param name="newSubject">The new subject for the VisionPro tag</param>
        public void Update(object newSubject)
        {
            // The subject is stored before the watcher is rebuilt, because the new watcher is
            // created against it.
            subject = newSubject;

            // Detach from the old watcher first so that only the new watcher's changes are
            // reported.
            propertyWatcher.Changed -= OnValueChange;

            // A fresh watcher is built for the same address on the new subject; the old one is not
            // reused.
            propertyWatcher = new CogPropertyWatcher(subject, address);

            propertyWatcher.Changed += OnValueChange;

            // Read-only state and data type come from the newly watched property, so they follow
            // the subject.
            isPropertyReadOnly = propertyWatcher.PropertyDescriptor.IsReadOnly;
            tagDataType = propertyWatcher.PropertyDescriptor.PropertyType;

            // Listeners get the value under the new subject at once, without waiting for a change
            // event.
            RaiseValueChange(GetTagValue());
        }

        /// <summary>
        /// Gets the data type of the tag.
        /// </summary>
        /// <returns>The data type of the tag.</returns>
        protected override Type GetDataType()
        {
            return tagDataType;
        }

        /// <summary>
        /// Gets a value indicating whether the watched property is connected.
        /// </summary>
        protected override bool GetIsConnected()
        {
            return propertyWatcher.IsConnected;
        }

        /// <summary>
        /// Gets a value indicating whether the watched property is read only.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return isPropertyReadOnly;
        }

        /// <summary>
        /// Gets the value of the tag.
        /// </summary>
        /// <returns>The value of the tag.</returns>
        protected override object GetTagValue()
        {
            if (propertyWatcher.IsConnected)
                return propertyWatcher.Value;
            // The log message text is kept exactly as it stands.
            Log.Debug($"usElp.{this.Handle.Name}.");
            // When disconnected, null is converted to the tag's data type, so readers get that
            // type's default value and not a bare null.
            return ConvertEx.ChangeType(null, tagDataType, null, true);
        }

        /// <summary>
        /// Handles the changes in the watched properties
        /// </summary>
        /// <param name="o"></param>
        /// <param name="p"></param>
        private void OnValueChange(object o, CogChangedEventArgs p)
        {
            Object value = propertyWatcher.Value;
            RaiseValueChange(value);
        }

        /// <summary>
        /// Sets the value of the tag.
        /// </summary>
        /// <param name="value">The new value of the tag.</param>
        protected override void SetTagValue(object value)
        {
            propertyWatcher.Value = value;
        }

        /// <summary>
        /// Logger for the tag.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(nameof(VisionProTag));

        /// <summary>
        /// The actual vision pro tag for the property
        /// </summary>
        private CogPropertyWatcher propertyWatcher;
        /// <summary>
        /// This stays true until Update reads the property descriptor, so a tag that was never
        /// updated cannot be written.
        /// </summary>
        private Boolean isPropertyReadOnly = true;
        Type tagDataType = null;
        /// <summary>
        /// The subject of the Vision Pro tag
        /// </summary>
        private object subject;
    }
}
