using System;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// Stands in for an ITag source, forwarding its value, value change and
    /// connection events to the users of the proxy.
    /// </summary>
    public class TagProxy : ITagProxy, IDisposable
    {
        private readonly ILogger _log;
        private ITag _source;
        private Handle _sourceHandle;
        private readonly IWeakEventFactory _weakEventFactory;

        /// <summary>
        /// Only the handle is disposed, and only if it implements IDisposable. Source and its event
        /// subscriptions are left as they are.
        /// </summary>
        public void Dispose()
        {
            (_sourceHandle as IDisposable)?.Dispose();
        }


        public event EventHandler Connected;

        public event EventHandler Disconnected;

        /// <summary>
        /// Event raised when the data acquired is marked as high priority.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        /// <summary>
        /// Event raised when the data is marked as low priority.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        /// <summary>
        /// Gets or sets Handle of the tag to which the current instance of
        /// the TagProxy class should be connected.
        /// </summary>
        public Handle SourceHandle
        {
            get
            {
                return _get_SourceHandle();

            }
            set
            {
                _set_SourceHandle(value);
            }
        }

        /// <summary>
        /// Gets whether the proxy is connected to a source.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                var source = _get_Source();
                // This can be false right after Connected was raised, because the tag itself may
                // report not connected.
                return source != null && source.IsConnected;

            }
        }

        /// <summary>
        /// Gets whether the proxy is connected to a source in read-only mode.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (_get_Source() != null)
                {
                    return _get_Source().IsReadOnly;
                }

                {
                    // With no source, the proxy reports itself as not read-only.
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the source data, and raises the <see cref="Connected"/> event.
        /// </summary>
        public ITag Source
        {
            get { return _get_Source(); }
            set
            {
                {
                    // Subscriptions change only when the source differs, but Connected or
                    // Disconnected is raised on every assignment, including a repeat of the same
                    // value.
                    _set_Source(value);
                    if (_source != null)
                        Connected?.Invoke(this, new EventArgs());
                    else
                        Disconnected?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the data type of the underlying data.
        /// </summary>
        public Type Type
        {
            get
            {
                if (_get_Source() != null)
                {
                    return _get_Source().DataType;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the data value.
        /// </summary>
        /// <remarks>
        /// <para>If the proxy is connected, then this method returns
        /// the value of the source data; otherwise, this method
        /// returns a null reference.</para>
        /// <para>If the proxy is not connected, then attempting to
        /// set the value has no effect.</para>
        /// </remarks>
        public object Value
        {
            get
            {
                if (_get_Source() != null)
                {
                    return _get_Source().GetValue();
                }

                {
                    return null;
                }
            }
            set
            {
                if (_get_Source() == null)
                {
                    // Writes are dropped silently while no source is set.
                    return;
                }
                
                {
                    _get_Source().SetValue(value);
                }
            }
        }

        #region Private methods

        [System.Runtime.CompilerServices.SpecialName]
        private ITag _get_Source()
        {
            return _source;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void _set_Source(ITag value)
        {
            if (_source != value)
            {
                if (_source != null)
                {
                    // Handlers come off the old tag before the swap so it stops forwarding into
                    // this proxy. The event names are matched as strings, so they must equal the
                    // ITag event names exactly.
                    _weakEventFactory.RemoveHandler<ITag, EventArgs>(_source, "Disconnected", _OnDisconnected);
                    _weakEventFactory.RemoveHandler<ITag, ValueChangedEventArgs>(_source, "ValueChanged", _OnValueChanged);
                    _weakEventFactory.RemoveHandler<ITag, ValueChangedEventArgs>(_source, "LowPriorityValueChanged", _OnLowPriorityValueChanged);
                }
                _source = value;
                if (_source != null)
                {
                    // Only the tag's Disconnected is relayed. Connected is raised solely by the
                    // Source setter.
                    _weakEventFactory.AddHandler<ITag, EventArgs>(_source, "Disconnected", _OnDisconnected);
                    // The tag's ValueChanged is relayed as HighPriorityValueChanged.
                    _weakEventFactory.AddHandler<ITag, ValueChangedEventArgs>(_source, "ValueChanged", _OnValueChanged);
                    _weakEventFactory.AddHandler<ITag, ValueChangedEventArgs>(_source, "LowPriorityValueChanged", _OnLowPriorityValueChanged);
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        private Handle _get_SourceHandle()
        {
            return _sourceHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void _set_SourceHandle(Handle value)
        {
            
            {
                if (_sourceHandle != value)
                {
                    if (_sourceHandle != null)
                    {
                        // The old handle is unsubscribed before Disconnect, so its Disconnected
                        // never reaches _OnHandleDisconnected and Source is cleared here instead.
                        _sourceHandle.Connected -= _OnHandleConnected;
                        _sourceHandle.Disconnected -= _OnHandleDisconnected;
                        _sourceHandle.Disconnect();
                        if (_source != null)
                            Source = null;
                    }

                    _sourceHandle = value;

                    // Nothing connects the new handle here. Source is set only when the handle
                    // later raises Connected.
                    if (_sourceHandle != null)
                    {
                        _sourceHandle.Connected += _OnHandleConnected;
                        _sourceHandle.Disconnected += _OnHandleDisconnected;
                    }
                }
            }
        }
        private void _OnDisconnected(object sender, EventArgs e)
        {
            Disconnected?.Invoke(this, new EventArgs());
        }

        private void _OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The null check is repeated inside the try because a subscriber can be removed
            // between the two reads.
            if (HighPriorityValueChanged == null) return;
            try
            {
                HighPriorityValueChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                // A subscriber's exception is logged at debug level and not passed back to the
                // tag. Subscribers after the one that threw are not called for this change.
                _log.DebugException("Exception in the Value Changed handler", ex);
            }
        }

        private void _OnLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (LowPriorityValueChanged == null) return;
            try
            {
                LowPriorityValueChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                _log.DebugException("Exception in the Low Priority Value Changed handler", ex);
            }
        }

        private void _OnHandleConnected(object sender, EventArgs e)
        {
            try
            {
                // If GetComponent returns null, the cast succeeds and Source becomes null, which
                // raises Disconnected. A component that is not an ITag is logged and leaves Source
                // unchanged.
                Source = (ITag) Register.GetComponent(_get_SourceHandle().Ptr);
            }
            catch (InvalidCastException cast)
            {
                _log.DebugException("Unable to connect to Tag. Invalid Cast", cast);
            }
        }

        private void _OnHandleDisconnected(object sender, EventArgs e)
        {
            Source = null;
        }

        public TagProxy()
        {

            _log = LogManager.GetLogger(typeof(TagProxy));
            // The factory is resolved once, so IWeakEventFactory must be registered before any
            // proxy is constructed.
            _weakEventFactory = Locator.Current.GetInstance<IWeakEventFactory>(null);
        }
        #endregion
    }
}
