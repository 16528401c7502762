using System;
using System.Collections.Generic;

namespace MivaNix.ImageProcessing {
    using EventArgs = System.EventArgs;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	using MivaNix.ImageProcessing.Implementation;
	using MivaNix.Meta;
  using System.Linq;
  
	using System.Runtime.InteropServices;
	using InstanceData = Cognex.Rbbt.Interop.InstanceData;
	using nint = System.IntPtr;
  /// <summary>
  /// List for MaskCreatorAreas
  /// </summary><ProgrammingGuide></ProgrammingGuide><Macro/><Adapter/>
  public sealed class MaskCreatorAreas : CollectionOfIMaskCreatorAreaPtr, IObject {
    
    /// <summary>
    /// Set only by the constructors. Null is read everywhere as disposed, so members check it
    /// before each native call.
    /// </summary>
    private InteropHandle _interopHandle;
    #region Construction
    /// <summary>
    /// For Cognex internal usage only.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// This is part of the internal communication interface between .Net and
    /// the Cognex .NET adapter.  
    /// <i>DO NOT USE</i>
    /// </remarks>
    public override IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    
    /// <summary>
    /// Construct
    /// </summary><ProgrammingGuide></ProgrammingGuide><Adapter/>
    public MaskCreatorAreas() {
      
      InstanceData _OutResult_, _Result_;
      // The native list is created by this call. The out value is meaningful only when the
      // returned status holds no error.
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Construct_(out _OutResult_);
      // The status is checked before the output is wrapped. A failed construction therefore throws
      // and never leaves an object holding a handle to nothing.
      _Result_.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
      
    }
    
    /// <summary>
    /// Construct
    /// </summary><ProgrammingGuide></ProgrammingGuide><Adapter/>
    public MaskCreatorAreas(long minimumCapacity) {
      
      InstanceData _OutResult_, _Result_;
      // The capacity is passed as a 64-bit value, the same width used by Capacity and Reserve.
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Construct_0_int64_t(minimumCapacity, out _OutResult_);
      _Result_.ThrowIfError();
      _interopHandle = new InteropHandle(_OutResult_);
      
    }

    /// <summary>
    /// For Cognex internal usage only.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// This is part of the internal communication interface between .Net and
    /// the Cognex .NET adapter.  
    /// <i>DO NOT USE</i>
    /// </remarks>
    internal MaskCreatorAreas(InteropHandle handle) {
      // Wraps an existing native list without creating one. If handle is null, every member of
      // this object throws ObjectDisposedException.
      _interopHandle = handle;
    }

    #endregion
    #region Events
    /// <summary>
    /// Events raised for Changed
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// So.. you want to do something after you've changed the collection.  Congratulations, 
    /// you've thought of one of the most important ways of getting your code to work.  
    /// 
    /// This one is especially convenient because there is only one event you need to catch.
    /// 
    /// If you are in the middle of a group of changes to the collection
    /// and want to wait until you are done to do all your updating, you can
    /// temporarily shut down sending the event with a call to the SuspendChangedEvent method.
    /// It should be restored with a call to ResumeAndRaiseChangedEvent when the changes are complete.
    /// 	</remarks>
    public override event EventHandler<ChangedEventArgs> Changed {
			add {
        // A null handle is treated as disposed. Subscribing and unsubscribing both check it before
        // touching native code.
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        // Each event has its own slot number, from 0 for Changed through 10 for ReplacedItem. The
        // add and remove accessors of one event must use the same number, and no two events may
        // share a number. Otherwise handlers would be detached from, or raised for, the wrong
        // event.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
		}
    
    /// <summary>
    /// Events raised for Clearing
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The clearing event occurs when the collection is about to be cleared.
    /// One use of this event would be to perform some work before clearing the collection."
    /// </remarks>
    public override event EventHandler<EventArgs> Clearing {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
      }
		}
    
    /// <summary>
    /// Events raised for Cleared
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The cleared event occurs after the collection is cleared.
    /// One use of this event would be to perform some work after clearing the collection.
    /// </remarks>
    public override event EventHandler<EventArgs> Cleared {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
      }
		}
    
    /// <summary>
    /// Events raised for InsertingItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Inserting Item Event is raised prior to inserting the item in the collection.
    /// One reason to use this event would be to place restrictions on what items can be
    /// placed in the collection.
    /// </remarks>
    public override event EventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> InsertingItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionInsertEventArgs<IMaskCreatorArea>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionInsertEventArgs<IMaskCreatorArea>>(Handle, 3, value);
      }
		}
    
    /// <summary>
    /// Events raised for InsertedItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Inserted Item Event is raised after to inserting the item in the collection.
    /// </remarks>
    public override event EventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> InsertedItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionInsertEventArgs<IMaskCreatorArea>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionInsertEventArgs<IMaskCreatorArea>>(Handle, 4, value);
      }
		}
    
    /// <summary>
    /// Events raised for MovingItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Moving Item Event is raised prior to moving the item in the collection.
    /// One reason to use this event would be to place restrictions on what items can be
    /// moved.
    /// </remarks>
    public override event EventHandler<CollectionMoveEventArgs> MovingItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
      }
		}
    
    /// <summary>
    /// Events raised for MovedItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Moved Item Event is raised after moving the item in the collection.
    /// </remarks>
    public override event EventHandler<CollectionMoveEventArgs> MovedItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
      }
		}
    
    /// <summary>
    /// Events raised for RemovingItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Removing Item Event is raised prior to removing the item from the collection.
    /// One reason to use this event would be to place restrictions on what items can be
    /// removed.
    /// </remarks>
    public override event EventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> RemovingItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionRemoveEventArgs<IMaskCreatorArea>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionRemoveEventArgs<IMaskCreatorArea>>(Handle, 7, value);
      }
		}
    
    /// <summary>
    /// Events raised for RemovedItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Removed Item Event is raised after removing the item from the collection.
    /// </remarks>
    public override event EventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> RemovedItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionRemoveEventArgs<IMaskCreatorArea>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionRemoveEventArgs<IMaskCreatorArea>>(Handle, 8, value);
      }
		}
    
    /// <summary>
    /// Events raised for ReplacingItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Replacing Item Event is raised prior to replacing the item in the collection.
    /// One reason to use this event would be to place restrictions on what items can be
    /// placed in the collection.
    /// </remarks>
    public override event EventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> ReplacingItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionReplaceEventArgs<IMaskCreatorArea>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionReplaceEventArgs<IMaskCreatorArea>>(Handle, 9, value);
      }
		}
    
    /// <summary>
    /// Events raised for ReplacedItem
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The Replaced Item Event is raised after to replacing the item in the collection.
    /// </remarks>
    public override event EventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> ReplacedItem {
			add {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        
        EventManager.Subscribe<CollectionReplaceEventArgs<IMaskCreatorArea>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
      }
			remove {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CollectionReplaceEventArgs<IMaskCreatorArea>>(Handle, 10, value);
      }
		}
    
    #endregion
    #region Properties
    /// <summary>
    /// Number of items in the list
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// This is the number of items in the collection.
    /// </remarks>
    public override int Count {
      get {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_;
        int _OutResult_;
        // Every read goes to native code and Count is not cached, so two reads can differ if the
        // list changed in between.
        _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Get_Count(Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
      
        return (int)_OutResult_;
      
    	}
    }
    
    /// <summary>
    /// Specifies whether the collection is read-only
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// If this collection is read-only, all update methods will fail and throw
    /// exceptions
    /// </remarks>
    public override bool IsReadOnly {
      get {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_;
        bool _OutResult_;
        _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Get_IsReadOnly(Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
      
        return (bool)_OutResult_;
      
    	}
    }
    
    /// <summary>
    /// Specifies the maximum number of items for which space is currently reserved
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// The value is the current number of items for which space has been
    /// reserved.  It may change as items are added or one can request more space
    /// using the Reserve method.
    /// </remarks>
    public override long Capacity {
      get {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_;
        long _OutResult_;
        // Capacity is 64-bit, while Count and indices are 32-bit.
        _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Get_Capacity(Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
      
        return (long)_OutResult_;
      
    	}
    }
    
    /// <summary>
    /// Is the changed event suspended
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    /// <remarks>
    /// A value greater than 0 indicates that events are suspended.  
    /// See SuspendChangedEvent and ResumeAndRaiseChangedEvent for
    /// information on controlling this value.
    /// </remarks>
    public override int ChangedEventSuspended {
      get {
        if (_interopHandle == null) throw new ObjectDisposedException("Handle");
        InstanceData _Result_;
        int _OutResult_;
        // A counter, not a flag: nested SuspendChangedEvent calls add up, and the event stays off
        // until the count returns to 0.
        _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
        _Result_.ThrowIfError();
      
        return (int)_OutResult_;
      
    	}
    }
    #endregion
    #region Methods
    /// <summary>
    /// This method gets the item at the specified index.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override IMaskCreatorArea GetItem(int index) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _OutResult_, _Result_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _OutResult_);
      _Result_.ThrowIfError();
      
      // The returned instance data is converted to the managed area type only after the status
      // check.
      return Conversion.GetObject<IMaskCreatorArea>( _OutResult_);
    }
    
    /// <summary>
    /// This method adds the item to the collection.  The collection will grow to accommodate the
    /// addition of the item.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void Add(IMaskCreatorArea value) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The status from native code is checked in the same expression, so a failed Add throws
      // instead of returning silently.
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
    }
    
    /// <summary>
    /// This method clears the collection leaving it empty.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void Clear() {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Clear_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// This method gets a value that indicates whether the collection contains a specified value.
    /// True is returned if the value exists in the collection
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override bool Contains(IMaskCreatorArea item) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      bool _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _OutResult_);
      _Result_.ThrowIfError();
      
      return (bool)_OutResult_;
      
    }
    
    /// <summary>
    /// This method gets the index of a specified value in the collection.  -1 is returned if the value 
    /// does not exist in the collection.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override int IndexOf(IMaskCreatorArea item) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      int _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(item), out _OutResult_);
      _Result_.ThrowIfError();
      
      return (int)_OutResult_;
      
    }
    
    /// <summary>
    /// This method inserts the value in the collection at the specified index.
    /// Any item if present in the collection at this location and all items after this location
    /// are moved up to make room for the item being inserted.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void Insert(int index, IMaskCreatorArea value) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value)).ThrowIfError();
    }
    
    /// <summary>
    /// This method sets the item at the specified index.  Any item previously at this position
    /// is overwritten.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void setItem(int index, IMaskCreatorArea value) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(Conversion.ToHandle(this), index, Conversion.ToHandle(value)).ThrowIfError();
    }
    
    /// <summary>
    /// This method moves the item in position fromIndex to position toIndex.  This has the
    /// affect of deleting the item and inserting the item.  However, the item itself does not
    /// lose its identity as it does in a delete - insert operation.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void Move(int fromIndex, int toIndex) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
    }
    
    /// <summary>
    /// This method removes an item from the list.  true is returned if the item was removed and
    /// false is returned if there was no such item in the collection.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override bool Remove(IMaskCreatorArea value) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      bool _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(Conversion.ToHandle(this), Conversion.ToHandle(value), out _OutResult_);
      _Result_.ThrowIfError();
      
      return (bool)_OutResult_;
      
    }
    
    /// <summary>
    /// This method removes an the value at a specified position from the list.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void RemoveAt(int index) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_RemoveAt_0_int32_t(Conversion.ToHandle(this), index).ThrowIfError();
    }
    
    /// <summary>
    /// This method reserves room for more items in the collection.  If the collection is not large enough
    /// to hold the requested number of items then the collection will grow to accommodate the
    /// requested size.  If the collection is larger than the requested amount, the collection is not
    /// resized.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void Reserve(long index) {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The value is forwarded as 64 bits, matching Capacity.
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_Reserve_0_int64_t(Conversion.ToHandle(this), index).ThrowIfError();
    }
    
    /// <summary>
    /// This method resumes the sending of the ChangedEvent.  If the ChangedEventSuspended count is being
    /// suspended and the event suspended count goes to 0, the ChangedEvent is required if any
    /// changes were made while the ChangedEvent was suspended. 
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void ResumeAndRaiseChangedEvent() {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // The Changed event can be raised for the changes made while suspended only once the count
      // reaches 0.
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// This method suspends the sending of the ChangedEvent.  Calls to SuspendChangedEvent
    /// can because nested resulting the event being suspended even if ResumeAndRaiseChangedEvent 
    /// is called once.  If the ChangedEventSuspended count is being suspended and the event suspended 
    /// count goes to 0, the ChangedEvent is required if any changes were made while the ChangedEvent 
    /// was suspended. 
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public override void SuspendChangedEvent() {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      // Each call must be matched by one ResumeAndRaiseChangedEvent. For example, two suspends
      // followed by one resume leave ChangedEventSuspended at 1, so Changed stays suppressed.
      InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
    /// <summary>
    /// Gets the type information about an object.  TypeMeta can be used
    /// to find out metadata (data about the parameters, properties, etc) for
    /// an object.
    /// </summary><ProgrammingGuide></ProgrammingGuide><Adapter/>
    public override TypeMeta GetTypeMeta() {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _OutResult_, _Result_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      
      return Conversion.GetObject<TypeMeta>( _OutResult_);
    }
    
    /// <summary>
    /// Human readable representation of the object.  ToString is generally using
    /// for human readable displays and debugging.  Scripting extensions also replace
    /// ToString
    /// </summary><ProgrammingGuide></ProgrammingGuide><Adapter/>
    public override string ToString() {
      if (_interopHandle == null) throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      nint _OutResult_;
      _Result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ToString_(Conversion.ToHandle(this), out _OutResult_);
      _Result_.ThrowIfError();
      // Native code hands back a pointer, and Conversion.GetString turns it into a managed string
      // after the status check.
      return Conversion.GetString(_OutResult_);
    }
    
    /// <summary>
    /// GetHashCode implements a hash function based on the underlying RBBT Object
    /// The following statement will hold true for all objects a,b: 
    /// !a.Equals(b) || (a.GetHashCode() == b.GetHashCode())
    /// </summary>
    /// <adapter></adapter><ProgrammingGuide></ProgrammingGuide>
    public override int GetHashCode() {
      if ( Handle == null ) throw new ObjectDisposedException("Handle");
      // The hash comes from the native address held by the handle, not from the managed wrapper.
      // It is therefore the same for every wrapper of one native list, and Equals depends on that.
      return Handle.Address.GetHashCode();
    }
    
    /// <summary> Equals </summary>
    /// <param name="obj">Other Object {Optional}<ProgrammingGuide></ProgrammingGuide></param>
    /// <Return>
    /// <description>Whether this is the same object instance</description>
    /// </Return><ProgrammingGuide></ProgrammingGuide>
    /// <adapter></adapter><ProgrammingGuide></ProgrammingGuide>
    public override bool Equals(object obj) {
      if ( !(obj is MaskCreatorAreas other) ) return false;
      // Equality is decided by native addresses, so two wrappers around the same native list
      // compare equal even though they are separate managed objects. Any object of another type
      // is unequal.
      return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    
    /// <summary>
    /// For Equal comparison, equivalent to Equals(object obj)
    /// </summary>
    /// <adapter></adapter><ProgrammingGuide></ProgrammingGuide>
    public static bool operator == (MaskCreatorAreas a, MaskCreatorAreas b) {
      // Casting to object makes these null tests use reference comparison; without the casts they
      // would call this operator again and recurse. Two nulls are equal, and a null against a
      // non-null is unequal, without calling Equals.
      if ( a as object == null ) return b as object == null;
      return a.Equals(b);
    }
    
    /// <summary>
    /// For non-equivalence comparison, equivalent to !Equals(object obj)
    /// </summary>
    /// <adapter></adapter><ProgrammingGuide></ProgrammingGuide>
    public static bool operator != (MaskCreatorAreas a, MaskCreatorAreas b) {
      // Defined through == so the two operators can never disagree.
      return !(a==b);
    }
    #endregion
    #region Convenience Methods
    /// <summary>
    /// This method copies the elements its target to the supplied array.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
		public override void CopyTo(IMaskCreatorArea[] array, int arrayIndex) {
			if (array == null)
				throw new System.ArgumentNullException("array");

			// arrayIndex may equal array.Length. That passes here, and the copy then succeeds only
			// when the list is empty.
			if (arrayIndex < 0 || arrayIndex > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// This is checked before anything is written, so an array that is too small throws
			// with nothing copied. For example, an array of length 10 with arrayIndex 7 has room
			// for 3 items, so a list of 4 is rejected.
			if (array.Length - arrayIndex < Count)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			// The RBBT core list classes use signed types for count/index/capacity, so we should never encounter
			// a negative count.  We store the count locally for the loop.
			int count = Count;
			for (int i = 0; i < count; ++i) {
				// Each element costs its own native call.
				array[arrayIndex + i] = GetItem(i);
			}
		}
    
    
    /// <summary>
    /// This method creates a new enumerator object for traversing the
    /// collection in an abstract way.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
		public override IEnumerator<IMaskCreatorArea> GetEnumerator() {
			// This is an iterator, so Count is read on the first MoveNext rather than when
			// GetEnumerator is called, and a disposed list throws only at that point. The bound is
			// read once. Items added or removed during enumeration do not change how many indices
			// are visited.
			int count = Count;
			for (int i = 0; i < count; ++i) {
				// Each step is a separate native call, so walking n items costs n calls after the
				// one for Count.
				yield return GetItem(i);
			}
		}
    
    /// <summary>
    /// Built-In Array access endpoint access for the class
    /// </summary><Adapter/><ProgrammingGuide></ProgrammingGuide>
    public override IMaskCreatorArea this[int index] {
      get {
        // Each read through the indexer is one native call.
        return GetItem(index);
      }
      set {
        // Assigning through the indexer is the same as calling setItem, so it goes to native code
        // rather than storing into an array.
        setItem(index, value);
      }
    }
    
    /// <summary>
    /// This method appends the IEnumerable of objects to the end of the collection.
    /// </summary><ProgrammingGuide></ProgrammingGuide>
    public void AddRange(IEnumerable<IMaskCreatorArea> items) {
			// A null sequence is rejected before anything is added.
			if (items == null)
				throw new System.ArgumentNullException("items");

			// Items are added one at a time, so each addition raises its own item and change
			// events. If an Add throws, the items added before it stay in the list.
			foreach (var item in items) {
				Add(item);
			}
		}
		#endregion
    #region DebugView
		/// <summary>
		/// Turns any enumerable of areas into an array for display. It holds only a reference and
		/// reads the items each time Items is asked for.
		/// </summary>
		internal class DebugView {
			/// <summary>
			/// RootHidden hides the Items node itself, so the elements appear directly under the
			/// object in the debugger.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public IMaskCreatorArea[] Items {
				get {
					if (_target != null) {
						// ToArray enumerates the whole target at once, which for this list means
						// one native call per item.
						return _target.ToArray();
					}
					// A missing target shows as an empty list instead of throwing inside the
					// debugger.
					return new IMaskCreatorArea[] {};
				}
			}
			IEnumerable<IMaskCreatorArea> _target;
			public DebugView(IEnumerable<IMaskCreatorArea> t) {
				_target = t;
			}
		}
    #endregion
    #region Compatibility Code and Internal Support
    private class InteropSupport {
      #region Methods
      
      /// <summary>
      /// Every import names the same native library and gives the exported symbol explicitly, so
      /// renaming a managed method does not change which native function is bound. Each returns an
      /// InstanceData status that callers pass to ThrowIfError before reading any output.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Construct_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Construct_(out InstanceData _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Construct_0_int64_t")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Construct_0_int64_t(long minimumCapacity, out InstanceData _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Get_Count")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Get_Count(nint instance, out int _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Get_IsReadOnly")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Get_IsReadOnly(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Get_Capacity")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Get_Capacity(nint instance, out long _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Get_ChangedEventSuspended")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Item_0_int32_tconst_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Item_0_int32_tconst_(nint instance, int index, out InstanceData _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Add_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(nint instance, nint value);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Clear_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Clear_(nint instance);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Contains_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_(nint instance, nint item, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_IndexOf_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_const_(nint instance, nint item, out int _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(nint instance, int index, nint value);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(nint instance, int index, nint value);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Move_0_int32_t_1_int32_t")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Move_0_int32_t_1_int32_t(nint instance, int fromIndex, int toIndex);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Remove_0_const_std_shared_ptr_MivaNix_ImageProcessing_IMaskCreatorArea__ref_(nint instance, nint value, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_RemoveAt_0_int32_t")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_RemoveAt_0_int32_t(nint instance, int index);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Reserve_0_int64_t")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Reserve_0_int64_t(nint instance, long index);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ResumeAndRaiseChangedEvent_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ResumeAndRaiseChangedEvent_(nint instance);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_SuspendChangedEvent_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_SuspendChangedEvent_(nint instance);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_GetTypeMeta_const_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ToString_")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ToString_(nint instance, out nint _OutResult_);
      
      #endregion
      
      #region Members
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Member_Get_SfItem")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Member_Get_SfItem(out long _OutResult_);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_Member_Get_SfCount")]
      
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_Member_Get_SfCount(out long _OutResult_);
      
      #endregion
      
      #region Events
      
      /// <summary>
      /// The release function pointer is passed through unchanged from the handler's Subscribe,
      /// alongside the callback.
      /// </summary>
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasChangedEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasClearingEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasClearedEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasInsertingItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasInsertedItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasMovingItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasMovedItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasRemovingItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasRemovedItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasReplacingItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Subscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Subscribe(nint instance, long subscriberId, MaskCreatorAreasReplacedItemEventCallback callback, nint releaseGCHandle);
      
      [DllImport( "MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Unsubscribe")]
      public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Unsubscribe(nint instance, long subscriberId);
      
      
      /// <summary>
      /// This signature must match the native callback exactly. A changed parameter type or order
      /// would no longer line up with what native code passes.
      /// </summary>
      public delegate void MaskCreatorAreasChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      
      /// <summary>
      /// One of eleven handler classes with the same shape: a callback delegate kept alive in a
      /// field, and Subscribe and Unsubscribe overrides that forward to the matching native entry
      /// points.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
        private MaskCreatorAreasChangedEventCallback callback;
        
        public ChangedEvent() {
          // The callback is built once per handler object and kept in a field. Native code calls
          // it with raw instance data, which is converted to managed objects before the event is
          // raised.
          callback = ((sender,arg0) => { base.Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          // The delegate handed to native code is the stored field, not a new lambda, so it stays
          // reachable for as long as this handler object does. A delegate that existed only for
          // the duration of the call could be collected while native code still holds its function
          // pointer.
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          // The subscriber id must be the one given at Subscribe, since the native side identifies
          // the subscription by owner and id.
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasClearingEventCallback(InstanceData sender);
      
      public class ClearingEvent : InteropEventHandler<EventArgs> {
        private MaskCreatorAreasClearingEventCallback callback;
        
        public ClearingEvent() {
          // Native code passes only the sender for Clearing, so EventArgs.Empty stands in for the
          // arguments.
          callback = ((sender) => { base.Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasClearedEventCallback(InstanceData sender);
      
      public class ClearedEvent : InteropEventHandler<EventArgs> {
        private MaskCreatorAreasClearedEventCallback callback;
        
        public ClearedEvent() {
          // Same as Clearing: only the sender comes from native code.
          callback = ((sender) => { base.Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      
      public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasInsertingItemEventCallback callback;
        
        public InsertingItemEvent() {
          // The int from native code becomes the first argument and the converted area the second,
          // in the order the args constructor takes them.
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      
      public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasInsertedItemEventCallback callback;
        
        public InsertedItemEvent() {
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionInsertEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      
      public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
        private MaskCreatorAreasMovingItemEventCallback callback;
        
        public MovingItemEvent() {
          // Both ints are passed through in the order native code sends them.
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1)); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
      
      public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs> {
        private MaskCreatorAreasMovedItemEventCallback callback;
        
        public MovedItemEvent() {
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionMoveEventArgs(arg0, arg1)); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      
      public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasRemovingItemEventCallback callback;
        
        public RemovingItemEvent() {
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1);
      
      public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasRemovedItemEventCallback callback;
        
        public RemovedItemEvent() {
          callback = ((sender,arg0,arg1) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionRemoveEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
      
      public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasReplacingItemEventCallback callback;
        
        public ReplacingItemEvent() {
          // The two instance values are converted separately and passed on in the order native
          // code sends them.
          callback = ((sender,arg0,arg1,arg2) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1), Conversion.GetObject<IMaskCreatorArea>(arg2))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      
      public delegate void MaskCreatorAreasReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] InstanceData arg1, [Out] InstanceData arg2);
      
      public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> {
        private MaskCreatorAreasReplacedItemEventCallback callback;
        
        public ReplacedItemEvent() {
          callback = ((sender,arg0,arg1,arg2) => { base.Raise(Conversion.GetObject<Object>(sender), new CollectionReplaceEventArgs<IMaskCreatorArea>(arg0, Conversion.GetObject<IMaskCreatorArea>(arg1), Conversion.GetObject<IMaskCreatorArea>(arg2))); });
        }
        
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        
        protected override void Unsubscribe(nint eventOwner, long subscriberId) {
          InteropSupport.MivaNix_ImageProcessing_MaskCreatorAreas_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
    	}
      #endregion
    }
    #endregion
  }
}
