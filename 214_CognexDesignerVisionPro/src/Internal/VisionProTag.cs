using System;
using System.ComponentModel;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.VisionPro;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// Represents one tag with the underling data provided by <see cref="CogPropertyWatcher"/>.
    /// </summary>
    internal class VisionProTag : Cognex.Designer.Core.Tags.Internal.Tag
    {
        /// <summary>
        /// The path is fixed for the tag's lifetime. Update rebinds only the subject.
        /// </summary>
        private readonly string _path;

        /// <summary>
        /// The key under which a tool block's UserData carries job tags saved with it (the tool block reads and
        /// removes them once; the key's text is not in the sources).
        /// </summary>
        internal const string SavedTempTagKey = "SavedTempTags";
        private System.Type _dataType;
        private bool _isReadOnly;
        private static readonly ILogger _log;
        private CogPropertyWatcher _watcher;
        private object _subject;

        static VisionProTag()
        {
            _log = LogManager.GetLogger("VisionProTag");
        }

        public VisionProTag(Cognex.Designer.Core.IApplicationComponent owner, object subject, string path)
            : base(owner)
        {
            _subject = subject;
            _path = path;

            _watcher = new CogPropertyWatcher(subject, path);
            _watcher.Changed += _watcher_Changed;

            // The type and read-only flag come from the watched property. They are refreshed only
            // when the watcher is recreated.
            _isReadOnly = _watcher.PropertyDescriptor.IsReadOnly;
            _dataType = _watcher.PropertyDescriptor.PropertyType;
        }

        /// <summary>
        /// Receives the updated subject from the owner and re-creates tag.
        /// </summary>
        public void Update(object newSubject)
        {
            _subject = newSubject;
            // Detaching from the old watcher first stops its change events from still raising
            // value changes on this tag.
            _watcher.Changed -= _watcher_Changed;
            _watcher = new CogPropertyWatcher(_subject, _path);
            _watcher.Changed += _watcher_Changed;
            _isReadOnly = _watcher.PropertyDescriptor.IsReadOnly;
            _dataType = _watcher.PropertyDescriptor.PropertyType;

            // Signals once right away, because the new subject may hold a different value without
            // any watcher event firing.
            RaiseValueChange(this.GetTagValue());
        }

        protected override Type GetDataType()
        {
            return _dataType;
        }

        protected override bool GetIsConnected()
        {
            return _watcher.IsConnected;
        }

        protected override bool GetIsReadOnly()
        {
            return _isReadOnly;
        }

        protected override object GetTagValue()
        {
            if (_watcher.IsConnected)
            {
                return _watcher.Value;
            }
            // Part of the underlying object model might not exist at any given time,
            // e.g. CalibFix while off-line. Fallback to the default value.
            _log.Debug($"Tag '{this.Handle.Name}' does not exist on current object model.");
            return ConvertEx.ChangeType(null, _dataType, null, true);
        }

        protected override void SetTagValue(object value)
        {
            _watcher.Value = value;
        }

        /// <summary>
        /// Signal value change.
        /// </summary>
        void _watcher_Changed(object sender, CogChangedEventArgs e)
        {
            // The current value is read from the watcher, not taken from the event arguments.
            object val = _watcher.Value;
            RaiseValueChange(val);
        }
    }
}
