using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using MivaNix.Implementation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using InstanceData = Cognex.Rbbt.Interop.InstanceData;
using System.Linq;
namespace MivaNix
{
  /// <summary>
  /// Represents a double-precision floating-point collection.
  /// </summary>
  public sealed partial class DoubleCollection : MivaNix.Implementation.CollectionOfdouble, IObject
  {
    #region Static constructor and member fields
    /// <summary>
    /// Null only when the internal constructor was given a null handle; every member checks it
    /// first and throws ObjectDisposedException, so a null handle reads as a disposed object.
    /// </summary>
    private InteropHandle _interopHandle;
    #endregion Static constructor and member fields

    #region IObject implementation
    /// <summary>
    /// Gets the interop handle of this <see cref="DoubleCollection"/>.
    /// </summary>
    public override IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    #endregion IObject implementation

    #region Constructors (3)
    /// <overloads>
    /// Initializes a new instance of the <see cref="DoubleCollection"/> class.
    /// </overloads>
    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleCollection"/> class.
    /// </summary>
    public DoubleCollection()
    {
      // The native call returns a status in InstanceData and the new object through the out
      // parameter; ThrowIfError must run before the handle is wrapped so a failed construction
      // never produces a half-built instance.
      var _result = InteropSupport.MivaNix_DoubleCollection_Construct_(out InstanceData _handle);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle( _handle );
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleCollection"/> class
    /// and reserves space for at least a specified number of items.
    /// </summary>
    /// <param name="minimumCapacity">
    /// The desired minimum size of the collection.
    /// </param>
    public DoubleCollection( long minimumCapacity )
    {
      // Capacity is passed through unchanged as a 64-bit value; negative or oversized requests are
      // left to the native library, whose error surfaces through ThrowIfError.
      var _result = InteropSupport.MivaNix_DoubleCollection_Construct_0_int64_t(minimumCapacity, out InstanceData _handle);
      _result.ThrowIfError();
      _interopHandle = new InteropHandle( _handle );
    }

    /// <summary>
    /// Wraps an existing native object without calling a native constructor; the caller supplies
    /// the handle, and no null check is made here.
    /// </summary>
    internal DoubleCollection( InteropHandle handle )
    {
      _interopHandle = handle;
    }
    #endregion Constructors

    #region Methods (25)

    #region General static methods (0)

    // No static methods available

    #endregion General static methods

    #region Public instance methods (25)
    /// <inheritdoc />
    /// <summary>Raised when <see cref="DoubleCollection"/> changes occur.</summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // Each event has a fixed slot number (Changed 0 through ReplacedItem 10) that pairs this
        // event with its InteropSupport handler type; Subscribe and Unsubscribe must use the same
        // number or removal will not find the handler.
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        // The second type argument names the nested handler class that owns the native callback
        // for this slot; changing it while keeping slot 0 would attach the wrong native event.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(
          this.Handle, 0, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<ChangedEventArgs>(
          this.Handle, 0, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised before the collection's data has been cleared.</summary>
    public override event EventHandler<System.EventArgs> Clearing
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(
          this.Handle, 1, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<System.EventArgs>(
          this.Handle, 1, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised after the collection's data has been cleared.</summary>
    public override event EventHandler<System.EventArgs> Cleared
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(
          this.Handle, 2, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<System.EventArgs>(
          this.Handle, 2, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised before the collection's data has been inserted.</summary>
    public override event EventHandler<CollectionInsertEventArgs<double>> InsertingItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionInsertEventArgs<double>, InteropSupport.InsertingItemEvent>(
          this.Handle, 3, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionInsertEventArgs<double>>(
          this.Handle, 3, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised after the collection's data has been inserted.</summary>
    public override event EventHandler<CollectionInsertEventArgs<double>> InsertedItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionInsertEventArgs<double>, InteropSupport.InsertedItemEvent>(
          this.Handle, 4, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionInsertEventArgs<double>>(
          this.Handle, 4, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised before the collection's data has been moved.</summary>
    public override event EventHandler<CollectionMoveEventArgs> MovingItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(
          this.Handle, 5, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionMoveEventArgs>(
          this.Handle, 5, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised after the collection's data has been moved.</summary>
    public override event EventHandler<CollectionMoveEventArgs> MovedItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(
          this.Handle, 6, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionMoveEventArgs>(
          this.Handle, 6, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised before the collection's data has been removed.</summary>
    public override event EventHandler<CollectionRemoveEventArgs<double>> RemovingItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionRemoveEventArgs<double>, InteropSupport.RemovingItemEvent>(
          this.Handle, 7, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionRemoveEventArgs<double>>(
          this.Handle, 7, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised after the collection's data has been removed.</summary>
    public override event EventHandler<CollectionRemoveEventArgs<double>> RemovedItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionRemoveEventArgs<double>, InteropSupport.RemovedItemEvent>(
          this.Handle, 8, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionRemoveEventArgs<double>>(
          this.Handle, 8, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised before the collection's data has been replaced.</summary>
    public override event EventHandler<CollectionReplaceEventArgs<double>> ReplacingItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionReplaceEventArgs<double>, InteropSupport.ReplacingItemEvent>(
          this.Handle, 9, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionReplaceEventArgs<double>>(
          this.Handle, 9, value);
      }
    }

    /// <inheritdoc />
    /// <summary>Raised after the collection's data has been replaced.</summary>
    public override event EventHandler<CollectionReplaceEventArgs<double>> ReplacedItem
    {
      add
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Subscribe<CollectionReplaceEventArgs<double>, InteropSupport.ReplacedItemEvent>(
          this.Handle, 10, value);
      }
      remove
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");

        EventManager.Unsubscribe<CollectionReplaceEventArgs<double>>(
          this.Handle, 10, value);
      }
    }

    /// <inheritdoc />
        public override int Count
    {
      get
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        // Every read goes to the native list, so Count can change between calls if the native side
        // is modified elsewhere.
        var _result = InteropSupport.MivaNix_DoubleCollection_Get_Count(Conversion.ToHandle(this), out int __returnValue);
        _result.ThrowIfError();
        return __returnValue;
      }
    }

    /// <inheritdoc />
    public override bool IsReadOnly
    {
      get
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        // The native side writes a one-byte bool, which is why the import marshals it as I1 rather
        // than the default four-byte BOOL.
        var _result = InteropSupport.MivaNix_DoubleCollection_Get_IsReadOnly(Conversion.ToHandle(this), out bool __returnValue);
        _result.ThrowIfError();
        return __returnValue;
      }
    }

    /// <inheritdoc />
    public override long Capacity
    {
      get
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        var _result = InteropSupport.MivaNix_DoubleCollection_Get_Capacity(Conversion.ToHandle(this), out long __returnValue);
        _result.ThrowIfError();
        return __returnValue;
      }
    }

    /// <summary>
    /// Returns whether changed event is suspended or not.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        // Reported as an int, not a bool, so it can carry more than on/off; callers should treat
        // any nonzero value as suspended.
        var _result = InteropSupport.MivaNix_DoubleCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int __returnValue);
        _result.ThrowIfError();
        return __returnValue;
      }
    }

    /// <inheritdoc />
    public override double GetItem( int index )
    {
      if( _interopHandle == null ) throw new ObjectDisposedException( "Handle" );
      // The index is not checked here; an out-of-range index is reported by the native library and
      // thrown by ThrowIfError.
      var _result = InteropSupport.MivaNix_DoubleCollection_Item_0_int32_tconst_( Conversion.ToHandle( this ), index, out double __returnValue );
      _result.ThrowIfError();
      return __returnValue;
    }

    /// <inheritdoc />
    public override void Add(double value)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_DoubleCollection_Add_0_const_double_ref_(Conversion.ToHandle(this), value).ThrowIfError();
    }

    /// <inheritdoc />
    public override void Clear()
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_DoubleCollection_Clear_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <inheritdoc />
    public override bool Contains(double item)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // Matching is done natively on exact double values, so results for NaN or for values
      // differing only in rounding depend on the native comparison.
      var _result = InteropSupport.MivaNix_DoubleCollection_Contains_0_const_double_ref_const_(Conversion.ToHandle(this), item, out bool __returnValue);
      _result.ThrowIfError();
      return __returnValue;
    }

    /// <inheritdoc />
    public override int IndexOf(double item)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The not-found value comes from the native library; the wrapper adds no conversion of its
      // own.
      var _result = InteropSupport.MivaNix_DoubleCollection_IndexOf_0_const_double_ref_const_(Conversion.ToHandle(this), item, out int __returnValue);
      _result.ThrowIfError();
      return __returnValue;
    }

    /// <inheritdoc />
    public override void Insert(int index, double value)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_DoubleCollection_Insert_0_int32_t_1_const_double_ref_(Conversion.ToHandle(this), index, value).ThrowIfError();
    }

    /// <inheritdoc />
    public override void setItem( int index, double value )
    {
      if( _interopHandle == null ) throw new ObjectDisposedException( "Handle" );
      // Backs the indexer setter; the lower-case name matches the native entry point and the base
      // class member it overrides.
      InteropSupport.MivaNix_DoubleCollection_setItem_0_int32_t_1_const_double_ref_( Conversion.ToHandle( this ), index,value ).ThrowIfError();
    }

    /// <inheritdoc />
    public override void Move(int fromIndex, int toIndex)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // Both indices go straight to native code, which raises MovingItem and MovedItem with the
      // same pair.
      InteropSupport.MivaNix_DoubleCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
    }

    /// <inheritdoc />
    public override bool Remove(double value)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // Returns false when the value is absent rather than throwing; only native errors throw.
      var _result = InteropSupport.MivaNix_DoubleCollection_Remove_0_const_double_ref_(Conversion.ToHandle(this), value, out bool __returnValue);
      _result.ThrowIfError();
      return __returnValue;
    }

    /// <inheritdoc />
    public override void RemoveAt(int index)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_DoubleCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
    }

    /// <inheritdoc />
    public override void Reserve(long index)
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The parameter is named index but is the requested capacity, passed as a 64-bit count like
      // the constructor's minimumCapacity.
      InteropSupport.MivaNix_DoubleCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
    }

    /// <summary>
    /// Resume the ChangedEvent and call the function RaiseChangedEvent.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // Pairs with SuspendChangedEvent; ChangedEventSuspended reports the current suspension
      // state.
      InteropSupport.MivaNix_DoubleCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Suspend the ChangedEvent.
    /// </summary>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_DoubleCollection_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// Returns the runtime type metadata of this object.
    /// </summary>
    public override TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The native call returns an object handle, which Conversion.GetObject maps to a managed
      // TypeMeta.
      var _result = InteropSupport.MivaNix_DoubleCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData __returnValue);
      _result.ThrowIfError();
      return Conversion.GetObject<TypeMeta>( __returnValue );
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The string comes back as a native pointer and is converted by Conversion.GetString.
      var _result = InteropSupport.MivaNix_DoubleCollection_ToString_(Conversion.ToHandle(this), out IntPtr __returnValue);
      _result.ThrowIfError();
      return Conversion.GetString( __returnValue );
    }

    /// <summary>
    /// Provides a hash function suitable for System.Collections.Hashtable, etc.
    /// </summary>
    /// <returns>A hashcode.</returns>
    public override int GetHashCode()
    {
      // Reads the Handle property rather than the field; both give the same object, so the
      // disposed check matches the other members.
      if (Handle == null) throw new ObjectDisposedException("Handle");
      // Hashes the native address, so two wrappers around the same native object share a hash
      // code.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// Determines whether two instances of the the DoubleCollection class are not equal.
    /// </summary>
    /// <param name="a">First object to compare.</param>
    /// <param name="b">Second object to compare.</param>
    /// <returns><code>true</code> if the parameters are not equal; otherwise <code>false</code>.</returns>
    public static bool operator !=( DoubleCollection a, DoubleCollection b ) { return ! ( a == b ); }

    /// <summary>
    /// Determines whether two instances of the DoubleCollection class are equal.
    /// </summary>
    /// <param name="a">First object to compare.</param>
    /// <param name="b">Second object to compare.</param>
    /// <returns><code>true</code> if the parameters are equal; otherwise <code>false</code>.</returns>
    public static bool operator ==( DoubleCollection a, DoubleCollection b )
    {
      // Two nulls are equal; a null and a non-null are not, without calling Equals on null.
      if( ReferenceEquals( a, null ) ) return ReferenceEquals( b, null );
      return a.Equals( b );
    }

    /// <summary>
    /// Determines whether this instance of the DoubleCollection class is equal to another instance.
    /// </summary>
    /// <param name="obj">Object to compare to this instance.</param>
    /// <returns><code>true</code> if the parameters are equal; otherwise <code>false</code>.</returns>
    public override bool Equals(object obj)
    {
      var other = obj as DoubleCollection;
      if (ReferenceEquals(other, null)) return false;
      if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
      // Equality compares the native addresses, so two distinct wrappers of one native list
      // count as equal; an object of another type is never equal.
      return Handle.Address.Equals(other.Handle.Address);
    }
    #endregion Public instance methods

    #endregion Methods

    #region Manual implementations
    /// <inheritdoc />
    /// <exception cref="ArgumentNullException"><paramref name="array"/> is null.</exception>
    /// <exception cref="ArgumentOutOfRangeException">
    /// <para><paramref name="arrayIndex"/> is less than 0 or greater than array.Length.</para>
    /// <para>-or-</para>
    /// <para>The available space in <paramref name="array"/> is less than the length of this collection.</para>
    /// </exception>
    public override void CopyTo(double[] array, int arrayIndex)
    {
      if (array == null)
        throw new System.ArgumentNullException("array");

      // arrayIndex equal to array.Length is allowed so an empty collection can be copied to the
      // end of an array.
      if (arrayIndex < 0 || arrayIndex > array.Length)
        throw new System.ArgumentOutOfRangeException("arrayIndex");

      // Count is read once for the check and again below, each time from native code; if the list
      // grows between the two reads, the loop can write past the space checked here.
      if (array.Length - arrayIndex < this.Count)
        throw new System.ArgumentOutOfRangeException("arrayIndex");

      // Reading Count once keeps the native call out of each loop iteration.
      var count = this.Count;

      // One native call per item; for 1000 items that is 1000 GetItem calls plus the Count reads.
      for (int i = 0; i < count; i++)
      {
        array[arrayIndex + i] = GetItem(i);
      }
    }

    /// <inheritdoc />
    /// <exception cref="InvalidOperationException">
    /// An error occurs while enumerating. Possibly the collection has be modified while enumerating it.
    /// </exception>
    public override IEnumerator<double> GetEnumerator()
    {
      // Count is taken once at the start, so items added during enumeration are not seen, and
      // items removed make GetItem fail with an out-of-range native error instead of a version
      // check.
      var count = this.Count;
      for (int i = 0; i < count; i++)
      {
        yield return GetItem(i);
      }
    }

    /// <summary>
    /// Gets or sets the item at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the item.</param>
    /// <returns>The item at the specified index.</returns>
    public override double this[int index]
    {
      set
      {
        setItem(index, value);
      }
      get
      {
        return GetItem(index);
      }
    }

    /// <summary>
    /// Adds the contents of specified collection to the end of the collection.
    /// </summary>
    /// <param name="items">Collection whose contents should be added to the end of the collection.</param>
    /// <exception cref="ArgumentNullException"><paramref name="items"/> is null.</exception>
    public void AddRange(IEnumerable<double> items)
    {
      if (items == null)
        throw new System.ArgumentNullException("items");

      // Adds one item at a time, so each Add raises its own insert events; if items throws
      // partway, the earlier items stay added.
      foreach (var item in items)
      {
        Add(item);
      };
    }
    #endregion Manual implementations

#region Debugger proxy
  /// <summary>
  /// Debugger display proxy; RootHidden shows the items directly under the collection instead of
  /// under an Items node.
  /// </summary>
  internal class DebugView
  {
    private IEnumerable<double> _target = null;
    public DebugView(IEnumerable<double> t)
    {
      _target = t;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    public double[] Items
    {
      get
      {
        // ToArray enumerates through GetEnumerator, so viewing in the debugger makes a native call
        // for every item.
        if (_target != null) return _target.ToArray();
        // An empty array lets the debugger show nothing instead of failing when there is no
        // target.
        return new double[0] ;
      }
      
    }
  }
#endregion //Debugger proxy

  }
}
