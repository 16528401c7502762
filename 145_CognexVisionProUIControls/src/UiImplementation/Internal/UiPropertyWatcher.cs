using System;
using System.Collections.Generic;
using System.ComponentModel;
using MivaNix;
using EventArgs = System.EventArgs;
using InvalidOperationException = System.InvalidOperationException;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Watches the property at a dotted path of a subject: resolves the path through the objects'
    /// property descriptors, follows the Changed events of the subject and of every object on the
    /// path, raises Changed when the value or the connection may have changed, and writes values
    /// that bound controls send (PropertyValueUpdate), reporting rejected writes.
    /// </summary>
    public class UiPropertyWatcher : ChangedEventBase, IDisposable
    {
        public const long SfSubject = 1;
        public const long SfPath = 2;
        public const long SfPropertyDescriptor = 4;
        public const long SfValue = 8;
        public const long SfIsConnected = 32;

        public delegate void PropertyValueRejectedEventHandler(object sender, PropertyValueRejectedEventArgs e);

        public event PropertyValueRejectedEventHandler PropertyValueRejected;
        public event EventHandler PropertyValueSetButNoChangedEventFired;

        private readonly List<IChangedEvent> _watched = new List<IChangedEvent>();
        private object _subject;
        private string _path;
        private object _owner;
        private PropertyDescriptor _descriptor;
        private bool _isDisposed;
        private bool _expectingChangedEvent;
        private bool _gotExpectedChangedEvent;

        public UiPropertyWatcher(object subject, string path)
        {
            _subject = subject;
            _path = path;
            Attach();
        }

        public object Subject
        {
            get { return _subject; }
            set
            {
                _subject = value;
                Attach();
                OnChanged(SfSubject | SfPropertyDescriptor | SfValue | SfIsConnected);
            }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                Attach();
                OnChanged(SfPath | SfPropertyDescriptor | SfValue | SfIsConnected);
            }
        }

        public bool IsConnected
        {
            get { return _descriptor != null && _owner != null; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return _descriptor; }
        }

        public object Value
        {
            get { return IsConnected ? _descriptor.GetValue(_owner) : null; }
            set
            {
                if (!IsConnected)
                    throw new InvalidOperationException("The property watcher is not connected to a property.");
                _descriptor.SetValue(_owner, value);
                // Objects that raise no Changed event of their own still show the new value.
                if (!(_owner is IChangedEvent))
                    OnChanged(SfValue);
            }
        }

        /// <summary>PropertyValueUpdate with its arguments in an array (as the delegate queue passes them).</summary>
        public void PropertyValueUpdate(object[] args)
        {
            PropertyValueUpdate(args[0], (Type)args[1], (IControlValueConverter)args[2],
                (IPropertyValueConverter)args[3], (Type)args[4], (bool)args[5]);
        }

        /// <summary>
        /// Converts a control's value to the property's type (control converter, property converter,
        /// then the descriptor's type) and writes it; a rejected write raises PropertyValueRejected,
        /// a write that changed nothing raises PropertyValueSetButNoChangedEventFired.
        /// </summary>
        public void PropertyValueUpdate(object value, Type controlValueType, IControlValueConverter controlValueConverter,
            IPropertyValueConverter propertyValueConverter, Type propertyDescriptorTargetType, bool wasQueued)
        {
            if (_isDisposed)
                return;
            try
            {
                Type originalType = controlValueType;
                if (controlValueConverter != null)
                {
                    value = controlValueConverter.ConvertBack(value);
                    IControlValueAdapter adapter = controlValueConverter as IControlValueAdapter;
                    if (adapter != null)
                        originalType = adapter.UnadaptedType;
                }
                if (propertyValueConverter != null)
                {
                    value = TypeConvertUtils.ConvertValue(value, originalType, propertyValueConverter.TargetType);
                    value = propertyValueConverter.ProcessSetPropertyValue(value);
                    originalType = propertyValueConverter.PropertyType;
                }
                value = TypeConvertUtils.ConvertValue(value, originalType, PropertyDescriptor.PropertyType);
                _expectingChangedEvent = true;
                _gotExpectedChangedEvent = false;
                Value = value;
            }
            catch (System.Reflection.TargetInvocationException tie)
            {
                OnPropertyValueRejected(new PropertyValueRejectedEventArgs(tie.InnerException));
                _gotExpectedChangedEvent = true;
            }
            catch (Exception x)
            {
                OnPropertyValueRejected(new PropertyValueRejectedEventArgs(x));
                _gotExpectedChangedEvent = true;
            }
            finally
            {
                if (!_gotExpectedChangedEvent && PropertyValueSetButNoChangedEventFired != null)
                    PropertyValueSetButNoChangedEventFired(this, EventArgs.Empty);
                _expectingChangedEvent = false;
            }
        }

        protected void OnPropertyValueRejected(PropertyValueRejectedEventArgs e)
        {
            if (PropertyValueRejected != null)
                PropertyValueRejected(this, e);
        }

        protected override void OnChanged(ChangedEventArgs e)
        {
            if (_expectingChangedEvent && (e.StateFlags & SfValue) != 0)
                _gotExpectedChangedEvent = true;
            base.OnChanged(e);
        }

        public void Dispose()
        {
            _isDisposed = true;
            Detach();
            _subject = null;
        }

        /// <summary>Resolves the path anew and follows the Changed events of the objects on it.</summary>
        private void Attach()
        {
            Detach();
            _owner = null;
            _descriptor = null;
            if (_isDisposed || _subject == null || string.IsNullOrEmpty(_path))
                return;
            object current = _subject;
            string[] names = _path.Split('.');
            for (int i = 0; i < names.Length; i++)
            {
                Watch(current);
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(current)[names[i]];
                if (descriptor == null)
                    return;
                if (i == names.Length - 1)
                {
                    _owner = current;
                    _descriptor = descriptor;
                    return;
                }
                current = descriptor.GetValue(current);
                if (current == null)
                    return;
            }
        }

        private void Watch(object item)
        {
            IChangedEvent events = item as IChangedEvent;
            if (events != null)
            {
                events.Changed += Watched_Changed;
                _watched.Add(events);
            }
        }

        private void Detach()
        {
            foreach (IChangedEvent events in _watched)
                events.Changed -= Watched_Changed;
            _watched.Clear();
        }

        private void Watched_Changed(object sender, ChangedEventArgs e)
        {
            bool wasConnected = IsConnected;
            PropertyDescriptor oldDescriptor = _descriptor;
            Attach();
            long flags = SfValue;
            if (wasConnected != IsConnected)
                flags |= SfIsConnected;
            if (!ReferenceEquals(oldDescriptor, _descriptor))
                flags |= SfPropertyDescriptor;
            OnChanged(flags);
        }
    }
}
