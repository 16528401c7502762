using System;
using System.ComponentModel;
using System.Reflection;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Connects a client (a control) to the property at Path of Subject through a
    /// CogPropertyWatcher. Derived classes hear of value, descriptor and connection changes and of
    /// rejected or queued writes, and raise Changed with the Sf flags below.
    /// </summary>
    public abstract class CogPropertyLiaison : CogChangedEventBase, IDisposable
    {
        public const long SfSubject = 1L;
        public const long SfPath = 2L;
        public const long SfIsConnected = 4L;
        public const long SfPropertyDescriptor = 8L;
        protected new const long SfNextSf = 16L;

        private object _subject;
        private string _path;
        private object _client;
        private bool _cachedIsConnected;

        /// <summary>
        /// The watcher of the connected property; null while not connected.
        /// </summary>
        protected CogPropertyWatcher _propertyWatcher;

        /// <summary>
        /// False when the watcher was given by the caller (SpecialThreadSafeTryToConnect).
        /// </summary>
        protected bool _ownsPropertyWatcher = true;

        protected abstract long GetSfClient();
        protected abstract void OnPropertyValueChanged();
        protected abstract void OnPropertyValueRejected(object sender, PropertyValueRejectedEventArgs e);
        protected abstract void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e);
        protected abstract void OnPropertyValueUpdateQueued(object sender, EventArgs e);

        protected CogPropertyLiaison(object client, object subject, string path)
        {
            SuspendChangedEvent();
            try
            {
                Client = client;
                Subject = subject;
                Path = path;
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }

        protected override void OnChanged(CogChangedEventArgs eventArgs)
        {
            // The connection state is cached whenever it is reported, so that the watcher handler
            // reports SfIsConnected only on a real transition.
            if ((eventArgs.StateFlags & SfIsConnected) == SfIsConnected)
                _cachedIsConnected = IsConnected;
            base.OnChanged(eventArgs);
        }

        protected virtual void OnPropertyDescriptorChanged(bool raiseEvent)
        {
            if (raiseEvent)
                OnChanged(SfPropertyDescriptor);
        }

        private void Attach(CogPropertyWatcher watcher)
        {
            _propertyWatcher = watcher;
            if (watcher != null)
            {
                watcher.Changed += _propertyWatcher_Changed;
                watcher.PropertyValueRejected += _propertyWatcher_PropertyValueRejected;
                watcher.PropertyValueSetButNoChangedEventFired += _propertyWatcher_SetButNoChanged;
            }
        }

        private void Detach()
        {
            if (_propertyWatcher != null)
            {
                _propertyWatcher.Changed -= _propertyWatcher_Changed;
                _propertyWatcher.PropertyValueRejected -= _propertyWatcher_PropertyValueRejected;
                _propertyWatcher.PropertyValueSetButNoChangedEventFired -= _propertyWatcher_SetButNoChanged;
                _propertyWatcher = null;
            }
        }

        /// <summary>
        /// Builds a watcher for Subject and Path; a path that cannot be watched leaves the liaison
        /// disconnected.
        /// </summary>
        protected void TryToConnect()
        {
            CogPropertyWatcher watcher = null;
            try
            {
                if (_subject != null && !string.IsNullOrEmpty(_path))
                    watcher = new CogPropertyWatcher(_subject, _path);
            }
            catch (Exception)
            {
                watcher = null;
            }
            Connect(watcher, true);
        }

        /// <summary>
        /// Connects through a watcher that the caller built (and keeps owning).
        /// </summary>
        protected void SpecialThreadSafeTryToConnect(CogPropertyWatcher watcher)
        {
            Connect(watcher, false);
        }

        private void Connect(CogPropertyWatcher watcher, bool owns)
        {
            SuspendChangedEvent();
            try
            {
                PropertyDescriptor oldDescriptor = PropertyDescriptor;
                Detach();
                if (watcher != null && watcher.PropertyDescriptor == null)
                    watcher = null;
                Attach(watcher);
                _ownsPropertyWatcher = owns;
                OnPropertyDescriptorChanged(!Equals(PropertyDescriptor, oldDescriptor));
                if (IsConnected)
                    OnPropertyValueChanged();
                OnChanged(SfIsConnected);
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }

        protected void SimulatePropertyValueChanged()
        {
            OnPropertyValueChanged();
        }

        protected object Client
        {
            get { return _client; }
            set
            {
                if (!ReferenceEquals(value, _client))
                {
                    SuspendChangedEvent();
                    try
                    {
                        _client = value;
                        OnChanged(GetSfClient());
                        TryToConnect();
                    }
                    finally
                    {
                        ResumeAndRaiseChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// The property's value; null while not connected or when reading fails.
        /// </summary>
        protected internal object PropertyValue
        {
            get
            {
                try
                {
                    return _propertyWatcher == null ? null : _propertyWatcher.Value;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    _propertyWatcher.Value = value;
                }
                catch (TargetInvocationException ex)
                {
                    // The setter's own exception is thrown instead of the reflection wrapper.
                    throw ex.InnerException ?? ex;
                }
            }
        }

        public virtual void Dispose()
        {
            SuspendChangedEvent();
            try
            {
                _subject = null;
                _path = "";
                _client = null;
                Detach();
                OnChanged(-1L);
            }
            finally
            {
                ResumeAndRaiseChangedEvent();
            }
        }

        public object Subject
        {
            get { return _subject; }
            set
            {
                if (!ReferenceEquals(value, _subject))
                {
                    SuspendChangedEvent();
                    try
                    {
                        _subject = value;
                        OnChanged(SfSubject);
                        TryToConnect();
                    }
                    finally
                    {
                        ResumeAndRaiseChangedEvent();
                    }
                }
            }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (value != _path)
                {
                    SuspendChangedEvent();
                    try
                    {
                        _path = value;
                        OnChanged(SfPath);
                        TryToConnect();
                    }
                    finally
                    {
                        ResumeAndRaiseChangedEvent();
                    }
                }
            }
        }

        public bool IsConnected
        {
            get { return _propertyWatcher != null && _propertyWatcher.IsConnected; }
        }

        /// <summary>
        /// The descriptor of the connected property; null while not connected.
        /// </summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get { return _propertyWatcher == null ? null : _propertyWatcher.PropertyDescriptor; }
        }

        internal void SimulatePropertyDescriptorChanged()
        {
            OnPropertyDescriptorChanged(true);
        }

        internal object GetPropertyValue()
        {
            return PropertyValue;
        }

        private void _propertyWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & CogPropertyWatcher.SfPropertyDescriptor) != 0)
                OnPropertyDescriptorChanged(true);
            if (IsConnected != _cachedIsConnected)
                OnChanged(SfIsConnected);
            if ((e.StateFlags & CogPropertyWatcher.SfValue) != 0 && IsConnected)
                OnPropertyValueChanged();
        }

        private void _propertyWatcher_PropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
        {
            OnPropertyValueRejected(sender, e);
        }

        private void _propertyWatcher_SetButNoChanged(object sender, EventArgs e)
        {
            OnPropertyValueSetButNoChangedEventFired(sender, e);
        }
    }
}
