/*
 * PropertyTag presents one custom property as a tag. A constructor attaches the property through
 * the CustomProperty setter, which subscribes to its ValueChanged event. Reads and writes go
 * straight to the property's Value under a shared lock. Each property change is relayed to the
 * high-priority subscribers and then to the low-priority subscribers, carrying the freshly read
 * value. The owner is stored only through SetOwner.
 */
namespace Cognex.Designer.Core.Tags.Internal
{
    using System;

    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Diagnostics.Logging;

    public class PropertyTag : ApplicationComponent, ITag
    {
        /// <summary>
        /// Shared by GetValue and SetValue so that reads and writes made through this tag never
        /// overlap across threads.
        /// </summary>
        private readonly object m_lock_object = new object();
        private ICustomProperty m_custom_property;
        /// <summary>
        /// Defaults to ComponentTag; the Category setter only stores the value and raises no change
        /// notification.
        /// </summary>
        private TagCategory m_category = TagCategory.ComponentTag;
        private IApplicationComponent m_owner;

        /// <summary>
        /// The setter moves the ValueChanged subscription from the old property to the new one, so
        /// only the current property feeds CustomPropertyValueChanged.
        /// </summary>
        ICustomProperty CustomProperty
        {
            get { return m_custom_property; }
            set
            {
                // Assigning the same instance again does nothing, which keeps the handler from
                // being subscribed twice.
                if (m_custom_property != value)
                {
                    if (m_custom_property != null)
                    {
                        m_custom_property.ValueChanged -= CustomPropertyValueChanged;
                    }

                    m_custom_property = value;

                    // Assigning null detaches the old property and leaves no subscription.
                    if (m_custom_property != null)
                    {
                        m_custom_property.ValueChanged += CustomPropertyValueChanged;
                    }
                }
            }
        }

        private IApplicationComponent GetPossibleOwner(ICustomProperty p)
        {
            ICustomProperty parent = (ICustomProperty)p.Parent;
            while (parent != null)
            {
                if (parent.Parent == null)
                {
                    return parent.Owner as IApplicationComponent;
                }
                parent = parent.Parent;
            }
            return null;
        }

        public TagCategory Category
        {
            get
            {
                return m_category;
            }
            set
            {
                m_category = value;
            }
        }

        private static readonly ILogger log = LogManager.GetLogger(typeof(PropertyTag));

        public event EventHandler Disconnected;
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        public PropertyTag(object obj, string path)
        {
            CustomProperty = ObjectExplorer.GetCustomProperty(obj, path);
        }

        public PropertyTag(CustomObjectProperty customProperty)
        {
            CustomProperty = customProperty;
        }

        /// <summary>
        /// Returns the user-specified name for this property.
        /// </summary>
        public string DisplayName
        {
            // DisplayName, IsReadOnly and DataType read CustomProperty directly, so they need a
            // property to have been attached.
            get { return CustomProperty.Name; }
        }

        /// <summary>
        /// Gets a value that determines whether or not this component is
        /// connected.
        /// </summary>
        public bool IsConnected
        {
            // Always true, because the value is read from a local property and no connection is
            // involved.
            get { return true; }
        }

        /// <summary>
        /// Gets a value that indicates whether or not this tag is READ-ONLY.
        /// </summary>
        public bool IsReadOnly
        {
            get { return CustomProperty.IsReadOnly; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        public string ObsoleteInfo
        {
            get { return String.Empty; }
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
            get { return CustomProperty.Type; }
        }

        /// <summary>
        /// Creates a proxy for this tag
        /// </summary>
        /// <returns>The newly-created proxy.</returns>
        public ITagProxy CreateProxy()
        {
            // Each call returns a new proxy whose Source is this tag.
            TagProxy proxy = new TagProxy();
            proxy.Source = this;

            return proxy;
        }

        /// <summary>
        /// Gets the current value of the tag.
        /// </summary>
        /// <returns>The current value.</returns>
        public object GetValue()
        {
            lock (m_lock_object)
            {
                return CustomProperty.Value;
            }
        }

        /// <summary>
        /// Sets the value of the underlying property, serialized with the reads.
        /// </summary>
        public void SetValue(object value)
        {
            lock (m_lock_object)
            {
                // The write holds the same lock as GetValue, so a concurrent read sees either the
                // old value or the new one.
                CustomProperty.Value = value;
            }
        }

        public void SetOwner(IApplicationComponent owner)
        {
            // This is the only assignment of m_owner, so Owner stays null until SetOwner is
            // called.
            m_owner = owner;
        }

        void CustomPropertyValueChanged(object sender, EventArgs e)
        {
            // A single args instance is passed to both groups, so every handler sees the value
            // read at this moment, even if the property changes while handlers run.
            ValueChangedEventArgs args = new ValueChangedEventArgs(CustomProperty.Value);

            // High-priority handlers always run before low-priority ones. If a group has no
            // subscribers, it is skipped.
            if (HighPriorityValueChanged != null)
            {
                HighPriorityValueChanged(this, args);
            }

            if (LowPriorityValueChanged != null)
            {
                LowPriorityValueChanged(this, args);
            }
        }
    }
}
