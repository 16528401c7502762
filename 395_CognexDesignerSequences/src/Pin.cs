/*
 * Models a typed pin on a block: it stores a value converted to the pin's Type, can be bound to an
 * operation, and raises events when its index, operation or connections change. Assigning
 * Operation moves the Disconnected and PropertyChanged subscriptions from the old operation to the
 * new one and sets the new operation's AttachedPin back to this pin. Clearing Operation, including
 * when the operation itself reports Disconnected, resets the value to a default. Type is persisted
 * as a string through TypeId and resolved with SystemTypeResolver, falling back to UnsupportedType
 * while keeping the original name.
 */
namespace Cognex.Designer.Sequences
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.Serialization;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Sequences.Internal;
  using Cognex.Diagnostics.Logging;

  /// <summary>
  /// Only the DataMember properties are part of the contract: DefaultValue, Index, IsInput, Name,
  /// Operation and TypeId (under the name "Type"). Parent, Type and the current Value are not
  /// serialized.
  /// </summary>
  [DataContract(Name = "Pin")]
  public class Pin : IAutoTagBindSource
  {
    private int mynIndex;
    /// <summary>
    /// Backing field for Operation; the setter keeps the event subscriptions in step with whatever
    /// this field holds.
    /// </summary>
    private IPinOperation currentOperation;
    /// <summary>
    /// Holds the value after ConvertValue has run; only SetValue writes it.
    /// </summary>
    private object mValue;
    /// <summary>
    /// Last string passed to TypeId, returned again when the type is null or could not be resolved,
    /// so an unknown type name is preserved.
    /// </summary>
    private string nameTypeNotFound;
    private static readonly ILogger Log = LogManager.GetLogger(typeof(Pin));
    /// <summary>The IndexChanged event.</summary>
    private EventHandler indexChanged;

    /// <summary>
    ///    OperationChanged.
    /// </summary>
    private EventHandler mOperationChanged;

    /// <summary>
    /// On connected
    /// </summary>
    private EventHandler<PinConnectionEventArgs> onConnected;

    /// <summary>
    /// On disconnected
    /// </summary>
    private EventHandler<PinConnectionEventArgs> onDisconnected;

    private object mDefaultValue;
    private bool mIsInput;
    private string mName;
    private IBlock mParent;
    private Type mType;

    /// <summary>
    /// Leaves Type null; until a type is set, ConvertValue turns any non-null value into null.
    /// </summary>
    public Pin()
    {
    }

    /// <summary>
    /// Sets Type directly, so nameTypeNotFound stays unset and TypeId reports the resolver's name
    /// for this type.
    /// </summary>
    public Pin(string name, System.Type type, IBlock parent)
    {
      this.Name = name;
      this.Type = type;
      this.Parent = parent;
    }

    public event EventHandler IndexChanged
    {
      // Lock-free subscribe: combine onto a snapshot and store it only if the field still holds
      // that snapshot. If another thread changed it in between, CompareExchange returns the newer
      // delegate and the loop retries, so no subscriber is lost.
      add
      {
        EventHandler eventHandler = this.indexChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.indexChanged, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
      // Same compare-exchange retry as add, removing the handler from the latest snapshot.
      remove
      {
        EventHandler eventHandler = this.indexChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.indexChanged, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    /// <summary>
    /// Uses the same compare-exchange pattern as IndexChanged; the Connected and Disconnected
    /// events below do likewise.
    /// </summary>
    public event EventHandler OperationChanged
    {
      add
      {
        EventHandler eventHandler = this.mOperationChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mOperationChanged, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
      remove
      {
        EventHandler eventHandler = this.mOperationChanged;
        EventHandler eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.mOperationChanged, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    public event EventHandler<PinConnectionEventArgs> Connected
    {
      add
      {
        EventHandler<PinConnectionEventArgs> eventHandler = this.onConnected;
        EventHandler<PinConnectionEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<PinConnectionEventArgs> value2 = (EventHandler<PinConnectionEventArgs>)System.Delegate.Combine(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<PinConnectionEventArgs>>(ref this.onConnected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
      remove
      {
        EventHandler<PinConnectionEventArgs> eventHandler = this.onConnected;
        EventHandler<PinConnectionEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<PinConnectionEventArgs> value2 = (EventHandler<PinConnectionEventArgs>)System.Delegate.Remove(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<PinConnectionEventArgs>>(ref this.onConnected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    public event EventHandler<PinConnectionEventArgs> Disconnected
    {
      add
      {
        EventHandler<PinConnectionEventArgs> eventHandler = this.onDisconnected;
        EventHandler<PinConnectionEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<PinConnectionEventArgs> value2 = (EventHandler<PinConnectionEventArgs>)System.Delegate.Combine(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<PinConnectionEventArgs>>(ref this.onDisconnected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
      remove
      {
        EventHandler<PinConnectionEventArgs> eventHandler = this.onDisconnected;
        EventHandler<PinConnectionEventArgs> eventHandler2;
        do
        {
          eventHandler2 = eventHandler;
          EventHandler<PinConnectionEventArgs> value2 = (EventHandler<PinConnectionEventArgs>)System.Delegate.Remove(eventHandler2, value);
          eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<PinConnectionEventArgs>>(ref this.onDisconnected, value2, eventHandler2);
        }
        while (eventHandler != eventHandler2);
      }
    }

    [DataMember]
    public object DefaultValue
    {
      get
      {
        return this.mDefaultValue;
      }

      set
      {
        this.mDefaultValue = value;
      }
    }

    [DataMember]
    public int Index
    {
      get { return this.mynIndex; }

      // Raises IndexChanged and logs only on a real change, e.g. 2 to 3; setting 3 again does
      // nothing.
      set
      {
        if (this.mynIndex != value)
        {
          this.mynIndex = value;

          if (this.indexChanged != null)
          {
            this.indexChanged(this, EventArgs.Empty);
          }

          if (Log.IsTraceEnabled)
          {
            Log.Trace("New pin index {0} for pin {1}", this.Index, this.Name);
          }
        }
      }
    }

    [DataMember]
    public bool IsInput
    {
      get
      {
        return this.mIsInput;
      }

      set
      {
        this.mIsInput = value;
      }
    }

    [DataMember]
    public string Name
    {
      get
      {
        return this.mName;
      }

      set
      {
        this.mName = value;
      }
    }

    [DataMember]
    public IPinOperation Operation
    {
      get
      {
        return this.currentOperation;
      }

      // Assigning the same operation again returns early, so no events fire and the value is not
      // reset.
      set
      {
        if (this.currentOperation == value)
        {
          return;
        }

        // Unsubscribes from the old operation before replacing it, so that operation can no longer
        // clear or notify this pin.
        if (this.currentOperation != null)
        {
          this.currentOperation.Disconnected -= new EventHandler(this.AttachedBlockRemoved);
        }

        if (this.currentOperation != null)
        {
          this.currentOperation.PropertyChanged -= new PropertyChangedEventHandler(this.OperationOnPropertyChanged);
        }

        this.currentOperation = value;

        if (this.currentOperation != null)
        {
          // When the operation reports Disconnected, AttachedBlockRemoved sets Operation back to
          // null.
          this.currentOperation.Disconnected += new EventHandler(this.AttachedBlockRemoved);
          this.currentOperation.PropertyChanged += new PropertyChangedEventHandler(this.OperationOnPropertyChanged);
          // Gives the new operation a back-reference to this pin.
          this.currentOperation.AttachedPin = this;
        }
        else
        {
          // A pin left without an operation gets its default value back via ResetValue.
          this.ResetValue();
        }

        // Raised after both attaching and detaching, once the new subscriptions are in place.
        this.OnOperationChanged(EventArgs.Empty);
      }
    }

    public virtual IBlock Parent
    {
      get { return this.mParent; }

      set { this.mParent = value; }
    }

    public Type Type
    {
      get
      {
        return this.mType;
      }

      set
      {
        this.mType = value;
      }
    }

    [DataMember(Name = "Type")]
    public string TypeId
    {
      get
      {
        // An unresolved type yields the name it was loaded with, so saving it again writes the
        // same string.
        if (this.Type == null || this.Type == typeof(UnsupportedType))
        {
          return this.nameTypeNotFound;
        }

        return SystemTypeResolver.TypeToName(this.Type);
      }

      set
      {
        // The name is kept even when resolution succeeds, although the getter only returns it for
        // a null or unsupported type.
        this.nameTypeNotFound = value;
        try
        {
          this.Type = SystemTypeResolver.TypeFromName(value);
        }
        catch (Exception e)
        {
          // Resolution failure is only logged; the pin then carries UnsupportedType, which makes
          // ResetValue assign null.
          Log.WarnException("Could not find type " + (value ?? "null") + ".", e);
          this.Type = typeof(UnsupportedType);
        }
      }
    }

    /// <summary>
    /// Getter and Setter methods for the pin value of the Core
    /// </summary>
    public object Value
    {
      get { return this.GetValue(); }
      set { this.SetValue(value); }
    }

    /// <summary>
    /// SourceType and IsEditable implement IAutoTagBindSource; only input pins count as editable.
    /// </summary>
    public Type SourceType => this.Type;

    public bool IsEditable => this.IsInput;

    /// <summary>
    /// Called on connect
    /// </summary>
    /// <param name="sl">Sequence Link</param>
    public void OnConnected(SequenceLink sl)
    {
      // Copies the delegate to a local so the null check and the call use the same list even if
      // handlers change meanwhile.
      var handler = this.onConnected;
      if (handler == null)
      {
        return;
      }

      handler(this, new PinConnectionEventArgs(sl));
    }

    /// <summary>
    /// Called on disconnect
    /// </summary>
    /// <param name="sl">Sequence Link</param>
    public void OnDisconnected(SequenceLink sl)
    {
      var handler = this.onDisconnected;
      if (handler == null)
      {
        return;
      }

      handler(this, new PinConnectionEventArgs(sl));
    }

    /// <summary>
    /// Picks a default in order: explicit DefaultValue, then null for an unknown type, then the
    /// type's own default for value types, e.g. 0 for an int pin, else null. Assigning through
    /// Value runs ConvertValue, so the default is converted to the pin's Type.
    /// </summary>
    internal void ResetValue()
    {
      if (this.DefaultValue != null)
      {
        this.Value = this.DefaultValue;
      }
      else if (this.Type == null || this.Type == typeof(UnsupportedType))
      {
        this.Value = null;
      }
      else if (this.Type.IsValueType)
      {
        this.Value = TypeHelper.GenerateDefaultValueForType(this.Type);
      }
      else
      {
        this.Value = this.DefaultValue;
      }
    }

    /// <summary>
    /// Raises IndexChanged without changing Index, for internal callers that need listeners to
    /// refresh.
    /// </summary>
    internal void NotifyIndexChanged()
    {
      if (this.indexChanged != null)
      {
        this.indexChanged(this, EventArgs.Empty);
      }
    }

    protected virtual void OnOperationChanged(EventArgs e)
    {
      var handler = this.mOperationChanged;
      if (handler == null)
      {
        return;
      }

      handler(this, e);
    }

    /// <summary>
    /// Forwards any property change on the operation as OperationChanged, passing the
    /// PropertyChangedEventArgs as the event args so handlers can cast them to read the property
    /// name.
    /// </summary>
    protected void OperationOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      var handler = this.mOperationChanged;
      if (handler == null)
      {
        return;
      }

      handler(this, propertyChangedEventArgs);
    }

    /// <summary>
    /// Virtual, so a derived pin can store or forward the converted value elsewhere; GetValue must
    /// be overridden to match.
    /// </summary>
    protected virtual void SetValue(object value)
    {
      this.mValue = this.ConvertValue(value);
    }

    protected virtual object GetValue()
    {
      return this.mValue;
    }

    /// <summary>
    /// Tries in order: null stays null; a value already of Type is returned unchanged; a null Type
    /// throws inside the try and yields null. Otherwise the target type's converter is asked to
    /// convert from the value's type, then the value type's converter to convert to the target.
    /// Example: Type int and value "42" uses Int32Converter.ConvertFrom and gives 42.
    /// </summary>
    protected object ConvertValue(object value)
    {
      try
      {
        if (value == null)
        {
          return null;
        }

        if (this.Type.IsInstanceOfType(value))
        {
          return value;
        }
      }
      catch (Exception)
      {
        return null;
      }

      var dataType = value.GetType();

      var converter = TypeDescriptor.GetConverter(this.Type);
      if (converter.CanConvertFrom(dataType))
      {
        return converter.ConvertFrom(value);
      }

      converter = TypeDescriptor.GetConverter(dataType);
      if (converter.CanConvertTo(this.Type))
      {
        return converter.ConvertTo(value, this.Type);
      }

      // Reached when neither converter supports the pair; the exception propagates out of the
      // Value setter.
      throw new InvalidCastException(string.Format("Could not convert a type {0} to type {1}", dataType.FullName, this.Type.FullName));
    }

    private void AttachedBlockRemoved(object sender, EventArgs e)
    {
      // Goes through the Operation setter, which unsubscribes, resets the value and raises
      // OperationChanged.
      this.Operation = null;
    }
  }
}
