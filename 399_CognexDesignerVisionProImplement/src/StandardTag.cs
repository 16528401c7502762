using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Exposes one property of the owner as a tag. When a dispatcher id is given, reads and writes
    /// run through that dispatcher; otherwise they run on the caller's thread under syncRoot.
    /// </summary>
    public class StandardTag : ApplicationComponent, ITag
    {
        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;
        
        #region Fields

        private static readonly ILogger Logger;

        /// <summary> Identifier of the dispatcher thread that accesses the tag. </summary>
        private readonly string dispatcherId;
        /// <summary> Delegate used to read the value on the dispatcher thread. </summary>
        private readonly GetValueHandler getValueHandler;
        /// <summary> Delegate used to write the value on the dispatcher thread. </summary>
        private readonly SetValueHandler setValueHandler;
        
        /// <summary>
        /// Object owning the external data represented by this ITag.
        /// </summary>
        private readonly object dataOwner;
        /// <summary>
        /// Object which must be locked to synchronize access to the external data.
        /// </summary>
        private readonly object syncRoot;
        /// <summary> Property descriptor of the tag. </summary>
        private PropertyDescriptor propertyDescriptor;
        /// <summary> Fast property getter. </summary>
        private Cognex.Designer.Core.Internal.Getter getter;
        /// <summary> Fast property setter. </summary>
        private Cognex.Designer.Core.Internal.Setter setter;
        /// <summary> Determines whether the tag is marked with ObsoleteAttribute. </summary>
        private readonly bool isObsolete;
        /// <summary> Determines whether the tag is marked with ReadOnlyAttribute. </summary>
        private readonly bool isMarkedReadOnly;
        /// <summary> Determines whether the tag is connected to its data. </summary>
        private readonly bool isConnected;
        /// <summary> Name of the tag. </summary>
        private readonly string displayName;
        /// <summary>An internal use string which provides information about why this tag usage is obsolete.</summary>
        private string obsoleteInfo;
        /// <summary> Category of the tag. </summary>
        private TagCategory category;
        /// <summary> Type of the tag value. </summary>
        private Type dataType;
        /// <summary> Component owning the tag. </summary>
        private readonly IApplicationComponent owner;

        #endregion Fields

        #region Properties

        public TagCategory Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        public Type DataType
        {
            get { return this.dataType; }
            private set { this.dataType = value; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
        }

        public bool IsConnected
        {
            get { return this.isConnected; }
        }

        public bool IsObsolete
        {
            get { return this.isObsolete; }
        }

        public bool IsReadOnly
        {
            get
            {
								// A ReadOnlyAttribute marking wins over the descriptor's own
								// read-only state.
								if (this.isMarkedReadOnly)
								{
									return true;
								}
								if (this.propertyDescriptor == null)
								{
									return false;
								}
                return this.propertyDescriptor.IsReadOnly;
            }
        }

        public string ObsoleteInfo
        {
            get { return this.obsoleteInfo; }
            private set { this.obsoleteInfo = value; }
        }

        public IApplicationComponent Owner
        {
            get { return this.owner; }
        }
        #endregion Properties

        #region Constructors (2)

        /// <summary> Constructs a tag whose access is synchronized by a lock. </summary>
        /// <param name="owner"> The owner. </param>
        /// <param name="propertyName"> Name of the property. </param>
        public StandardTag(IApplicationComponent owner, string propertyName)
        {
            this.dataOwner = owner;
            this.syncRoot = new object();
            this.displayName = propertyName;
            // Must run before CheckObsolete and CheckReadOnly, which read propertyDescriptor.
            // Throws ArgumentException when the owner has no such property.
            this.InitializeProperty();
            this.isConnected = true;
            this.isObsolete = CheckObsolete();
            this.isMarkedReadOnly = CheckReadOnly();
            this.owner = owner;
            this.category = TagCategory.Parameter;
        }
        
        /// <summary> Constructs a tag. You can specify which thread could access the tag. </summary>
        /// <param name="owner"> The owner. </param>
        /// <param name="propertyName"> The property name. </param>
        /// <param name="dispatcherId"> Identifier for the dispatcher. </param>
        public StandardTag(IApplicationComponent owner, string propertyName, string dispatcherId) : this(owner, propertyName)
        {
            this.dispatcherId = dispatcherId;
            // A null or empty id leaves both handlers null, so GetValue and SetValue take the lock
            // path.
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                this.setValueHandler = new SetValueHandler(this.SetValueCore);
                this.getValueHandler = new GetValueHandler(this.GetValueCore);
            }
        }
        #endregion Constructors (2)
        
        #region Methods

        public ITagProxy CreateProxy()
        {
            return new TagProxy
            {
                Source = this
            };
        }
        
        public object GetValue()
        {
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                // On this path GetValueCore logs any getter failure and returns null. The lock
                // path below lets the exception reach the caller.
                return ThreadDispatcher.Invoke(dispatcherId, this.getValueHandler, Array.Empty<object>());
            }

            lock (this.syncRoot)
            {
                return this.getter(this.dataOwner);
            }
        }

        public void SetValue(object value)
        {
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                ThreadDispatcher.Invoke(dispatcherId, this.setValueHandler, new object[] { value });
                return;
            }

            // Still takes syncRoot inside SetValueCore.
            this.SetValueCore(value);
        }

        public void Dispose()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in InitializeProperty.
            this.propertyDescriptor.RemoveValueChanged(dataOwner, new EventHandler(OnPropertyValueChanged));
        }

        protected virtual void OnDisconnected()
        {
            EventHandler handler = this.Disconnected;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        private void OnPropertyValueChanged(object sender, EventArgs e)
        {
            // Reads without taking syncRoot. High-priority handlers run before low-priority ones,
            // and both receive the same args instance.
            ValueChangedEventArgs args = new ValueChangedEventArgs(this.getter(dataOwner));
            EventHandler<ValueChangedEventArgs> highPriority = this.HighPriorityValueChanged;
            highPriority?.Invoke(this, args);

            EventHandler<ValueChangedEventArgs> lowPriority = this.LowPriorityValueChanged;
            lowPriority?.Invoke(this, args);
        }

        private bool CheckObsolete()
        {
            foreach (object obj in this.propertyDescriptor.Attributes)
            {
                if (!(obj is ObsoleteAttribute))
                {
                    continue;
                }

                // The first ObsoleteAttribute found wins. A null message is stored as an empty
                // string.
                this.ObsoleteInfo = (!(((ObsoleteAttribute)obj).Message is string) ? string.Empty : ((ObsoleteAttribute)obj).Message);
                return true;
            }
            return false;
        }

        private bool CheckReadOnly()
        {
            // With no ReadOnlyAttribute, FirstOrDefault yields false.
            return this.propertyDescriptor.Attributes.OfType<ReadOnlyAttribute>().Select<ReadOnlyAttribute, bool>((ReadOnlyAttribute attribute) => attribute.IsReadOnly).FirstOrDefault<bool>();
        }

        private object GetValueCore()
        {
            try
            {
                object obj = this.syncRoot;
                lock (obj)
                {
                    return this.getter(this.dataOwner);
                }
            }
            catch (Exception exception)
            {
                Logger.TraceException(string.Concat("Could not get specific tag value for display name: ", this.DisplayName), exception);
            }
            return null;
        }

        private void InitializeProperty()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(dataOwner.GetType());
            // The descriptor comes from TypeDescriptor, but the fast getter and setter are built
            // from this reflected PropertyInfo.
            PropertyInfo property = dataOwner.GetType().GetProperty(DisplayName);
            this.propertyDescriptor = properties[this.DisplayName];
            if (this.propertyDescriptor == null)
            {
                throw new ArgumentException("Could not find a property descriptor for the tag.");
            }

            this.DataType = this.propertyDescriptor.PropertyType;
            this.propertyDescriptor.AddValueChanged(dataOwner, new EventHandler(this.OnPropertyValueChanged));
            this.getter = Cognex.Designer.Core.Internal.DynamicMethodGenerator.GetPropertyGetter(property);
            if (this.propertyDescriptor.IsReadOnly)
            {
                // For a read-only descriptor the setter stays null, so SetValueCore rejects every
                // write.
                return;
            }

            this.setter = Cognex.Designer.Core.Internal.DynamicMethodGenerator.GetPropertySetter(property);
        }


        private void SetValueCore(object value)
        {
            try
            {
								if (this.setter == null) 
								{ 
									// Thrown only to reach the catch below. The caller sees no
									// exception, only a log entry.
									throw new ArgumentException("The tag value cannot be set.");
								}
								// A null value writes nothing.
								if (value != null)
								{
										lock (this.syncRoot)
										{
												if (!(value is IConvertible))
												{ 
													this.setter(this.dataOwner, value);
												}
												else
												{
													// Converts with the current culture, e.g. the string
													// "5" for an Int32 property becomes 5. A failed
													// conversion is caught and logged, and the property
													// keeps its old value.
													this.setter(this.dataOwner, Convert.ChangeType(value, Nullable.GetUnderlyingType(this.DataType) ?? this.DataType, null));
												}
										}
								}
            }
#pragma warning disable CA1031 // Do not catch general exception types
            catch (Exception exception)
#pragma warning restore CA1031 // Do not catch general exception types
            {
                Logger.TraceException(string.Concat("Could not set tag value for display name: ", DisplayName), exception);
            }
        }
        
        static StandardTag()
        {
            Logger = LogManager.GetLogger(typeof(StandardTag));
        }

				/// <summary>
				/// Signatures that ThreadDispatcher.Invoke calls on the dispatcher thread.
				/// </summary>
				private delegate object GetValueHandler();

				private delegate void SetValueHandler(object value);
				#endregion Methods
		}
}
