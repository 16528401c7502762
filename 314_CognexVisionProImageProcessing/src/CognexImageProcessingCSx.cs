/*
 * Wraps two native COM image-processing objects in managed classes that share the same plumbing:
 * an operator that multiplies an image by a constant, and a collection of one-image operators.
 * Each wrapper keeps a raw interface pointer that _com() creates on first use through a static
 * factory and refuses to hand out once the wrapper is disposed. Every member that touches native
 * state goes through _com(). Serialization copies the native state through Module1 helpers, and a
 * save into a persistence context also clears the change flag. Events are multicast delegates
 * guarded by per-instance locks, and a nested CreatorClass lets native code get a GCHandle to a
 * new wrapper around an existing pointer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/********************************** tagCOGIPONEIMAGEMULTIPLYCONSTANT ********************************/
namespace Cognex.VisionPro.ImageProcessing
{
	    [Serializable]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Class that multiplies pixel values of an image with a constant value.")]
    [System.ComponentModel.Editor ("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPMultiplyEditV2, Cognex.VisionPro.ImageProcessing.Controls " +
        ", Version=91.0.0.0 " +
        ", Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neut" +
        "ral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute ("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageMultipl" +
        "yConstant\"]/CONTENT' />")]
    public partial class CogIPOneImageMultiplyConstant : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent {

        /// <summary>
        /// Raw interface pointer to the native object, kept out of serialization because
        /// GetObjectData carries the native state instead. It stays null until _com() first runs,
        /// unless the IntPtr constructor supplied one through SetImpl.
        /// </summary>
        [NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected unsafe global::ICogIPOneImageMultiplyConstant_Disp* __com;
        /// <summary>
        /// Static, so one factory serves every instance of this class; _com() calls its
        /// CreateInstance whenever an instance has no native object yet.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Once true, _com() throws ObjectDisposedException before it reaches __com or the factory.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected bool __disposed;
        /// <summary>
        /// Single gate to the native object: it checks disposal first, then creates and attaches a
        /// native object only when __com is null, then returns __com. With the disposal check
        /// first, a disposed wrapper can never reach the factory and build a fresh native object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        internal virtual unsafe global::ICogIPOneImageMultiplyConstant_Disp* _com () { if (__disposed) throw new ObjectDisposedException("CogIPOneImageMultiplyConstant"); if (__com == null) { attachCom ((global::ICogIPOneImageMultiplyConstant_Disp*)__factory.CreateInstance ()); }; return __com; }
        /// <summary>
        /// Static slot typed as the same creator interface that the nested CreatorClass implements.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Deserialization path: _com() first creates an empty native object, and
        /// LoadFromSerializationInfo then fills it from info. GC.KeepAlive holds the wrapper
        /// reachable until the native load has returned, so the wrapper cannot be finalized while
        /// the raw pointer is still in use.
        /// </summary>
        private CogIPOneImageMultiplyConstant(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context) { unsafe { global::Module1.LoadFromSerializationInfo ((global::IUnknown*)this._com (), info, context); GC.KeepAlive (this); } }
		
		/// <summary>
		/// Does no native work at all; the native object is created lazily by the first member that
		/// calls _com().
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Constructs a new instance of this class.")]
		public CogIPOneImageMultiplyConstant() {
		}

        /// <summary>
        /// Wraps a native pointer that already exists, instead of letting _com() create a new one.
        /// CreatorClass uses this overload.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageMultiplyConstant(IntPtr impl) {
			SetImpl(impl);
		}
        
		/// <summary>
		/// Hands the raw pointer to interop callers as an IntPtr. Because it goes through _com(),
		/// asking a fresh wrapper for its pointer creates the native object, and asking a disposed
		/// wrapper throws.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            unsafe { global::ICogIPOneImageMultiplyConstant_Disp* __return_val = this._com ();
        IntPtr tmpComRet = new IntPtr (__return_val); return tmpComRet; }
        }

        /// <summary>
        /// Both the managed and the unmanaged dispose paths end in __DisposeUnmanaged, so
        /// Dispose(true) and Dispose(false) perform the same native cleanup.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private
        void __Dispose() {
			__DisposeUnmanaged();
		}

        /// <summary>
        /// The explicit interface member forwards to the protected virtual overload, so a derived
        /// class can change what gets saved by overriding a single method.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { this.GetObjectData (info, context); }
        /// <summary>
        /// Saves the native state into info. HasChanged is cleared only when context.State includes
        /// the Persistence bit: a save with State = Persistence resets it, while a save with State
        /// = Clone leaves it untouched, because only a persisted copy counts as the saved baseline.
        /// </summary>
        protected virtual void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { unsafe { global::Module1.SaveToSerializationInfo ((global::IUnknown*)this._com (), info, context); if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0) ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false; GC.KeepAlive (this); } }
        /// <summary>
        /// Forwards to the virtual Clone so that ICloneable callers get a derived class's override.
        /// </summary>
        object System.ICloneable.Clone () { return Clone (); }
        /// <summary>
        /// Builds the copy with the constructor that takes an existing instance of this class; a
        /// derived class must override this method, or its clones come back as the base type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Returns a deep copy of this class instance.  Derived classes that implement Clone" +
            " should override this method; other clients who wish to clone this instance shoul" +
            "d call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone () { return new CogIPOneImageMultiplyConstant (this); }
        /// <summary>
        /// Change flags are distinct powers of two so that several can be ORed into one Changed
        /// event. A change touching ConstantValue and OverflowMode carries 4 | 8 = 12, and (12
        /// &amp; SfOverflowMode) != 0 picks out the 8.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by Enabled may have changed.")]
        public const long SfEnabled = 1;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by OperatorName may have changed.")]
        public const long SfOperatorName = 2;
        private const long Sf0 = 4;
        /// <summary>
        /// Static, so one flag collection describes the whole type and is shared by all instances.
        /// It is built on first request.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Synchronized on a static method locks on the type object, so two threads making the
        /// first call cannot both build a collection; later calls just return the stored one.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static private StateFlagsCollection __stateFlags() {
            if (_stateFlags == null) {
                _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageMultiplyConstant));
            }
            return _stateFlags;
        }
        /// <summary>
        /// Every instance returns the same shared collection, because the flags describe the type
        /// rather than any one object.
        /// </summary>
        StateFlagsCollection ICogChangedEvent.StateFlags { get { return CogIPOneImageMultiplyConstant.__stateFlags (); } }
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by ConstantValue may have changed.")]
        public const long SfConstantValue = 4;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by OverflowMode may have changed.")]
        public const long SfOverflowMode = 8;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by OutputImageFormat may have changed.")]
        public const long SfOutputImageFormat = 16;
		/// <summary>
		/// The per-plane constants take the next three bits, 32, 64 and 128, one for each plane
		/// index from 0 to 2, so a per-plane change can be told apart from a change to
		/// ConstantValue (4).
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by ConstantPlane0Value may have changed.")]
        public const long SfConstantPlane0Value = 32;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by ConstantPlane1Value may have changed.")]
        public const long SfConstantPlane1Value = 64;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("This bit will be set in the EventArgs of a Changed event every time the value retu" +
            "rned by ConstantPlane2Value may have changed.")]
        public const long SfConstantPlane2Value = 128;
		private static long forceInit;
		/// <summary>
		/// Holds all Changed subscribers as one multicast delegate, and is null when there are
		/// none.
		/// </summary>
		private CogChangedEventHandler _changed;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed {
			// The accessor locks on this instance. Delegate.Combine and Remove return new
			// delegates rather than altering the old one, so a raise already in progress keeps
			// invoking the list it started with.
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				_changed = (CogChangedEventHandler)System.Delegate.Combine( _changed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				_changed = (CogChangedEventHandler)System.Delegate.Remove( _changed, value);
			}
		}
		/// <summary>
		/// Copies the field to a local before the null test, so a remove on another thread that
		/// sets _changed to null between the test and the call cannot cause a
		/// NullReferenceException.
		/// </summary>
		[SpecialName]
		protected virtual void raise_Changed( object value0,  CogChangedEventArgs value1) {
			CogChangedEventHandler d = _changed;
			if (d != null)
				d( value0, value1);
		}
		/// <summary>
		/// A_0 is true when called from the public Dispose and false otherwise; in this class both
		/// branches reach __DisposeUnmanaged.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0) {
			if (A_0)
				__Dispose();
			else 
				__DisposeUnmanaged();
		}
		/// <summary>
		/// SuppressFinalize runs after cleanup so that the finalizer does not repeat the native
		/// release for an object that has already been disposed.
		/// </summary>
		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		/// <summary>
		/// Lets native code obtain a managed wrapper for a pointer it already holds.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			public virtual System.IntPtr CreateInstance( System.IntPtr impl) {
				// GCHandle.Alloc keeps the new wrapper reachable through the returned handle value
				// until someone calls GCHandle.Free on it, so whoever receives the IntPtr owns
				// that handle.
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogIPOneImageMultiplyConstant( impl));
			}
		}
	}
}
/******************************** tagCOGIPONEIMAGEOPERATORS *******************************************/
namespace Cognex.VisionPro.ImageProcessing
{
	    /// <summary>
	    /// Collection of one image operators.
	    /// </summary>
	    [Serializable]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Collection of one image operators.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute ("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperators\"]" +
        "/CONTENT' />")]
    public partial class CogIPOneImageOperators : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent, System.Collections.ICollection, ICogCollectionEvents {

        /// <summary> 
        /// protected unsafe member representing the unmanaged com object
        /// </summary>
        [NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected unsafe global::ICogIPOneImageOperators_Disp* __com;
        /// <summary>
        /// Static factory shared by all collection instances; _com() uses it only when this
        /// instance has no native object yet.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected bool __disposed;
        /// <summary>
        /// Same gate as in the operator class: disposal is checked first, then the native
        /// collection is created on demand, then the pointer is returned.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        internal virtual unsafe global::ICogIPOneImageOperators_Disp* _com () { if (__disposed) throw new ObjectDisposedException("CogIPOneImageOperators"); if (__com == null) { attachCom ((global::ICogIPOneImageOperators_Disp*)__factory.CreateInstance ()); }; return __com; }
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        private static long forceInit;
        /// <summary>
        /// Deserialization constructor: it fills a newly created native collection from info, and
        /// GC.KeepAlive keeps the wrapper alive until the native load has returned.
        /// </summary>
        private CogIPOneImageOperators(System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context) { unsafe { global::Module1.LoadFromSerializationInfo ((global::IUnknown*)this._com (), info, context); GC.KeepAlive (this); } }
		/// <summary>
		/// Creates no native collection here; the first member that calls _com() creates it.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Constructs a new instance of this class.")]
		public CogIPOneImageOperators() {
		}

        /// <summary>
        /// Wraps an existing native collection pointer; CreatorClass goes through this overload.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageOperators(IntPtr impl) {
			SetImpl (impl);
		}
		/// <summary>
		/// Returns the native pointer as an IntPtr, creating the native collection first if none
		/// exists yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute ()]
        IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            unsafe { global::ICogIPOneImageOperators_Disp* __return_val = this._com ();
        IntPtr tmpComRet = new IntPtr (__return_val); return tmpComRet; }
        }

        /// <summary>
        /// Both dispose paths end in __DisposeUnmanaged, so the native collection is released the
        /// same way whether or not managed cleanup was requested.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private
        void __Dispose() {
			__DisposeUnmanaged();
		}

        void System.Runtime.Serialization.ISerializable.GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { this.GetObjectData (info, context); }
        /// <summary>
        /// Saving into a context with the Persistence bit marks the collection unchanged; other
        /// contexts, such as Clone, leave HasChanged as it was.
        /// </summary>
        protected virtual void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { unsafe { global::Module1.SaveToSerializationInfo ((global::IUnknown*)this._com (), info, context); if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0) ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false; GC.KeepAlive (this); } }
        object System.ICloneable.Clone () { return Clone (); }
        /// <summary>
        /// Delegates copying to the constructor that takes an existing collection; a derived
        /// collection must override this so its clones keep the derived type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Returns a deep copy of this class instance.  Derived classes that implement Clone" +
            " should override this method; other clients who wish to clone this instance shoul" +
            "d call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone () { return new CogIPOneImageOperators (this); }
		private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// The static Synchronized method locks on the type, so the shared flag collection is built
        /// only once, even when several threads make the first call together.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        static private StateFlagsCollection __stateFlags() {
            if (_stateFlags == null) {
                _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageOperators));
            }
            return _stateFlags;
        }
        StateFlagsCollection ICogChangedEvent.StateFlags { get { return CogIPOneImageOperators.__stateFlags (); } }

		/// <summary>
		/// Gets a value indicating whether access to this collection is synchronized (thread-safe).
		/// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Gets a value indicating whether access to this collection is synchronized (threa" +
            "d-safe).")]
        public virtual bool IsSynchronized { [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]get { return false; } }

		/// <summary>
		/// Returns an object that can be used to synchronize access to this collection.
		/// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot { get { return this; } }
        
		/// <summary>
		/// Copies the contents of this collection to an array.
		/// </summary>
        /// <param name="array">The array into which to copy.</param>
        /// <param name="index">The index from which to start copying.</param>
        [Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute ("index", "The index from which to start copying.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute ("array", "The array into which to copy.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Copies the contents of this collection to an array.")]
        public virtual void CopyTo( Array array, int index) {
			// Copies by index through the indexer, so the array receives the same objects that
			// this[index] returns, boxed as object.
			int i;
			
			// Argument checks run before Count is read, so a null array or a negative index fails
			// without touching the native collection.
			if (array == null)
				throw new ArgumentNullException();
			if (index < 0)
				throw new ArgumentOutOfRangeException();
			// Count is read once; the loop copies exactly that many items.
			int count = Count;
			// Rank is at least 1 for any array, so this accepts only one-dimensional arrays. With
			// count 3 and index 2, a length-5 array passes (5 <= 5) and receives items at
			// positions 2, 3 and 4, while a length-4 array throws ArgumentException.
			if (array.Rank <= 1 && (count + index) <= array.GetLength(0)) {
	            // Array.SetValue checks each item against the array's element type and throws
	            // InvalidCastException when an item does not fit.
	            for (i=0; i<count; ++i)
					array.SetValue( _getObjectItem(i), i+index);
            } else
	            throw new ArgumentException();
        }

        /// <summary>
        /// Null until the first Changed handler is added; raise_Changed then does nothing.
        /// </summary>
        private CogChangedEventHandler _changed;
        public virtual event CogChangedEventHandler Changed {
            // Locks on this, which is also the object that SyncRoot hands out, so a caller holding
            // SyncRoot blocks event subscription on the same collection.
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _changed = (CogChangedEventHandler)System.Delegate.Combine(_changed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _changed = (CogChangedEventHandler)System.Delegate.Remove(_changed, value);
            }
		}
        /// <summary>
        /// Reads the field into a local first, so a handler removed on another thread between the
        /// test and the call cannot leave a null delegate to invoke.
        /// </summary>
        [SpecialName]
        protected virtual void raise_Changed( object value0,  CogChangedEventArgs value1) {
            CogChangedEventHandler d = _changed;
            if (d != null)
                d( value0, value1);
		}
        /// <summary>
        /// Each collection event from here on keeps its own delegate field, with the same locked
        /// add/remove and copy-then-invoke raise as Changed, so subscribing to one event never
        /// affects another.
        /// </summary>
        private System.EventHandler _clearing;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs before this collection is cleared.")]
        public virtual event System.EventHandler Clearing {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _clearing = (System.EventHandler)System.Delegate.Combine(_clearing, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _clearing = (System.EventHandler)System.Delegate.Remove(_clearing, value);
            }
		}
        [SpecialName]
        protected virtual void raise_Clearing( object value0,  System.EventArgs value1) {
            System.EventHandler d = _clearing;
            if (d != null)
                d( value0, value1);
		}
        private System.EventHandler _cleared;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs after this collection is cleared.")]
        public virtual event System.EventHandler Cleared {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _cleared = (System.EventHandler)System.Delegate.Combine(_cleared, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _cleared = (System.EventHandler)System.Delegate.Remove(_cleared, value);
            }
		}
        [SpecialName]
        protected virtual void raise_Cleared( object value0,  System.EventArgs value1) {
            System.EventHandler d = _cleared;
            if (d != null)
                d( value0, value1);
		}
        /// <summary>
        /// Insert events carry CogCollectionInsertEventArgs, which are passed unchanged to every
        /// subscriber in the order they were added.
        /// </summary>
        private CogCollectionInsertEventHandler _insertingItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs before an item is inserted into this collection.")]
        public virtual event CogCollectionInsertEventHandler InsertingItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _insertingItem = (CogCollectionInsertEventHandler)System.Delegate.Combine(_insertingItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _insertingItem = (CogCollectionInsertEventHandler)System.Delegate.Remove(_insertingItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_InsertingItem( object value0,  CogCollectionInsertEventArgs value1) {
            CogCollectionInsertEventHandler d = _insertingItem;
            if (d != null)
                d( value0, value1);
		}
        private CogCollectionInsertEventHandler _insertedItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs after an item is inserted into this collection.")]
        public virtual event CogCollectionInsertEventHandler InsertedItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _insertedItem = (CogCollectionInsertEventHandler)System.Delegate.Combine(_insertedItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _insertedItem = (CogCollectionInsertEventHandler)System.Delegate.Remove(_insertedItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_InsertedItem( object value0,  CogCollectionInsertEventArgs value1) {
            CogCollectionInsertEventHandler d = _insertedItem;
            if (d != null)
                d( value0, value1);
		}
        /// <summary>
        /// Remove events use their own handler type, CogCollectionRemoveEventHandler, so they
        /// cannot share handlers with the insert events.
        /// </summary>
        private CogCollectionRemoveEventHandler _removingItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs before an item is removed from this collection.")]
        public virtual event CogCollectionRemoveEventHandler RemovingItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _removingItem = (CogCollectionRemoveEventHandler)System.Delegate.Combine(_removingItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _removingItem = (CogCollectionRemoveEventHandler)System.Delegate.Remove(_removingItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_RemovingItem( object value0,  CogCollectionRemoveEventArgs value1) {
            CogCollectionRemoveEventHandler d = _removingItem;
            if (d != null)
                d( value0, value1);
		}
        private CogCollectionRemoveEventHandler _removedItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs after an item is removed from this collection.")]
        public virtual event CogCollectionRemoveEventHandler RemovedItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _removedItem = (CogCollectionRemoveEventHandler)System.Delegate.Combine(_removedItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _removedItem = (CogCollectionRemoveEventHandler)System.Delegate.Remove(_removedItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_RemovedItem( object value0,  CogCollectionRemoveEventArgs value1) {
            CogCollectionRemoveEventHandler d = _removedItem;
            if (d != null)
                d( value0, value1);
		}
        /// <summary>
        /// Replace events are split the same way into a before field and an after field, which are
        /// raised separately.
        /// </summary>
        private CogCollectionReplaceEventHandler _replacingItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs before an item is replaced in this collection.")]
        public virtual event CogCollectionReplaceEventHandler ReplacingItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _replacingItem = (CogCollectionReplaceEventHandler)System.Delegate.Combine(_replacingItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _replacingItem = (CogCollectionReplaceEventHandler)System.Delegate.Remove(_replacingItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_ReplacingItem( object value0,  CogCollectionReplaceEventArgs value1) {
            CogCollectionReplaceEventHandler d = _replacingItem;
            if (d != null)
                d( value0, value1);
		}
        private CogCollectionReplaceEventHandler _replacedItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs after an item is replaced in this collection.")]
        public virtual event CogCollectionReplaceEventHandler ReplacedItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _replacedItem = (CogCollectionReplaceEventHandler)System.Delegate.Combine(_replacedItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _replacedItem = (CogCollectionReplaceEventHandler)System.Delegate.Remove(_replacedItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_ReplacedItem( object value0,  CogCollectionReplaceEventArgs value1) {
            CogCollectionReplaceEventHandler d = _replacedItem;
            if (d != null)
                d( value0, value1);
		}
        /// <summary>
        /// Move events likewise keep separate before and after delegates, each null while it has no
        /// subscribers.
        /// </summary>
        private CogCollectionMoveEventHandler _movingItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs before an item is moved to a new index.")]
        public virtual event CogCollectionMoveEventHandler MovingItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _movingItem = (CogCollectionMoveEventHandler)System.Delegate.Combine(_movingItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _movingItem = (CogCollectionMoveEventHandler)System.Delegate.Remove(_movingItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_MovingItem( object value0,  CogCollectionMoveEventArgs value1) {
            CogCollectionMoveEventHandler d = _movingItem;
            if (d != null)
                d( value0, value1);
		}
        private CogCollectionMoveEventHandler _movedItem;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute ("Occurs after an item is moved to a new index.")]
        public virtual event CogCollectionMoveEventHandler MovedItem {
            [MethodImpl(MethodImplOptions.Synchronized)] add {
                _movedItem = (CogCollectionMoveEventHandler)System.Delegate.Combine(_movedItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove {
                _movedItem = (CogCollectionMoveEventHandler)System.Delegate.Remove(_movedItem, value);
            }
		}
        [SpecialName]
        protected virtual void raise_MovedItem( object value0,  CogCollectionMoveEventArgs value1) {
            CogCollectionMoveEventHandler d = _movedItem;
            if (d != null)
                d( value0, value1);
		}
		/// <summary>
		/// Adapts the indexer to return object so that CopyTo can pass items to Array.SetValue.
		/// </summary>
		private Object _getObjectItem (        int index ) { return this[index]; }
		/// <summary>
		/// A_0 is true from the public Dispose and false otherwise; both branches reach
		/// __DisposeUnmanaged.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool A_0) {
			if (A_0)
				__Dispose();
			else 
				__DisposeUnmanaged();
		}
		/// <summary>
		/// SuppressFinalize after cleanup keeps the finalizer from releasing the native collection
		/// a second time.
		/// </summary>
		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			public virtual System.IntPtr CreateInstance( System.IntPtr impl) {
				// The returned handle keeps the new collection wrapper reachable until
				// GCHandle.Free is called on it, so whoever receives the IntPtr owns the handle.
				return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogIPOneImageOperators( impl));
			}
		}
	}
}
#pragma warning restore 1591
