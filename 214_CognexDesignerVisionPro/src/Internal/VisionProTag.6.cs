/*
 * Exposes one property of a VisionPro object as a tag by wrapping it in a CogPropertyWatcher.
 * Update swaps in a new subject and watcher, moves the change handler across, caches the
 * property's read-only flag and type, then raises a value change. Watcher change events re-raise
 * the current value.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal
{
    internal partial class VisionProTag : Tag
    {
        private static readonly Logger logger;

        private CogPropertyWatcher watcher;

        private object subject;

        private bool isReadOnly;

        private Type dataType;

        static VisionProTag()
        {
            logger = LogManager.GetLogger(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10250));
        }

        public void Update(object newSubject)
        {
            this.subject = newSubject;
            // Detaches from the old watcher first so it stops raising changes here; this needs a
            // watcher to exist already.
            this.watcher.Changed -= this.OnWatcherChanged;
            this.watcher = new CogPropertyWatcher(this.subject, this.Hguo4A5YC7);
            this.watcher.Changed += this.OnWatcherChanged;
            // GetIsReadOnly and GetDataType return these cached values until the next Update.
            this.isReadOnly = this.watcher.PropertyDescriptor.IsReadOnly;
            this.dataType = this.watcher.PropertyDescriptor.PropertyType;
            this.RaiseValueChange(this.GetTagValue());
        }

        protected override Type GetDataType()
        {
            return this.dataType;
        }

        protected override bool GetIsConnected()
        {
            return this.watcher.IsConnected;
        }

        protected override bool GetIsReadOnly()
        {
            return this.isReadOnly;
        }

        protected override object GetTagValue()
        {
            if (!this.watcher.IsConnected)
            {
                // When disconnected, the watcher is not read; null is converted to the cached data
                // type instead.
                logger.Debug(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10148) + this.Handle.Name + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10160));
                return ConvertEx.ChangeType(null, this.dataType, null, true);
            }
            return this.watcher.Value;
        }

        protected override void SetTagValue(object value)
        {
            this.watcher.Value = value;
        }

        private void OnWatcherChanged(object sender, CogChangedEventArgs e)
        {
            // Reads the value back through the watcher rather than from the event arguments.
            object value = this.watcher.Value;
            this.RaiseValueChange(value);
        }
    }
}
