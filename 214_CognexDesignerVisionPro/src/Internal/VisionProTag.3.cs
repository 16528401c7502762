/*
 * Exposes one named property of a VisionPro object as a Designer tag. A CogPropertyWatcher bound
 * to the subject and _PropertyName supplies the value, connection state, read-only flag and data
 * type, and its Changed event is relayed as tag value changes. Update rebinds the tag to a new
 * subject. _CogPropWatcher must already exist when Update runs, because the old handler is
 * detached without a null check.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal
{
    internal partial class VisionProTag : Tag
    {
        #region Private Fields

        private static readonly ILogger _Logger = LogManager.GetLogger(nameof(VisionProTag));

        private object _Subject;
        private string _PropertyName;
        private CogPropertyWatcher _CogPropWatcher;
        private bool _IsReadOnly;
        private Type _DataType;

        #endregion Private Fields

        #region Internal Interfaces

        public void Update(Object newSubject)
        {
            // Detaching from the outgoing watcher keeps its change events from reaching this tag
            // after it is replaced.
            _CogPropWatcher.Changed -= new CogChangedEventHandler(Changed);

            _Subject = newSubject;

            // Note:
            // In order to make CogPropertyWatcher not waste a lot of time searching
            // for the property and construct complex strings, a short version
            // of the constructor, one that requires a simple property name, is used.

            _CogPropWatcher = new CogPropertyWatcher(_Subject, _PropertyName);

            // The read-only flag and data type are cached per subject and refreshed on every
            // Update.
            var propDesc = _CogPropWatcher.PropertyDescriptor;
            _IsReadOnly = propDesc.IsReadOnly;
            _DataType = propDesc.PropertyType;

            _CogPropWatcher.Changed += new CogChangedEventHandler(Changed);

            // Raising at once lets listeners see the new subject's value without waiting for a
            // Changed event.
            RaiseValueChange(GetTagValue());
        }

        #endregion Internal Interfaces

        #region Protected Functions

        protected override Type GetDataType()
        {
            return _DataType;
        }

        protected override bool GetIsConnected()
        {
            return _CogPropWatcher.IsConnected;
        }

        protected override bool GetIsReadOnly()
        {
            return _IsReadOnly;
        }

        protected override object GetTagValue()
        {
            if (_CogPropWatcher.IsConnected)
            {
                return _CogPropWatcher.Value;
            }
            else
            {
                _Logger.Debug($"Could not find property on {Handle.Name}");
                // When the watcher is not connected, it falls back to converting null to the
                // cached _DataType.
                return ConvertEx.ChangeType(null, _DataType, null, true);
            }
        }

        protected override void SetTagValue(object value)
        {
            _CogPropWatcher.Value = value;
        }

        #endregion Protected Functions

        #region Private Functions

        private void Changed(object o, CogChangedEventArgs p)
        {
            // Reads the watcher's current value rather than anything from the event arguments.
            var v = _CogPropWatcher.Value;

            RaiseValueChange(v);
        }

        #endregion Private Functions
    }
}
