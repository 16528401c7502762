using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics;
using Cognex.Diagnostics.Logging;
using Newtonsoft.Json;

namespace Cognex.Designer.Sequences
{
    /// <summary>Represents a Pin.</summary>
    [DataContract]
    public class Pin : IAutoTagBindSource
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(Pin));

        private int index;
        private IPinOperation operation;
        private object sampleData;
        private string typeIdCache;
        private object defaultValue;
        private bool isInput;
        private string name;
        private IBlock parent;
        private Type type;

        public Pin()
        {
        }

        /// <summary>
        /// Type is assigned directly here, so TypeId's cached name stays null until TypeId itself
        /// is set.
        /// </summary>
        public Pin(string name, Type type, IBlock parent)
        {
            Name = name;
            Type = type;
            Parent = parent;
        }

        /// <summary>Event raised when the index of the pin changes.</summary>
        public event EventHandler IndexChanged;

        /// <summary>Event raised when the operation of the pin or one of its properties changes.</summary>
        public event EventHandler OperationChanged;

        /// <summary>Indicates the zero-based index of the pin within its parent block.</summary>
        [DataMember]
        public int Index
        {
            get => index;
            set
            {
                // Returning early on an unchanged index keeps IndexChanged from firing for
                // assignments that change nothing.
                if (index == value) return;
                index = value;
                IndexChanged?.Invoke(this, EventArgs.Empty);
                // The trace call is guarded so the argument array is only built when tracing is
                // enabled.
                ILogger obj = log;
                if (obj.IsTraceEnabled)
                    obj.Trace("Index of pin {0} changed to {1}.", new object[2]
                    {
                        Name,
                        Index
                    });
            }
        }

        /// <summary>Returns whether or not the pin is an input pin.</summary>
        [DataMember]
        public bool IsInput
        {
            get => isInput;
            set => isInput = value;
        }

        /// <summary>
        /// Gets or sets the name of the pin. The name is how the pin will be
        /// referenced within the sequence execution engine and to other blocks.
        /// This name must be unique within the scope of the sequence in which
        /// it is used.
        /// </summary>
        [DataMember]
        public string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>Gets or sets the operation attached to this pin.</summary>
        [DataMember]
        public IPinOperation Operation
        {
            get => operation;
            set
            {
                // Reassigning the same operation is a no-op, so handlers are never subscribed
                // twice and no change event fires.
                if (operation == value)
                    return;
                // Handlers are removed from the old operation first, so a detached operation can
                // no longer clear or notify this pin.
                if (operation != null)
                    operation.Disconnected -= OperationOnDisconnected;
                if (operation != null)
                    operation.PropertyChanged -= OperationOnPropertyChanged;
                operation = value;
                if (operation != null)
                {
                    operation.Disconnected += OperationOnDisconnected;
                    operation.PropertyChanged += OperationOnPropertyChanged;
                    // The operation is told which pin it is attached to only after the handlers
                    // are wired, so events it raises during attachment reach this pin.
                    operation.AttachedPin = this;
                }
                else
                    ResetValue();
                // Raised on both attach and detach, after the pin is fully updated.
                OnOperationChanged(EventArgs.Empty);
            }
        }

        /// <summary>The <see cref="T:Cognex.Designer.Sequences.IBlock" /> that this pin belongs to.</summary>
        /// <remarks>
        /// This property is set by the <see cref="T:Cognex.Designer.Sequences.Sequence" /> when a
        /// pin is added to the block.
        /// </remarks>
        public virtual IBlock Parent
        {
            get => parent;
            set => parent = value;
        }

        /// <summary>Indicates the data type of the pin.</summary>
        /// <remarks>
        /// The Type must be serializable to and from XML, and is required for executing
        /// blocks. Because Type is not serializable to XML, the name of the type is stored
        /// on disk instead.
        /// </remarks>
        public Type Type
        {
            get => type;
            set => type = value;
        }

        /// <summary>
        /// The type name of this pin. This is used for serialization
        /// purposes.
        /// </summary>
        [DataMember(Name = "Type")]
        public string TypeId
        {
            get
            {
                // A missing or unsupported type falls back to the name last assigned, so a type
                // that could not be resolved on load is written back unchanged instead of being
                // lost.
                if (Type == null || Type == typeof(UnsupportedType))
                    return typeIdCache;
                return SystemTypeResolver.TypeToName(Type);
            }
            set
            {
                // The raw name is cached before resolving so the getter can return it if
                // resolution fails.
                typeIdCache = value;
                try
                {
                    Type = SystemTypeResolver.TypeFromName(value);
                }
                catch (Exception ex)
                {
                    log.WarnException("Failed to load data type " + (value ?? "<null>") + ".", ex);
                    // UnsupportedType marks the pin as unresolved rather than leaving Type null;
                    // the getter and ResetValue both test for it.
                    Type = typeof(UnsupportedType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the data associated with the pin. Only meaningful for pins without an operation
        /// attached
        /// </summary>
        public object Value
        {
            // Value is backed by sampleData, which has no DataMember, so it is not persisted; only
            // DefaultValue is.
            get => GetValue();
            set => SetValue(value);
        }

        /// <summary>Gets the <see cref="T:System.Type" /> of the value associated with the pin.</summary>
        public Type SourceType => Type;

        /// <summary>A value indicating whether or not the value of this pin can be changed by the user.</summary>
        public bool IsEditable => IsInput;

        /// <summary>Event raised when a pin is connected to.</summary>
        public event EventHandler<PinConnectionEventArgs> Connected;

        /// <summary>Event raised when a pin is disconnected from.</summary>
        public event EventHandler<PinConnectionEventArgs> Disconnected;

        /// <summary>
        /// Used when referencing connected values to retrieve the current sample
        /// for each updated block execution. Only meaningful for input pins.
        /// </summary>
        [DataMember]
        public object DefaultValue
        {
            get => defaultValue;
            set => defaultValue = value;
        }

        /// <summary>Called when this pin is connected to another pin.</summary>
        /// <param name="sl">Information about the other pin.</param>
        public void OnConnected(SequenceLink sl)
        {
            EventHandler<PinConnectionEventArgs> eventHandler;
            if ((eventHandler = Connected) == null)
                return;
            eventHandler(this, new PinConnectionEventArgs(sl));
        }

        /// <summary>Called when this pin is disconnected to another pin.</summary>
        /// <param name="sl">Information about the other link.</param>
        public void OnDisconnected(SequenceLink sl)
        {
            EventHandler<PinConnectionEventArgs> eventHandler;
            if ((eventHandler = Disconnected) == null)
                return;
            eventHandler(this, new PinConnectionEventArgs(sl));
        }

        /// <summary>
        /// Restores the value to DefaultValue, or to the type's default for value types with no
        /// default set.
        /// </summary>
        internal void ResetValue()
        {
            // A null default on a value type would leave Value null, which an int or bool pin
            // cannot meaningfully hold, so a generated default for the type is used instead.
            if (DefaultValue == null && Type != null && Type != typeof(UnsupportedType) && Type.IsValueType)
                Value = TypeHelper.GenerateDefaultValueForType(Type);
            else
                Value = DefaultValue;
        }

        /// <summary>
        /// Raises IndexChanged without changing the index, for callers that need listeners
        /// refreshed.
        /// </summary>
        internal void NotifyIndexChanged()
        {
            EventHandler indexChanged;
            if ((indexChanged = IndexChanged) == null)
                return;
            indexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the pin's <see cref="P:Cognex.Designer.Sequences.Pin.Operation" /> has changed.
        /// </summary>
        /// <param name="e">
        /// A <see cref="T:System.EventArgs" /> containing the event data.
        /// </param>
        protected virtual void OnOperationChanged(EventArgs e)
        {
            EventHandler operationChanged;
            if ((operationChanged = OperationChanged) == null)
                return;
            operationChanged(this, e);
        }

        /// <summary>
        /// A method to handle changes to the <see cref="P:Cognex.Designer.Sequences.Pin.Operation" /> properties.
        /// </summary>
        /// <remarks>
        /// Currently this does nothing but relay the property change events to the pin.  Each operation
        /// is responsible for modifying the <see cref="P:Cognex.Designer.Sequences.Pin.DefaultValue" /> for its
        /// connected pin(s).
        /// </remarks>
        protected void OperationOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The PropertyChangedEventArgs is forwarded as the event argument, so OperationChanged
            // handlers can cast it to learn which property changed.
            EventHandler operationChanged = OperationChanged;
            if (operationChanged == null)
                return;
            operationChanged(this, propertyChangedEventArgs);
        }

        /// <summary>
        /// Sets the value of this pin; this is typically used for input pin values only.
        /// This will be ignored (or thrown in the case of strong typed pins) if the pin.
        /// This value can't be changed.
        /// </summary>
        /// <param name="value">The new value for this pin.</param>
        protected virtual void SetValue(object value)
        {
            sampleData = ConvertValue(value);
        }

        /// <summary>
        /// Retrieves the value for this pin; this is typically used for input pin values only.
        /// This will be ignored (or thrown in the case of strong typed pins) if the pin.
        /// This value can't be changed.
        /// </summary>
        /// <returns>The current value of the pin.</returns>
        protected virtual object GetValue()
        {
            return sampleData;
        }

        /// <summary>
        /// Converts the object to the type of this pin.
        /// </summary>
        /// <param name="value">The source value.</param>
        /// <returns>The converted value.</returns>
        protected object ConvertValue(object value)
        {
            // A null Type makes IsInstanceOfType throw; the catch turns that into a null value
            // rather than an exception.
            try
            {
                if (value == null)
                    return null;
                // Values already of the pin type are returned as they are, without conversion.
                if (Type.IsInstanceOfType(value))
                    return value;
            }
            catch (Exception)
            {
                return null;
            }
            Type sourceType = value.GetType();
            // The target type's converter is tried first; the source type's converter is only a
            // fallback.
            TypeConverter converter = TypeDescriptor.GetConverter(Type);
            if (converter.CanConvertFrom(sourceType))
                return converter.ConvertFrom(value);
            TypeConverter sourceConverter = TypeDescriptor.GetConverter(sourceType);
            // The value is passed as the context instance so the source converter can inspect the
            // actual object when deciding whether it can convert it.
            DesignerTypeConversionContext conversionContext = new DesignerTypeConversionContext();
            conversionContext.Instance = value;
            // If neither converter can handle the pair, setting Value throws InvalidCastException,
            // so callers of Value must expect it.
            if (!sourceConverter.CanConvertTo(conversionContext, Type))
                throw new InvalidCastException(string.Format("Unable to convert a value of type {0} to {1}.", sourceType.FullName, Type.FullName));
            return sourceConverter.ConvertTo(value, Type);
        }

        /// <summary>
        /// When the operation reports it is disconnected, the pin drops it through the Operation
        /// setter, which unsubscribes and resets the value.
        /// </summary>
        private void OperationOnDisconnected(object sender, EventArgs e)
        {
            Operation = null;
        }
    }
}
