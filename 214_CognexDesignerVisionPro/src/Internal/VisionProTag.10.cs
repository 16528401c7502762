using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal
{
    internal partial class VisionProTag : Tag
    {
        private Object _subject;

        private CogPropertyWatcher _watcher;

        private bool _readOnly;

        private Type _dataType;

        /// <summary>
        /// Rebinds the tag to a new subject object, reusing the same property descriptor.
        /// </summary>
        public void Update(Object newSubject)
        {
            _subject = newSubject;

            // Assigning through the property moves the Changed handler from the old watcher to the
            // new one, so the old subject stops driving this tag.
            propert = new CogPropertyWatcher(_subject, _propertyDescriptor);

            // Read-only state and data type are cached from the descriptor once per Update, not on
            // every query.
            _readOnly = propert.PropertyDescriptor.IsReadOnly;
            _dataType = propert.PropertyDescriptor.PropertyType;

            // Listeners get the new subject's value at once, even without a change event from the
            // watcher.
            RaiseValueChange(this.GetTagValue());
        }

        ///<summary>
        /// Gets the data type for the tag.
        /// </summary>
        protected override Type GetDataType()
        {
            // Null until Update has run.
            return _dataType;
        }

        ///<summary>
        /// Gets a value indicating whether the tag is connected to any data source.
        /// </summary>
        protected override bool GetIsConnected()
        {
            // This and the value accessors assume Update has already created a watcher.
            return propert.IsConnected;
        }

        /// <summary>
        /// Gets a value indicating whether the value of the tag can be changed.
        /// </summary>
        protected override bool GetIsReadOnly()
        {
            return _readOnly;
        }

        /// <summary>
        /// Gets the current value of the tag.
        /// </summary>
        protected override Object GetTagValue()
        {
            return propert.Value;
        }

        /// <summary>
        /// Sets the value of the tag.
        /// </summary>
        protected override void SetTagValue(Object value)
        {
            propert.Value = value;
        }

        /// <summary>
        /// Gets/Sets the CogPropertyWatcher
        /// </summary>
        private CogPropertyWatcher propert
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _watcher;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // unregister old event handler
                if (_watcher != null)
                {
                    _watcher.Changed -= new CogChangedEventHandler(this.subject_OnChanged);
                }

                _watcher = value;

                // register new event handler
                if (_watcher != null)
                {
                    _watcher.Changed += new CogChangedEventHandler(this.subject_OnChanged);
                }
            }
        }

        /// <summary>
        /// Update event handler for CogPropertyWatcher
        /// </summary>
        private void subject_OnChanged(object sender, CogChangedEventArgs e)
        {
            // Reads the value again rather than using the event args, so the raised value is
            // always the watcher's current one.
            var newValue = this.propert.Value;
            this.RaiseValueChange(newValue);
        }
    }
}
