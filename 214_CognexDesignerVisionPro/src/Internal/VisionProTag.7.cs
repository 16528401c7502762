/*
 * Exposes one named property of a VisionPro object as a tag through a CogPropertyWatcher. Update
 * rebinds the tag to a new subject: it moves the Changed handler from the old watcher to a new
 * one, and refreshes the read-only flag and data type from the property descriptor. It then raises
 * a value change with the current value. Reads and writes pass through the watcher. When the
 * watcher is disconnected, reads log a debug message and return null converted to the data type.
 */
using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal
{
    using Cognex.VisionPro;

    /// <summary>
    /// Camera tag with support for camera owner changed
    /// </summary>
    internal partial class VisionProTag : Tag
    {
        /// <summary>
        /// Logger to use in this class.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger("$safeitemrootname$");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(object newSubject)
        {
            this.subject = newSubject;

            // Unsubscribing before the watcher is replaced stops changes on the old subject from
            // still raising value changes on this tag.
            this.propertyWatcher.Changed -= this.PropertyWatcherOnChanged;

            this.propertyWatcher = new CogPropertyWatcher(this.subject, this.propertyName);

            this.propertyWatcher.Changed += this.PropertyWatcherOnChanged;

            this.isReadOnly = this.propertyWatcher.PropertyDescriptor.IsReadOnly;

            // dataType is set before the notification below because the disconnected branch of
            // GetTagValue converts null to it.
            this.dataType = this.propertyWatcher.PropertyDescriptor.PropertyType;

            this.RaiseValueChange(this.GetTagValue());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetDataType()
        {
            return this.dataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsConnected()
        {
            return this.propertyWatcher.IsConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsReadOnly()
        {
            return this.isReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetTagValue()
        {
            if (this.propertyWatcher.IsConnected)
            {
                return this.propertyWatcher.Value;
            }

            Logger.Debug(string.Format(SR.TagNotConnected, this.Handle.Name));

            return ConvertEx.ChangeType(null, this.dataType, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTagValue(object value)
        {
            this.propertyWatcher.Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PropertyWatcherOnChanged(object o, CogChangedEventArgs p)
        {
            var subject = this.propertyWatcher.Value;

            this.RaiseValueChange(subject);
        }
    }
}
