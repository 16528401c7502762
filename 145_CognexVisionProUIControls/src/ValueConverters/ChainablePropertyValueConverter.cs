using System;
using System.Linq;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Provides a chain link element that can be linked together to create a
  /// chain of property value converter objects which will manage the conversion
  /// of property values between (typically) the value that needs to be exchanged
  /// with the instrument/tool being configured and the type of value that the
  /// target binding property (e.g. the UI control) expects.
  /// </summary>
  /// <remarks>
  /// You may create your own property value converters by deriving a class
  /// from this class and implementing or overriding the appropriate methods
  /// and attaching it to another chain link derived class object.
  ///
  /// A typical property value converter will implement a constructor that takes
  /// on the external value of the property they will convert.  Upon connecting
  /// themselves to a derived <see cref="ChainablePropertyValueConverter"/>
  /// object, the relevant class declaring the IPropertyValue interface will provide
  /// implementations for its <see cref="TargetType"/>, <see cref="ProcessSetPropertyValue"/>
  /// and <see cref="ProcessGetPropertyValue"/>.  Implementations of the latter
  /// two methods should invoke the <see cref="BaseProcessSetPropertyValue"/>
  /// and <see cref="BaseProcessGetPropertyValue"/> methods first and then manipulate
  /// the value returned by these two method, understanding that the object refers
  /// to the next convert in the "Set" or "Get" chain depending on which method
  /// is being overridden.
  ///
  /// Finally, your converter will need to determine the appropriate return value
  /// for the <see cref="InternalPropertyType"/> which indicates the type of the
  /// property supplied by the next converter.
  /// </remarks>
  public abstract class ChainablePropertyValueConverter
  : Cognex.VisionProUI.Implementation.Internal.IPropertyValueConverter
  {
    #region Member Variables
    /// <summary>
    /// These two fields form a doubly linked list. The rule kept is that if a._next is b, then
    /// b._previous is a. Attach keeps it, and Detach checks it before changing anything.
    /// </summary>
    private ChainablePropertyValueConverter _next;
    private ChainablePropertyValueConverter _previous;
    #endregion Member Variables

    #region Constructors/Destructors
    /// <summary>
    /// Constructor.  Called by derived classes to initialize this object.
    /// </summary>
    protected ChainablePropertyValueConverter()
    {}
    #endregion Constructors/Destructors

    #region Properties
    /// <summary>
    /// Gets the next converter in the chain.
    /// </summary>
    public Cognex.VisionProUI.Implementation.Internal.IPropertyValueConverter NextConverter
    {
      get {
        return _next;
      } // get
    } // NextConverter

    /// <summary>
    /// Gets the previous converter in the chain.
    /// </summary>
    public Cognex.VisionProUI.Implementation.Internal.IPropertyValueConverter PreviousConverter
    {
      get {
        return _previous;
      } // get
    } // PreviousConverter

    /// <summary>
    /// Gets the (Cognex Tool System) property type that this property value converter supports.
    /// </summary>
    /// <remarks>
    /// This property provides the link between the connected <see cref="PreviousConverter"/>
    /// and the internal workings of this converter object.
    /// </remarks>
    public Type PropertyType
    {
      get
      {
        // This walks back to the head of the chain. In a chain A, B, C, C.PropertyType is A's
        // InternalPropertyType, which is the type of the raw property.
        if (_previous != null)
        {
          return _previous.PropertyType;
        } // if
        return InternalPropertyType;
      } // get
    } // PropertyType

    /// <summary>
    /// Gets the type defined as the internal property type by this converter
    /// object.
    /// </summary>
    /// <remarks>
    /// The value of this property should narrow the range of the <see cref="System.Type"/>
    /// returned by the previous converter.  In other words, if the previous
    /// converter returns <see cref="System.Int32"/>, meaning its value can range
    /// from <see cref="System.Int32.MinValue"/> - <see cref="System.Int32.MaxValue"/>, but
    /// this converter deals either in positive integers or strings, then this
    /// property should return a <see cref="System.Type"/> object of <see cref="System.UInt32"/>,
    /// or perhaps <see cref="System.String"/> if the values are to be treated as
    /// strings.
    /// </remarks>
    protected abstract Type InternalPropertyType
    {
      get;
    } // InternalPropertyType

    /// <summary>
    /// Gets the remote target type that this property value is closest related to.
    /// </summary>
    /// <remarks>
    /// Implementers of this property should always return either typeof (bool) to
    /// indicate that this converter will convert the external value stored in
    /// the property to a <see cref="System.Boolean"/> value for display in the UI
    /// and vice versa, or typeof (long) to indicate that <see cref="System.Double"/>
    /// acts as the neutral storage type for property values.
    ///
    /// Implementers should try to avoid types such as <see cref="System.Int32"/>,
    /// <see cref="System.UInt32"/>, etc in favor of bool and <see cref="System.Double"/>
    /// so that value converters may be interchanged more readily throughout derived
    /// classes.
    /// </remarks>
    public abstract Type TargetType
    {
      get;
    } // TargetType
    #endregion Properties

    #region Methods
    /// <summary>
    /// Performs the work of converting an external property value into a value
    /// that the next converter in the chain understands.
    /// </summary>
    /// <param name="value">Instance of the <see cref="System.Object"/>
    /// containing the property value supplied by the converter next in the
    /// chain link.</param>
    /// <returns>Instance of the <see cref="System.Object"/> containing the
    /// property value which can be used by the next converter in the chain.
    /// </returns>
    public abstract object ProcessGetPropertyValue(object value);

    /// <summary>
    /// Performs the work of converting a property value into an external property
    /// value that the next converter in the chain can understand.
    /// </summary>
    /// <param name="value">Instance of the <see cref="System.Object"/>
    /// containing the property value supplied by the previous converter in the
    /// chain link.</param>
    /// <returns>Instance of the <see cref="System.Object"/> containing the
    /// property value which can be used by the next converter in the chain.
    /// </returns>
    public abstract object ProcessSetPropertyValue(object value);
    #endregion Methods

    #region Internal Methods
    /// <summary>
    /// Adds a new property value converter to chain link after the
    /// converter object on which this method is invoked.
    /// </summary>
    /// <param name="value">Reference to the next converter object to add
    /// to the chain.</param>
    /// <exception cref="NotSupportedException">
    /// The supplied object value is no already part of an existing link in a
    /// converter chain.
    /// </exception>
    internal void AttachNext(ChainablePropertyValueConverter value)
    {
      // A converter can belong to only one chain. It must be fully unlinked (both references null)
      // before it is attached.
      if (value._previous != null || value._next != null)
      {
        throw new NotSupportedException ("Cannot attach a converter that is already part of a converter chain");
      } // if

      value._previous = this;
      // This reads the old _next before it is overwritten below. Assigning _next last keeps the
      // former successor reachable while it is relinked.
      value._next = _next;

      if (_next != null)
      {
        _next._previous = value;
      } // if

      _next = value;
    } // AttachNext

    /// <summary>
    /// Adds a new new property value converter to the chain link before
    /// the one on which this method is invoked.
    /// </summary>
    /// <param name="value">Reference to the previous converter object to
    /// add to the chain.</param>
    /// <exception cref="NotSupportedException">The supplied object value is
    /// already party of an existing link in a converter chain.</exception>
    internal void AttachPrevious (ChainablePropertyValueConverter value)
    {
      if (value._previous != null || value._next != null)
      {
        throw new NotSupportedException ("Cannot attach a converter that is already part of a converter chain");
      } // if

      // This reads the old _previous before it is overwritten below, so _previous is assigned
      // last.
      value._previous = _previous;
      value._next = this;

      if (_previous != null)
      {
        _previous._next = value;
      } // if

      _previous = value;
    } // AttachPrevious

    /// <summary>Removes the next converter object from the link in the chain.
    /// </summary>
    internal void DetachNext()
    {
      if (_next == null)
      {
        // Detaching from the tail end is an error, not a no-op.
        throw new ApplicationException ("NextConverter is null; cannot detach");
      } // if

      // The consistency check runs before any field changes, so a throw leaves the chain exactly
      // as it was.
      if (_next._previous != this)
      {
        throw new ApplicationException ("Corrupted converter chain.  Next converter doesn't recognize this converter as previous in the chain.");
      } // if

      ChainablePropertyValueConverter oldNext = _next;
      _next = oldNext._next;

      if (_next != null)
      {
        _next._previous = this;
      } // if

      // The removed node's references are cleared so that AttachNext and AttachPrevious will
      // accept it again.
      oldNext._previous = null;
      oldNext._next = null;
    } // DetachNext

    /// <summary>Removes the previous converter object from the link
    /// in the chain.</summary>
    internal void DetachPrevious()
    {
      if (_previous == null)
      {
        throw new ApplicationException ("PreviousConverter is null; cannot detach");
      } // if

      if (_previous._next != this)
      {
        throw new ApplicationException ("Corrupted converter chain.  Previous converter doesn't recognize this converter as next in the chain.");
      } // if

      ChainablePropertyValueConverter oldPrevious = _previous;
      _previous = oldPrevious._previous;

      if (_previous != null)
      {
        _previous._next = this;
      } // if

      oldPrevious._previous = null;
      oldPrevious._next = null;
    } // DetachPrevious
    #endregion Internal Methods

    #region Protected Methods
    /// <summary>
    /// Provides an implementation of the ProcessGetPropertyValue that passes
    /// the value on to the <see cref="PreviousConverter"/>.
    /// </summary>
    /// <param name="value">Object containing the property value selected by the
    /// user.</param>
    /// <returns>If <see cref="PreviousConverter"/> is null, this method will
    /// simply return the value parameter.  Otherwise it calls the result of
    /// invoking the <see cref="PreviousConverter"/> ProcessGetPropertyValue
    /// method, returning what it returns.</returns>
    protected object BaseProcessGetPropertyValue(object value)
    {
      // The recursion runs back toward the head. The head has no previous link, so it gets its
      // value back unchanged.
      if (_previous != null)
      {
        return _previous.ProcessGetPropertyValue(value);
      } // if

      return value;
    } // BaseProcessGetPropertyValue

    /// <summary>
    /// Provides an implementation of the ProcessSetPropertyValue that passes
    /// the value on to the <see cref="PreviousConverter"/>.
    /// </summary>
    /// <param name="value">Object containing the property value selected by the
    /// user.</param>
    /// <returns>If <see cref="PreviousConverter"/> is null, this method will
    /// simply return the value parameter.  Otherwise it calls the result of
    /// invoking the <see cref="PreviousConverter"/> ProcessSetPropertyValue
    /// method, returning what it returns.</returns>
    protected object BaseProcessSetPropertyValue(object value)
    {
      if (_previous != null)
      {
        return _previous.ProcessSetPropertyValue(value);
      } // if

      return value;
    } // BaseProcessSetPropertyValue
    #endregion Protected Methods
  } // class ChainablePropertyValueConverter
}
