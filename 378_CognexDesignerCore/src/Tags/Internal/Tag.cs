namespace Cognex.Designer.Core.Tags.Internal
{
    using System;

    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Represents a "tag" in the system.  A tag contains a value which can be
    /// read from or written to, and which can be monitored for changes in the value.
    /// </summary>
    public abstract class Tag : ApplicationComponent, ITag
    {
        /// <summary>
        /// Null when the parameterless constructor is used, until SetOwner assigns one.
        /// </summary>
        IApplicationComponent m_owner;
        TagCategory m_category = TagCategory.ComponentTag;

        private static readonly ILogger log = LogManager.GetLogger(typeof(Tag));

        #region [Events]
        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;
        #endregion

        /// <summary>
        /// Creates a tag without an owner.
        /// </summary>
        protected Tag()
        {
        }

        /// <summary>
        /// Creates a tag with the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        protected Tag(IApplicationComponent owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Gets a value that indicates how this tag is categorized
        /// </summary>
        public TagCategory Category
        {
            get
            {
                return m_category;
            }
            set
            {
                m_category = value;
                // PropertyChanged is raised on every assignment, even when the new category equals
                // the old one.
                OnPropertyChanged("Category");
            }
        }

        /// <summary>
        /// Gets a value that determines whether or not this tag is connected.
        /// </summary>
        public bool IsConnected
        {
            // Reflects the subclass's GetIsConnected at the moment of the call. It is not cached.
            get { return GetIsConnected(); }
        }

        /// <summary>
        /// Gets a value that indicates whether or not this tag is READ-ONLY. (<c>true</c> if tag is read-only)
        /// </summary>
        public bool IsReadOnly
        {
            get { return GetIsReadOnly(); }
        }

        /// <summary>
        /// Not in use anymore, always <c>false</c>.
        /// </summary>
        public bool IsObsolete
        {
            get { return false; }
        }

        /// <summary>
        /// Not in use anymore, always empty.
        /// </summary>
        public string ObsoleteInfo
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the owner of this tag.
        /// </summary>
        public IApplicationComponent Owner
        {
            get { return m_owner; }
        }

        /// <summary>
        /// Gets the Cognex-defined data type of this tag.
        /// </summary>
        public Type DataType
        {
            get { return GetDataType(); }
        }

        /// <summary>
        /// Creates a proxy for this tag
        /// </summary>
        /// <returns>The newly-created proxy.</returns>
        public ITagProxy CreateProxy()
        {
            // Each call returns a new proxy whose Source is this tag. Proxies are not cached or
            // shared.
            TagProxy proxy = new TagProxy();
            proxy.Source = this;

            return proxy;
        }

        /// <summary>
        /// Gets the current value of the tag.
        /// </summary>
        /// <remarks>
        /// If an exception is thrown while trying to access the value, the exception will
        /// be eaten and the value will be returned as <c>null</c>.
        /// </remarks>
        /// <returns>The current value.</returns>
        public object GetValue()
        {
            // Every exception from GetTagValue is caught here, so callers cannot tell a failed
            // read from a stored null: both come back as null.
            try
            {
                return GetTagValue();
            }
            catch (Exception ex)
            {
                log.WarnException("Error retrieving value from tag: " + GetHandleNameSafe(), ex);
                return null;
            }
        }

        /// <summary>
        /// Sets the value which is contained within this tag.
        /// </summary>
        /// <remarks>
        /// If an exception is thrown while trying to access the value, the
        /// exception will be printed to the log.
        /// </remarks>
        /// <param name="value">The value to which the tag should be set.</param>
        public void SetValue(object value)
        {
            // Failures are logged and not rethrown, so a caller gets no signal that the write did
            // not take effect.
            try
            {
                SetTagValue(value);
            }
            catch (Exception ex)
            {
                log.WarnException("Error setting value to tag: " + GetHandleNameSafe(), ex);
            }
        }

        /// <summary>
        /// Sets the owner of a tag.
        /// </summary>
        /// <param name="owner">The owner.</param>
        protected void SetOwner(IApplicationComponent owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Raises the ValueChanged event with the specified new value.
        /// </summary>
        protected void RaiseValueChange(object value)
        {
            // The handler is copied to a local first, so a subscriber removing itself on another
            // thread between the null check and the call cannot cause a NullReferenceException.
            EventHandler<ValueChangedEventArgs> value_changed = HighPriorityValueChanged;
            if (value_changed != null)
            {
                // High-priority subscribers always run before low-priority ones. If a
                // high-priority handler throws, the low-priority event is not raised for this
                // change.
                value_changed(this, new ValueChangedEventArgs(value));
            }

            EventHandler<ValueChangedEventArgs> low_priority_value_changed = LowPriorityValueChanged;
            if (low_priority_value_changed != null)
            {
                // Each event gets its own ValueChangedEventArgs instance, so the two subscriber
                // groups never share an args object.
                low_priority_value_changed(this, new ValueChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Raises the LowPriortyValueChanged event with the specified new value.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void RaiseLowPriortyValueChange(object value)
        {
            // Only low-priority subscribers are notified. High-priority handlers do not see this
            // change.
            EventHandler<ValueChangedEventArgs> low_priority_value_changed = LowPriorityValueChanged;
            if (low_priority_value_changed != null)
            {
                low_priority_value_changed(this, new ValueChangedEventArgs(value));
            }
        }
        /// <summary>
        /// Raises the HighPriortyValueChanged event with the specified new value.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void RaiseHighPriortyValueChange(object value)
        {
            // Only high-priority subscribers are notified. Low-priority handlers do not see this
            // change.
            EventHandler<ValueChangedEventArgs> value_changed = HighPriorityValueChanged;
            if (value_changed != null)
            {
                value_changed(this, new ValueChangedEventArgs(value));
            }
        }

        #region [Abstract Methods]
        /// <summary>
        /// Gets the Cognex type of the tag's value, if connected.  Returns <c>null</c> 
        /// if the tag is not connected, since there is no valid way to determine the 
        /// tag's type in that case.
        /// </summary>
        /// <returns>
        /// A <c>System.Type</c> object if a connection has been made, or <c>null</c>
        /// if no connection has been made.
        /// </returns>
        protected abstract Type GetDataType();

        /// <summary>
        /// Gets a value that indicates whether or not this tag is connected.
        /// </summary>
        /// <remarks>
        /// This concept is meant to inform the caller about the possibility that 
        /// communicating with and using this tag may result in errors since there 
        /// are communication transactions involved.
        /// 
        /// Unless it is explicitly relevant, typically the system will attempt to 
        /// communicate with a tag when need, regardless of whether or not it believes 
        /// the tag is connected.  As a general rule, tags which do not need to 
        /// communicate with other applications will always be considered "conencted" 
        /// and tags requiring application communication will only be "connected" if 
        /// the connection is up and running.
        /// </remarks>
        /// <returns><c>true</c> if the tag is connected; otherwise <c>false</c>.</returns>
        protected abstract bool GetIsConnected();

        /// <summary>
        /// Gets a flag specifying whether or not this tag is read-only.
        /// </summary>
        protected abstract bool GetIsReadOnly();

        /// <summary>
        /// Retrieves the tag's value.
        /// </summary>
        /// <returns>
        /// The current value of the tag.
        /// If the tag is not connected or the value cannot be read for any other
        /// reason, an implementation MUST throw an exception.
        /// </returns>
        protected abstract object GetTagValue();

        /// <summary>
        /// Sets the tag's value.
        /// </summary>
        /// <param name="value">The value to be stored in the tag.</param>
        protected abstract void SetTagValue(object value);

        #endregion
    }
}
