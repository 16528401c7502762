/*
 * Exposes one named property of an application component as a tag that can be read, written and
 * watched for changes. The constructor looks the property up by reflection and through
 * TypeDescriptor, builds compiled getter and setter delegates, and subscribes to the descriptor's
 * value-change notification. On each change, handleValueChange reads the new value and raises the
 * high-priority handlers before the low-priority ones. With a non-empty dispatcher id, GetValue
 * and SetValue run through ThreadDispatcher; otherwise they run on the caller's thread under
 * syncLock. Dispose removes the value-change subscription taken in the constructor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using System.ComponentModel;
using System.Threading;

namespace Cognex.Designer.VisionPro.Implementation
{
    public class StandardTag : ApplicationComponent, ITag, IDisposable
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(StandardTag));

        /// <summary>
        /// Null or empty means reads and writes run directly on the calling thread; otherwise it
        /// names the ThreadDispatcher target that GetValue and SetValue pass their work to.
        /// </summary>
        private readonly string dispatcherId;

        /// <summary>
        /// Get a value.
        /// </summary>
        private delegate object Getter();

        /// <summary>
        /// Set a value.
        /// </summary>
        private delegate void Setter(object value);

        /// <summary>
        /// Set only by the three-argument constructor when the dispatcher id is non-empty, wrapping
        /// tryToInvokeWithUiThreadSafe and trySetValueCore so ThreadDispatcher can run them; both
        /// stay null otherwise.
        /// </summary>
        private readonly Getter getter;
        private readonly Setter setter;

        /// <summary>
        /// Serializes every call of the compiled getter and setter made through GetValue, SetValue
        /// and the dispatched wrappers, so a read through them never overlaps a write on this tag.
        /// </summary>
        private readonly object syncLock = new object();
        private readonly object obj;
        private PropertyDescriptor _descriptor;
        /// <summary>
        /// Compiled accessors for the property; _setter stays null when the descriptor reports the
        /// property as read-only, which trySetValueCore then treats as an error.
        /// </summary>
        private DynamicMethodGenerator.Getter _getter;
        private DynamicMethodGenerator.Setter _setter;
        /// <summary>
        /// True when the property carries a ReadOnlyAttribute saying read-only; IsReadOnly checks
        /// it before the descriptor's own flag.
        /// </summary>
        private readonly bool _readOnlyAttribute;

        private EventHandler _disconnected;
        private EventHandler<ValueChangedEventArgs> _highPriorityValueChanged;
        private EventHandler<ValueChangedEventArgs> _lowPriorityValueChanged;

        private TagCategory category = TagCategory.Custom;

        private Type _dataType;

        private string _obsoleteInfo;

        public StandardTag(IApplicationComponent owner,
                                 string propertyName)
        {
            this.obj = owner;
            this.DisplayName = propertyName;

            // Must run first: GetObsoleteInfo and FindReadOnlyValue both read the _descriptor it
            // assigns.
            initializeDescriptors();

            // Set once here; the property has no setter, so it never changes afterwards.
            IsConnected = true;
            IsObsolete = this.GetObsoleteInfo();
            _readOnlyAttribute = this.FindReadOnlyValue();
        }
        public StandardTag(IApplicationComponent owner,
                                 string propertyName,
                                 string dispatcherId)
            : this(owner, propertyName)
        {
            this.dispatcherId = dispatcherId;
            // An empty id leaves getter and setter null, which GetValue and SetValue never touch
            // because they take the direct path in that case.
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                this.getter = new Getter(tryToInvokeWithUiThreadSafe);
                this.setter = new Setter(trySetValueCore);
            }
        }

        #region ITag implementation

        /// <summary>
        /// Fires when a provider/value is disconnected
        /// </summary>
        public event EventHandler Disconnected
        {
            // Lock-free add: read the current delegate, build the combined one, and publish it
            // only if no other thread replaced the field meanwhile; otherwise loop and retry with
            // the newer value.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler;
                do
                {
                    prevHandler = _disconnected;
                    newHandler = (EventHandler)Delegate.Combine(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _disconnected, newHandler, prevHandler) != prevHandler);
            }
            // Same compare-and-swap retry as add, using Delegate.Remove; removing a handler that
            // is not subscribed leaves the list unchanged.
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler;
                do
                {
                    prevHandler = _disconnected;
                    newHandler = (EventHandler)Delegate.Remove(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _disconnected, newHandler, prevHandler) != prevHandler);
            }
        }

        /// <summary>
        /// Event, fires first when the property value has changed
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged
        {
            // Same compare-and-swap loops as Disconnected, applied to the high-priority list and,
            // below, to the low-priority list.
            add
            {
                EventHandler<ValueChangedEventArgs> prevHandler;
                EventHandler<ValueChangedEventArgs> newHandler;
                do
                {
                    prevHandler = _highPriorityValueChanged;
                    newHandler = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _highPriorityValueChanged, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
                EventHandler<ValueChangedEventArgs> prevHandler;
                EventHandler<ValueChangedEventArgs> newHandler;
                do
                {
                    prevHandler = _highPriorityValueChanged;
                    newHandler = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _highPriorityValueChanged, newHandler, prevHandler) != prevHandler);
            }
        }

        /// <summary>
        /// Event, fires last when the property value has changed
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged
        {
            add
            {
                EventHandler<ValueChangedEventArgs> prevHandler;
                EventHandler<ValueChangedEventArgs> newHandler;
                do
                {
                    prevHandler = _lowPriorityValueChanged;
                    newHandler = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _lowPriorityValueChanged, newHandler, prevHandler) != prevHandler);
            }
            remove
            {
                EventHandler<ValueChangedEventArgs> prevHandler;
                EventHandler<ValueChangedEventArgs> newHandler;
                do
                {
                    prevHandler = _lowPriorityValueChanged;
                    newHandler = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(prevHandler, value);
                } while (Interlocked.CompareExchange(ref _lowPriorityValueChanged, newHandler, prevHandler) != prevHandler);
            }
        }

        /// <summary>
        /// Get the tag category
        /// </summary>
        public TagCategory Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Get the datatype of the PropertyTag
        /// </summary>
        public Type DataType
        {
            get
            {
                return _dataType;
            }
            private set
            {
                _dataType = value;
            }
        }
        /// <summary>
        /// Gets display name of the tag
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets connection flag
        /// </summary>
        public bool IsConnected { get; }

        /// <summary>
        /// Check if the PropertyTag is obsolete
        /// </summary>
        public bool IsObsolete { get; }

        /// <summary>
        /// Get a value indicating whether the tag is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // A ReadOnlyAttribute wins even when the property has a public setter.
                if (_readOnlyAttribute)
                {
                    return true;
                }
                if (this._descriptor != null)
                {
                    return this._descriptor.IsReadOnly;
                }
                return false;
            }
        }

        /// <summary>
        /// Get obsolete message
        /// </summary>
        public string ObsoleteInfo
        {
            get
            {
                return this._obsoleteInfo;
            }
            private set
            {
                this._obsoleteInfo = value;
            }
        }

        /// <summary>
        /// Gets a owner application component.
        /// </summary>
        public IApplicationComponent Owner
        {
            get { return this.obj as IApplicationComponent; }
        }

        /// <summary>
        /// Create a proxy object to make reference to tag dispatcher
        /// </summary>
        /// <returns></returns>
        public ITagProxy CreateProxy()
        {
            return new TagProxy
            {
                Source = this
            };
        }

        /// <summary>
        /// Gets value.
        /// </summary>
        /// <returns></returns>
        public object GetValue()
        {
            // On this path exceptions from the getter reach the caller, whereas the dispatched
            // path logs them and yields null.
            if (string.IsNullOrEmpty(this.dispatcherId))
            {
                lock (this.syncLock)
                {
                    return this._getter(this.obj);
                }
            }
            else
            {
                // Runs tryToInvokeWithUiThreadSafe through the dispatcher and returns its result.
                return ThreadDispatcher.Invoke(this.dispatcherId, this.getter);
            }
        }

        /// <summary>
        /// Set a new value.
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(object value)
        {
            // Both paths end in trySetValueCore, so a failed write is logged rather than thrown.
            if (string.IsNullOrEmpty(this.dispatcherId))
            {
                this.trySetValueCore(value);
            }
            else
            {
                ThreadDispatcher.Invoke(this.dispatcherId, this.setter, value);
            }
        }

        #endregion

        public void Dispose()
        {
            this._descriptor.RemoveValueChanged(this.obj, handleValueChange);
        }

        /// <summary>
        /// Raises the Disconnected event.
        /// </summary>
        protected virtual void OnDisconnected()
        {
            _disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the value once and hands the same ValueChangedEventArgs to both lists, so
        /// high-priority and low-priority handlers see an identical value.
        /// </summary>
        private void handleValueChange(object sender, EventArgs e)
        {
            var value = new ValueChangedEventArgs(this._getter(this.obj));
            this._highPriorityValueChanged?.Invoke(this, value);
            this._lowPriorityValueChanged?.Invoke(this, value);
        }

        private bool GetObsoleteInfo()
        {
            // Stops at the first ObsoleteAttribute; a null message becomes an empty string, and
            // ObsoleteInfo stays null when none is found.
            foreach (var attribute in this._descriptor.Attributes)
            {
                if (attribute is ObsoleteAttribute obsolete)
                {
                    this.ObsoleteInfo = obsolete.Message ?? string.Empty;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///  Get value without using ThreadDispatcher.
        /// </summary>
        /// <returns></returns>
        private object tryToInvokeWithUiThreadSafe()
        {
            try
            {
                lock (this.syncLock)
                {
                    return this._getter(this.obj);
                }
            }
            catch(Exception ex)
            {
                logger.TraceException(StringTable.PropertyRecipeTag_TraceException_GetValueFailedInfo + DisplayName, ex);
            }

            return null;
        }

        private bool FindReadOnlyValue()
        {
            // FirstOrDefault on the bool sequence gives false when there is no ReadOnlyAttribute;
            // only the first such attribute's flag counts.
            return _descriptor.Attributes.OfType<ReadOnlyAttribute>().Select(attribute => attribute.IsReadOnly).FirstOrDefault();
        }

        private void initializeDescriptors()
        {
            // Both lookups use DisplayName as the property name, so it must match a property on
            // the owner's runtime type.
            var prop = this.obj.GetType().GetProperty(DisplayName);
            this._descriptor = TypeDescriptor.GetProperties(this.obj.GetType())[DisplayName];

            this._getter = DynamicMethodGenerator.GetPropertyGetter(prop);
            if (!this._descriptor.IsReadOnly)
            {
                this._setter = DynamicMethodGenerator.GetPropertySetter(prop);
            }

            if (_descriptor == null) throw new ArgumentException(StringTable.PropertyRecipeTag_DescriptorError);
            this.DataType = _descriptor.PropertyType;

            // This subscription is what drives handleValueChange; Dispose removes it.
            this._descriptor.AddValueChanged(obj, handleValueChange);
        }

        private void trySetValueCore(object value)
        {
            try
            {
                // A read-only property has no compiled setter; the exception thrown here is caught
                // below and only logged.
                if (_setter == null)
                {
                    throw new ArgumentException(StringTable.PropertyRecipeTag_SetterError);
                }

                lock (this.syncLock)
                {
                    // A null value is ignored, so this method never assigns null to the property.
                    if (value != null)
                    {
                        if (value is System.IConvertible)
                        {
                            // Convertible values are changed to the property type, or to T for a
                            // Nullable<T>; for example the string "5" written to an int? property
                            // becomes Convert.ChangeType("5", typeof(int)), which is 5.
                            this._setter(this.obj, Convert.ChangeType(value, Nullable.GetUnderlyingType(DataType) ?? DataType));
                        }
                        else
                        {
                            // Other values are passed unchanged and must already be assignable to
                            // the property type.
                            this._setter(this.obj, value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Missing-setter, conversion and setter exceptions all end here; the caller gets
                // no signal that the write failed.
                logger.TraceException(StringTable.PropertyRecipeTag_TraceException_SetterFailedInfo + DisplayName, ex);
            }
        }
    }
}
