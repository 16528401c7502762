using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.VisionPro;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using System;

namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// The VisionProTag class is the instance for internal view of a VisionPro tag. It is
    /// used internally only. It is not visible to the user directly.
    /// </summary>
    internal class VisionProTag : Tag
    {
        private static readonly ILogger _logger = LogManager.GetLogger("VisionPro.Application");

        /// <summary>
        /// Field of type of the object represented by the path.
        /// </summary>
        private Type _dataType;

        /// <summary>
        /// Field of readonly or not.
        /// </summary>
        private bool _isExternReadonly;

        /// <summary>
        /// Path to the field or property.
        /// </summary>
        private readonly string _path;

        /// <summary>
        /// The watcher of the tag object is needed due to rebinding the target.
        /// </summary>
        private CogPropertyWatcher _watcher;

        /// <summary>
        /// The subject, i.e. the source of this tag.
        /// </summary>
        private object _subject;

        /// <summary>
        /// VisionProTag constructor.
        /// </summary>
        /// <param name="owner">Owner of this tag.</param>
        /// <param name="subject">Source object of this tag.</param>
        /// <param name="path">Path to the property within the subject.</param>
        public VisionProTag(IApplicationComponent owner, object subject, String path)
            : base(owner)
        {
            _subject = subject;
            _path = path;

            // The watcher follows the property path on the subject, and its descriptor supplies
            // the tag's type and its read-only state.
            _watcher = new CogPropertyWatcher(subject, path);
            _watcher.Changed += new CogChangedEventHandler(OnDataChanged);

            _isExternReadonly = _watcher.PropertyDescriptor.IsReadOnly;

            _dataType = _watcher.PropertyDescriptor.PropertyType;
        }

        /// <summary>
        /// Rebind the watcher.
        /// </summary>
        /// <param name="newSubject">New subject watcher.</param>
        public void Update(object newSubject)
        {
            _subject = newSubject;
            // The old watcher must be unhooked before being replaced, or its Changed events would
            // keep raising value changes for the stale subject.
            _watcher.Changed -= new CogChangedEventHandler(OnDataChanged);

            // Rebind the watcher
            _watcher = new CogPropertyWatcher(_subject, _path);

            _watcher.Changed += new CogChangedEventHandler(OnDataChanged);

            // The type and read-only flag are refreshed because the new subject may expose a
            // differently typed property at the same path.
            _isExternReadonly = _watcher.PropertyDescriptor.IsReadOnly;
            _dataType = _watcher.PropertyDescriptor.PropertyType;

            // Observers are notified straight away, because rebinding may change the value without
            // any watcher event firing.
            RaiseValueChange(GetTagValue());
        }

        /// <summary>
        /// GetDataType returns the type of the tag value.
        /// </summary>
        protected override Type GetDataType()
        {
            return _dataType;
        }

        /// <summary>
        /// GetIsConnected returns the connection state of the tag.
        /// </summary>
        protected override bool GetIsConnected()
        {
            return _watcher.IsConnected;
        }

        /// <summary>
        /// GetIsReadOnly returns whether the tag is readonly or not.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return _isExternReadonly;
        }

        /// <summary>
        /// GetTagValue returns the current value of the tag.
        /// </summary>
        protected override object GetTagValue()
        {
            if (!_watcher.IsConnected)
            {
                _logger.Debug("Tag '" + Handle.Name + "' is currently not connected");
                // While disconnected, a null converted to the tag's data type is returned rather
                // than throwing.
                return ConvertEx.ChangeType(null, _dataType, null, true);
            }

            return _watcher.Value;
        }

        /// <summary>
        /// SetTagValue sets the current value of the tag.
        /// </summary>
        /// <param name="value">New value of the tag.</param>
        protected override void SetTagValue(object value)
        {
            _watcher.Value = value;
        }

        /// <summary>
        /// On every change of the value the tag will be notified. In this case
        /// we need to notify all observers of this tag that the value changed. So the event
        /// will be routed to other observers automatically.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDataChanged(object sender, CogChangedEventArgs e)
        {
            // The value is read fresh from the watcher rather than taken from the event arguments.
            var value = _watcher.Value;

            RaiseValueChange(value);
        }
    }
}
