/*
 * Wraps two native grey-morphology objects in managed classes: a collection of 3x3 elements and an
 * NxM operator. Each instance holds a raw interface pointer that _com creates on first use through
 * the shared static factory, unless the IntPtr constructor has already handed a pointer to
 * SetImpl. The native calls shown here (serialization, GetImpl and the deserialization
 * constructor) all go through _com, which throws once __disposed is set, and GC.KeepAlive keeps
 * the wrapper reachable while a raw pointer is in use. Events are plain multicast delegates with
 * synchronized add and remove accessors. Each class builds one StateFlagsCollection for its type
 * and shares it across instances.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
	#region T:CogIPOneImageGreyMorphology3x3Elements
	[
	Serializable,
	CogDocSummaryAttribute("Collection of 3x3 grey morphology elements.  Each grey morphology element is a 3x3 matrix used to compose the primary structuring element for the morphological operation."),
	CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageGreyMorphology3x3Elements\"]/CONTENT' />"),
	]
	public partial class CogIPOneImageGreyMorphology3x3Elements : CogObjectBase, 
	IDaltaVanInternal, 
	IDisposable, 
	ICloneable, 
	ISerializable, 
	ICogHasChanged, 
	ICogChangedEvent, 
	ICollection, 
	ICogCollectionEvents
	{
		/// <summary>
		/// Static, so every instance of the collection shares one factory; _com asks it for a new
		/// native object whenever no pointer is attached yet.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected static ccComFactory __factory;
		/// <summary>
		/// Raw native pointer for this instance, null until something supplies it. It is
		/// NonSerialized because an address means nothing in another process; state is written
		/// through GetObjectData instead.
		/// </summary>
		[
		NonSerialized,
		CogDocNoneAttribute(),
		]
		protected unsafe global::ICogIPOneImageGreyMorphology3x3Elements_Disp* comPointer;
		/// <summary>
		/// _com checks this before touching the pointer; once it is true, _com throws
		/// ObjectDisposedException rather than creating or returning a native object.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected bool __disposed;
		/// <summary>
		/// Static slot typed as ICogComanagedCreator, the interface that the nested CreatorClass
		/// implements.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected static ICogComanagedCreator Creator;
		/// <summary>
		/// One instance per type, shared by all collections and built lazily by getStateFlags under
		/// a type-wide lock.
		/// </summary>
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// Backing delegate for Changed; each handler field that follows backs exactly one event in
		/// the same way.
		/// </summary>
		private CogChangedEventHandler changedHandler;
		private EventHandler clearingHandler;
		private EventHandler clearedHandler;
		private CogCollectionInsertEventHandler insertingItemHandler;
		private CogCollectionInsertEventHandler insertedItemHandler;
		private CogCollectionRemoveEventHandler removingItemHandler;
		private CogCollectionRemoveEventHandler removedItemHandler;
		private CogCollectionReplaceEventHandler replacingItemHandler;
		private CogCollectionReplaceEventHandler replacedItemHandler;
		private CogCollectionMoveEventHandler movingItemHandler;
		private CogCollectionMoveEventHandler movedItemHandler;
		private static long forceInit;

		/// <summary>
		/// Returns the native pointer and creates it on the first call. If comPointer is null it
		/// asks the factory for an instance and passes it to attachCom, then returns comPointer.
		/// Disposal is tested first, so a disposed wrapper never spawns a new native object.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		internal virtual unsafe global::ICogIPOneImageGreyMorphology3x3Elements_Disp* _com()
		{
			if (__disposed)
				throw new ObjectDisposedException("CogIPOneImageGreyMorphology3x3Elements");
			if (comPointer == null)
				attachCom((global::ICogIPOneImageGreyMorphology3x3Elements_Disp*)(void*)__factory.CreateInstance());
			return comPointer;
		}

		/// <summary>
		/// Deserialization constructor for the ISerializable pattern. _com first creates a fresh
		/// native object, then Module1.axz receives it together with the serialized info and
		/// context. GC.KeepAlive keeps this wrapper reachable until that call through the raw
		/// pointer has returned.
		/// </summary>
		private unsafe CogIPOneImageGreyMorphology3x3Elements(SerializationInfo info, StreamingContext context)
		{
			global::Module1.axz((global::IUnknown*)_com(), info, context);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Creates no native object itself; that is left to the first _com call.
		/// </summary>
		[
		CogDocSummaryAttribute("Constructs a new instance of this class."),
		]
		public CogIPOneImageGreyMorphology3x3Elements() : 
			base()
		{
		}
		/// <summary>
		/// Hands an existing native pointer to SetImpl instead of waiting for _com to create one;
		/// CreatorClass uses this path to wrap a pointer it is given.
		/// </summary>
		[
		CogDocSummaryAttribute("Constructs a new instance of this class using com pointer."),
		]
		public CogIPOneImageGreyMorphology3x3Elements(IntPtr impl) : 
			base()
		{
			SetImpl(impl);
		}

		/// <summary>
		/// Exposes the pointer as an IntPtr. Because it goes through _com, calling it on a fresh
		/// wrapper creates the native object, and calling it after disposal throws.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr impl = new IntPtr((void*)_com());
			return impl;
		}

		/// <summary>
		/// Dispose(true) uses this, and it reduces to a call to bws, the same call that
		/// Dispose(false) makes directly.
		/// </summary>
		[
		CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed."),
		]
		private void ReleaseResources()
		{
			bws();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Writes state by passing the pointer, info and context to Module1.axy. HasChanged is
		/// reset only when the context includes Persistence, so saving to storage marks the object
		/// unchanged while other contexts leave the flag as it was.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.axy((global::IUnknown*)_com(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0)
				((ICogHasChanged)this).HasChanged = false;
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Builds the copy with a constructor that takes an instance of this class.
		/// ICloneable.Clone forwards here, so overriding this method changes both entry points.
		/// </summary>
		[
		CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject"),
		]
		protected virtual object Clone()
		{
			return new CogIPOneImageGreyMorphology3x3Elements(this);
		}

		/// <summary>
		/// A synchronized static method locks on the type, so threads racing on the first call
		/// still end up with a single StateFlagsCollection.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageGreyMorphology3x3Elements));
			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get { return getStateFlags(); }
		}

		/// <summary>
		/// Always false, because the collection adds no locking of its own; callers sharing it
		/// across threads must lock on SyncRoot themselves.
		/// </summary>
		[
		CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe)."),
		]
		public virtual bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the instance itself, so every caller that locks on SyncRoot contends for this
		/// object's monitor.
		/// </summary>
		[
		CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection."),
		]
		public virtual object SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// Validates before copying anything: a null array, a negative index, a multidimensional
		/// array or too little room all throw. For example, three items at index 2 need a length of
		/// at least 5. A length-4 array gives 3 + 2 &gt; 4 and throws ArgumentException, while
		/// length 5 fills slots 2, 3 and 4.
		/// </summary>
		[
		CogDocParamAttribute("array", "The array into which to copy."),
		CogDocParamAttribute("index", "The index from which to start copying."),
		CogDocSummaryAttribute("Copies the contents of this collection to an array."),
		]
		public virtual void CopyTo(Array array, int index)
		{
			if (array == null)
				throw new ArgumentNullException();
			if (index < 0)
				throw new ArgumentOutOfRangeException();
			// Count is read once, so the room check and the copy loop work with the same value.
			int count = Count;
			if (array.Rank > 1 || count + index > array.GetLength(0))
				throw new ArgumentException();
			for (int i = 0; i < count; i++)
				array.SetValue(_getObjectItem(i), i + index);
		}

		/// <summary>
		/// Synchronized accessors stop concurrent subscribe and unsubscribe calls from losing each
		/// other's delegate when Combine or Remove rebuilds the invocation list.
		/// </summary>
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value); }
		}

		/// <summary>
		/// Copies the delegate into a local before the null test, so a handler removed on another
		/// thread between the test and the call cannot lead to a null invocation.
		/// </summary>
		protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
		{
			CogChangedEventHandler handler = changedHandler;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Clearing and Cleared, like the insert, remove, replace and move pairs that follow,
		/// repeat the Changed pattern: synchronized accessors plus a raise method that invokes a
		/// local copy.
		/// </summary>
		[
		CogDocSummaryAttribute("Occurs before this collection is cleared."),
		]
		public virtual event EventHandler Clearing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { clearingHandler = (EventHandler)Delegate.Combine(clearingHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { clearingHandler = (EventHandler)Delegate.Remove(clearingHandler, value); }
		}

		protected virtual void raise_Clearing(object sender, EventArgs e)
		{
			EventHandler handler = clearingHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs after this collection is cleared."),
		]
		public virtual event EventHandler Cleared
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { clearedHandler = (EventHandler)Delegate.Combine(clearedHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { clearedHandler = (EventHandler)Delegate.Remove(clearedHandler, value); }
		}

		protected virtual void raise_Cleared(object sender, EventArgs e)
		{
			EventHandler handler = clearedHandler;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// The raise methods for these before-and-after events only invoke subscribers; they do not
		/// inspect the arguments or stop the operation themselves.
		/// </summary>
		[
		CogDocSummaryAttribute("Occurs before an item is inserted into this collection."),
		]
		public virtual event CogCollectionInsertEventHandler InsertingItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { insertingItemHandler = (CogCollectionInsertEventHandler)Delegate.Combine(insertingItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { insertingItemHandler = (CogCollectionInsertEventHandler)Delegate.Remove(insertingItemHandler, value); }
		}

		protected virtual void raise_InsertingItem(object sender, CogCollectionInsertEventArgs e)
		{
			CogCollectionInsertEventHandler handler = insertingItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs after an item is inserted into this collection."),
		]
		public virtual event CogCollectionInsertEventHandler InsertedItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { insertedItemHandler = (CogCollectionInsertEventHandler)Delegate.Combine(insertedItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { insertedItemHandler = (CogCollectionInsertEventHandler)Delegate.Remove(insertedItemHandler, value); }
		}

		protected virtual void raise_InsertedItem(object sender, CogCollectionInsertEventArgs e)
		{
			CogCollectionInsertEventHandler handler = insertedItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs before an item is removed from this collection."),
		]
		public virtual event CogCollectionRemoveEventHandler RemovingItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removingItemHandler = (CogCollectionRemoveEventHandler)Delegate.Combine(removingItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removingItemHandler = (CogCollectionRemoveEventHandler)Delegate.Remove(removingItemHandler, value); }
		}

		protected virtual void raise_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			CogCollectionRemoveEventHandler handler = removingItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs after an item is removed from this collection."),
		]
		public virtual event CogCollectionRemoveEventHandler RemovedItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removedItemHandler = (CogCollectionRemoveEventHandler)Delegate.Combine(removedItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removedItemHandler = (CogCollectionRemoveEventHandler)Delegate.Remove(removedItemHandler, value); }
		}

		protected virtual void raise_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
		{
			CogCollectionRemoveEventHandler handler = removedItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs before an item is replaced in this collection."),
		]
		public virtual event CogCollectionReplaceEventHandler ReplacingItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { replacingItemHandler = (CogCollectionReplaceEventHandler)Delegate.Combine(replacingItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { replacingItemHandler = (CogCollectionReplaceEventHandler)Delegate.Remove(replacingItemHandler, value); }
		}

		protected virtual void raise_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
		{
			CogCollectionReplaceEventHandler handler = replacingItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs after an item is replaced in this collection."),
		]
		public virtual event CogCollectionReplaceEventHandler ReplacedItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { replacedItemHandler = (CogCollectionReplaceEventHandler)Delegate.Combine(replacedItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { replacedItemHandler = (CogCollectionReplaceEventHandler)Delegate.Remove(replacedItemHandler, value); }
		}

		protected virtual void raise_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
		{
			CogCollectionReplaceEventHandler handler = replacedItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Moving and Moved carry CogCollectionMoveEventArgs; as with the other pairs, raising with
		/// no subscribers does nothing.
		/// </summary>
		[
		CogDocSummaryAttribute("Occurs before an item is moved to a new index."),
		]
		public virtual event CogCollectionMoveEventHandler MovingItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { movingItemHandler = (CogCollectionMoveEventHandler)Delegate.Combine(movingItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { movingItemHandler = (CogCollectionMoveEventHandler)Delegate.Remove(movingItemHandler, value); }
		}

		protected virtual void raise_MovingItem(object sender, CogCollectionMoveEventArgs e)
		{
			CogCollectionMoveEventHandler handler = movingItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		[
		CogDocSummaryAttribute("Occurs after an item is moved to a new index."),
		]
		public virtual event CogCollectionMoveEventHandler MovedItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { movedItemHandler = (CogCollectionMoveEventHandler)Delegate.Combine(movedItemHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { movedItemHandler = (CogCollectionMoveEventHandler)Delegate.Remove(movedItemHandler, value); }
		}

		protected virtual void raise_MovedItem(object sender, CogCollectionMoveEventArgs e)
		{
			CogCollectionMoveEventHandler handler = movedItemHandler;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Returns the indexed item as object so CopyTo can pass it to Array.SetValue, which works
		/// on untyped arrays.
		/// </summary>
		private object _getObjectItem(int index)
		{
			return this[index];
		}

		/// <summary>
		/// Both branches end in bws. With disposing true the call goes through ReleaseResources,
		/// and with false it is made directly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				ReleaseResources();
			else
				bws();
		}

		/// <summary>
		/// After Dispose(true), SuppressFinalize asks the runtime not to finalize this object,
		/// because its resources have already been released.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// CreateInstance wraps the given pointer in a new managed instance and returns a GCHandle
		/// to it as an IntPtr. The handle is a normal strong one, so the wrapper stays alive until
		/// whoever holds the IntPtr frees the handle.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr)GCHandle.Alloc(new CogIPOneImageGreyMorphology3x3Elements(impl));
			}

			public CreatorClass()
			{
			}
		}
	}
	#endregion
	#region T:CogIPOneImageGreyMorphologyNxM
	[
	Serializable,
	CogDocSummaryAttribute("Class that performs the NxM grey morphology operation on an image. "),
	Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPGreyMorphNxMEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
	]
	public partial class CogIPOneImageGreyMorphologyNxM : CogObjectBase, 
	IDaltaVanInternal, 
	IDisposable, 
	Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, 
	Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, 
	ICloneable, 
	ISerializable, 
	ICogHasChanged, 
	ICogChangedEvent
	{
		/// <summary>
		/// Same lifetime scheme as the 3x3 collection: one factory shared by every operator
		/// instance, and a raw pointer per instance that _com fills on first use.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected static ccComFactory __factory;
		/// <summary>
		/// Kept out of serialization because a native address is meaningless elsewhere;
		/// GetObjectData writes the operator's state instead.
		/// </summary>
		[
		NonSerialized,
		CogDocNoneAttribute(),
		]
		protected unsafe global::ICogIPOneImageGreyMorphologyNxM_Disp* comPointer;
		[
		CogDocNoneAttribute(),
		]
		protected bool __disposed;
		[
		CogDocNoneAttribute(),
		]
		protected static ICogComanagedCreator Creator;
		#region SfEnabled
		/// <summary>
		/// Each flag is a single bit, so several can be reported together in one Changed
		/// notification. SfEnabled is 1, and SfOperatorName, shifted left once, is 2.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed."),
		]
		public const long SfEnabled = 1;
		#endregion
		#region SfOperatorName
		[
		CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed."),
		]
		public const long SfOperatorName = CogIPOneImageGreyMorphologyNxM.SfEnabled << 1;
		#endregion
		#region Sf0
		private const long Sf0 = CogIPOneImageGreyMorphologyNxM.SfOperatorName << 1;
		#endregion
		#region SfOperation
		/// <summary>
		/// SfOperation starts the operator-specific bits at the literal 4, and each flag after it
		/// shifts the previous one left by one.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by Operation may have changed."),
		]
		public const long SfOperation = 4;
		#endregion
		#region SfKernelWidth
		/// <summary>
		/// Worked values: KernelWidth 8, KernelHeight 16, GetMaskValue 32, GetKernelValue 64,
		/// InputImageMask 128, OffsetX 256, OffsetY 512, KernelEnabled 1024. A value of 24 reports
		/// both width and height as possibly changed, since 24 = 8 + 16.
		/// </summary>
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by KernelWidth may have changed."),
		]
		public const long SfKernelWidth = SfOperation << 1;
		#endregion
		#region SfKernelHeight
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by KernelHeight may have changed."),
		]
		public const long SfKernelHeight = SfKernelWidth << 1;
		#endregion
		#region SfGetMaskValue
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by GetMaskValue may have changed."),
		]
		public const long SfGetMaskValue = SfKernelHeight << 1;
		#endregion
		#region SfGetKernelValue
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by GetKernelValue may have changed."),
		]
		public const long SfGetKernelValue = SfGetMaskValue << 1;
		#endregion
		#region SfInputImageMask
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed."),
		]
		public const long SfInputImageMask = SfGetKernelValue << 1;
		#endregion
		#region SfInputImageMaskOffsetX
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed."),
		]
		public const long SfInputImageMaskOffsetX = SfInputImageMask << 1;
		#endregion
		#region SfInputImageMaskOffsetY
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed."),
		]
		public const long SfInputImageMaskOffsetY = SfInputImageMaskOffsetX << 1;
		#endregion
		#region SfKernelEnabled
		[
		CogDocSummaryAttribute("This bit wil be set in the EventArgs of a Changed event every time the value returned by KernelEnabled may have changed."),
		]
		public const long SfKernelEnabled = SfInputImageMaskOffsetY << 1;
		#endregion
		/// <summary>
		/// Built once per type by getStateFlags and shared by all operator instances.
		/// </summary>
		private static StateFlagsCollection _stateFlags;
		private static long forceInit;
		private CogChangedEventHandler changedHandler;

		/// <summary>
		/// Same contract as the collection's _com: it throws once disposed, and otherwise creates
		/// the native operator through the factory the first time the pointer is null.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		internal virtual unsafe global::ICogIPOneImageGreyMorphologyNxM_Disp* _com()
		{
			if (__disposed)
				throw new ObjectDisposedException("CogIPOneImageGreyMorphologyNxM");
			if (comPointer == null)
				attachCom((global::ICogIPOneImageGreyMorphologyNxM_Disp*)(void*)__factory.CreateInstance());
			return comPointer;
		}

		/// <summary>
		/// Deserialization constructor: _com creates the native operator, then Module1.axz receives
		/// it with the info and context. KeepAlive holds the wrapper until that call returns.
		/// </summary>
		private unsafe CogIPOneImageGreyMorphologyNxM(SerializationInfo info, StreamingContext context)
		{
			global::Module1.axz((global::IUnknown*)_com(), info, context);
			GC.KeepAlive(this);
		}

		[
		CogDocSummaryAttribute("Constructs a new instance of this class."),
		]
		public CogIPOneImageGreyMorphologyNxM() : 
			base()
		{
		}
		/// <summary>
		/// Attaches a pointer that already exists through SetImpl; CreatorClass reaches this
		/// constructor when wrapping a native operator.
		/// </summary>
		[
		CogDocSummaryAttribute("Constructs a new instance of this class using com pointer."),
		]
		public CogIPOneImageGreyMorphologyNxM(IntPtr impl) : 
			base()
		{
			SetImpl(impl);
		}

		/// <summary>
		/// Goes through _com, so the first request creates the native operator, and a request after
		/// disposal throws.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		unsafe IntPtr IDaltaVanInternal.GetImpl()
		{
			IntPtr impl = new IntPtr((void*)_com());
			return impl;
		}

		/// <summary>
		/// Dispose(true) uses this, and it reduces to a call to bwv, the same call that
		/// Dispose(false) makes directly.
		/// </summary>
		[
		CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed."),
		]
		private void ReleaseResources()
		{
			bwv();
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Passes the pointer, info and context to Module1.axy. Only a Persistence context clears
		/// HasChanged, so a save to storage marks the operator unchanged.
		/// </summary>
		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::Module1.axy((global::IUnknown*)_com(), info, context);
			if ((context.State & StreamingContextStates.Persistence) != 0)
				((ICogHasChanged)this).HasChanged = false;
			GC.KeepAlive(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Both Clone entry points end here, and the copy is built by a constructor that takes an
		/// existing operator.
		/// </summary>
		[
		CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject"),
		]
		protected virtual object Clone()
		{
			return new CogIPOneImageGreyMorphologyNxM(this);
		}

		/// <summary>
		/// Locking on the type guarantees one StateFlagsCollection, even when the first calls race.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageGreyMorphologyNxM));
			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get { return getStateFlags(); }
		}

		/// <summary>
		/// Subscribe and unsubscribe are synchronized so that concurrent changes to the handler
		/// list do not overwrite one another.
		/// </summary>
		[
		CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed."),
		]
		public virtual event CogChangedEventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value); }
		}

		/// <summary>
		/// Works from a local copy of the delegate, so a concurrent unsubscribe cannot turn the
		/// call into a null invocation.
		/// </summary>
		protected virtual void raise_Changed(object sender, CogChangedEventArgs e)
		{
			CogChangedEventHandler handler = changedHandler;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Either branch reaches bwv: disposing true goes through ReleaseResources, and false calls
		/// it directly.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				ReleaseResources();
			else
				bwv();
		}

		/// <summary>
		/// Releases resources, then asks the runtime to skip finalization for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns a strong GCHandle to a new operator wrapping the given pointer, as an IntPtr;
		/// the wrapper lives until that handle is freed.
		/// </summary>
		[
		CogDocNoneAttribute(),
		]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual IntPtr CreateInstance(IntPtr impl)
			{
				return (IntPtr)GCHandle.Alloc(new CogIPOneImageGreyMorphologyNxM(impl));
			}

			public CreatorClass()
			{
			}
		}
	}
	#endregion
}
