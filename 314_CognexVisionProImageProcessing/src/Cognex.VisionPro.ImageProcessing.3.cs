/*
 * Three classes wrap native filter objects in managed objects, and all three follow one pattern.
 * Each instance holds a raw pointer to its native counterpart, which _com creates on first use
 * through a static factory, so the parameterless constructor allocates nothing native; the IntPtr
 * constructor adopts an existing pointer instead. Serialization and the serialization constructor
 * hand that pointer to Wrapper, which moves state between the native object and a
 * SerializationInfo. Bit constants tag fields in Changed events, a per-class StateFlagsCollection
 * is built once on demand, and both Dispose and the finalizer end in ReleaseNative.
 */
namespace Cognex.VisionPro.ImageProcessing {
	
	[System.Serializable()]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPHighPassEditV2, Cognex.Vis" +
	    "ionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyT" +
	    "oken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=n" +
	    "eutral, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that performs high pass filtering on an image.  The high pass operation is p" +
	    "erformed by subtracting the Gaussian filtered input image from the input image.")]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexImageProcessing.merged.xml\' path=\'//interface[@name=\"ICogIPOneImag" +
	    "eHighPassFilter\"]/CONTENT\' />")]
	public partial class CogIPOneImageHighPassFilter : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent {
		
		/// <summary>
		/// Static, so one factory serves every instance of this class; _com calls it only when an
		/// instance has no native object yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		
		/// <summary>
		/// Raw pointer to the native object, null until _com creates one. It is kept out of
		/// formatter output because a process-local address means nothing elsewhere; the object's
		/// state is written through GetObjectData instead.
		/// </summary>
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected global::ICogIPOneImageHighPassFilter_Disp* __com;
		
		/// <summary>
		/// Checked by _com on every access: once true, _com throws ObjectDisposedException and
		/// neither returns nor creates a native object.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected bool __disposed;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		
		/// <summary>
		/// The flag constants are distinct powers of two, so several can travel in one Changed
		/// event: a change to SmoothnessX and SigmaX together carries 4 | 16 = 20, and a listener
		/// tests each flag with a bitwise AND.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by SmoothnessX may have changed.")]
		public const long SfSmoothnessX = 4;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by SmoothnessY may have changed.")]
		public const long SfSmoothnessY = 8;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by SigmaX may have changed.")]
		public const long SfSigmaX = 16;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by SigmaY may have changed.")]
		public const long SfSigmaY = 32;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OutputImageFormat may have changed.")]
		public const long SfOutputImageFormat = 64;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by ProcessingMode may have changed.")]
		public const long SfProcessingMode = 128;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by KernelWidth may have changed.")]
		public const long SfKernelWidth = 256;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by KernelHeight may have changed.")]
		public const long SfKernelHeight = 512;
		
		private const long Sf0 = 4;
		
		unsafe private static long forceInit;
		
		/// <summary>
		/// Built lazily by getStateFlags and shared by every instance of this class.
		/// </summary>
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection _stateFlags;
		/// <summary>
		/// Single gateway to the native object for GetImpl, GetObjectData and the serialization
		/// constructor. It checks the disposed flag first, so a disposed wrapper cannot quietly
		/// create a fresh native object. Otherwise it creates the native instance on the first call
		/// and returns that same pointer on later calls.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe internal virtual global::ICogIPOneImageHighPassFilter_Disp* _com() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPOneImageHighPassFilter");
			}
			if ((__com == null)) {
				// Lazy creation: because the parameterless constructor is empty, this is where a
				// new wrapper first gets its native object.
				attachCom(((global::ICogIPOneImageHighPassFilter_Disp*)(__factory.CreateInstance())));
			}
			return __com;
		}
		
		/// <summary>
		/// Deserialization path: calling _com forces a native object to exist, then
		/// Wrapper.Initialize reads the stored state from info into it.
		/// </summary>
		unsafe private CogIPOneImageHighPassFilter(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.Initialize(((global::IUnknown*)(this._com())), info, context);
			// The finalizer releases the native object. Without this call the wrapper could become
			// unreachable and be finalized while Initialize is still working on the raw pointer
			// taken from it.
			System.GC.KeepAlive(this);
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
		unsafe public CogIPOneImageHighPassFilter() {
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
		unsafe public CogIPOneImageHighPassFilter(System.IntPtr impl) {
			this.SetImpl(impl);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			System.IntPtr ret = new System.IntPtr(this._com());
			return ret;
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object aft" +
	    "er it has been disposed.")]
		unsafe private void DisposeManaged() {
			this.ReleaseNative();
		}
		
		/// <summary>
		/// The explicit interface member forwards to the protected virtual overload, so a derived
		/// class can override serialization.
		/// </summary>
		unsafe void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			this.GetObjectData(info, context);
		}
		
		/// <summary>
		/// Wrapper.GetObjectData copies the native object's state into info.
		/// </summary>
		unsafe protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.GetObjectData(((global::IUnknown*)(this._com())), info, context);
			// The dirty flag is cleared only when the context carries the Persistence bit. State =
			// All (255) includes that bit (8) and marks the object unchanged, while State = Clone
			// (64) lacks it, so copying an object leaves its HasChanged as it was.
			if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
						!= 0)) {
				((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
			}
			// Keeps the wrapper reachable until the native call above returns, so the finalizer
			// cannot release the native object while its pointer is still in use.
			System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Routes ICloneable callers to the protected virtual Clone, so an override in a derived
		/// class is the one that runs.
		/// </summary>
		unsafe object System.ICloneable.Clone() {
			return Clone();
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone " +
	    "should override this method; other clients who wish to clone this instance shoul" +
	    "d call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		unsafe protected virtual object Clone() {
			// Builds the copy through a constructor that receives the current instance.
			return new CogIPOneImageHighPassFilter(this);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection getStateFlags() {
			if ((_stateFlags == null)) {
				// Passing typeof of this exact class rather than GetType() gives every instance,
				// derived ones included, the same collection.
				_stateFlags = new Cognex.VisionPro.Implementation.StateFlagsCollection(typeof(CogIPOneImageHighPassFilter));
			}
			return _stateFlags;
		}
		
		unsafe Cognex.VisionPro.Implementation.StateFlagsCollection ICogChangedEvent.StateFlags {
			get {
				return CogIPOneImageHighPassFilter.getStateFlags();
			}
		}
		
		/// <summary>
		/// Backing delegate for Changed; it is null while no handler is attached.
		/// </summary>
		unsafe private Cognex.VisionPro.CogChangedEventHandler changedHandler;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object\'s state may have changed.")]
		unsafe public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
			// Add and remove lock on the instance, so concurrent subscriptions cannot overwrite
			// each other's updates to the combined delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				// Delegate.Combine returns a new delegate; when changedHandler is null it simply
				// returns value.
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				// Removing a handler that was never added leaves the list unchanged, and removing
				// the last one sets the field back to null.
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		unsafe protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
			// Reading the field into a local first means that a handler removed on another thread
			// after the null check cannot turn the call below into a null dereference.
			Cognex.VisionPro.CogChangedEventHandler d = changedHandler;
			if ((d != null)) {
				d(value0, value1);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		unsafe protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.DisposeManaged();
			}
			else {
				// Finalizer path: the native release is the only step taken.
				this.ReleaseNative();
			}
		}
		
		/// <summary>
		/// Sealed, so derived classes customise cleanup through Dispose(bool) instead.
		/// </summary>
		unsafe sealed public override void Dispose() {
			this.Dispose(true);
			// Suppressing finalization after explicit disposal stops the garbage collector from
			// running ReleaseNative a second time through the finalizer.
			System.GC.SuppressFinalize(this);
		}
		
		~CogIPOneImageHighPassFilter() {
			// Runs only when Dispose was never called, because Dispose suppresses finalization.
			this.Dispose(false);
		}
		/// <summary>
		/// Wraps a given native pointer in a new managed object and hands it back as a GCHandle
		/// address.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			
			public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
				// GCHandle.Alloc makes a normal handle that keeps the new wrapper alive until the
				// handle is freed. Whoever receives the returned IntPtr owns that handle and must
				// call Free, or the wrapper is never collected.
				return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.ImageProcessing.CogIPOneImageHighPassFilter(impl))));
			}
		}
	}
	
	[System.Serializable()]
	[Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file=\'CognexImageProcessing.merged.xml\' path=\'//interface[@name=\"ICogIPOneImag" +
	    "eOperator\"]/CONTENT\' />")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that performs the 3x3 median operation on an image. The 3x3 median filter r" +
	    "eplaces a source pixel with the median value of the 3x3 neighborhood centered ar" +
	    "ound it.")]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPDefaultEditV2, Cogn" +
	    "ex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, Pub" +
	    "licKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Cul" +
	    "ture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogIPOneImageMedian3x3 : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent {
		
		/// <summary>
		/// One factory per class, shared by all instances and used only by _com when no native
		/// object is attached yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		
		/// <summary>
		/// Stays null until first use. It is excluded from formatter output, since the native state
		/// goes through Wrapper.GetObjectData rather than through the raw address.
		/// </summary>
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected global::ICogIPOneImageMedian3x3_Disp* __com;
		
		/// <summary>
		/// Gate read by _com; once set, every path that needs the native object throws
		/// ObjectDisposedException.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected bool __disposed;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		
		/// <summary>
		/// Only two flags exist here, 1 and 2, so a Changed event reporting both Enabled and
		/// OperatorName carries 1 | 2 = 3.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		
		private const long Sf0 = 4;
		
		unsafe private static long forceInit;
		
		/// <summary>
		/// Lazily created, class-wide collection returned by getStateFlags.
		/// </summary>
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection _stateFlags;
		/// <summary>
		/// Throws if disposed, creates the native object on the first call, and returns the cached
		/// pointer afterwards. Constructors, GetImpl and GetObjectData all reach the native object
		/// only through here.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe internal virtual global::ICogIPOneImageMedian3x3_Disp* _com() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPOneImageMedian3x3");
			}
			if ((__com == null)) {
				attachCom(((global::ICogIPOneImageMedian3x3_Disp*)(__factory.CreateInstance())));
			}
			return __com;
		}
		
		unsafe private CogIPOneImageMedian3x3(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// _com runs first so that Initialize has a native object to load the serialized state
			// into.
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.Initialize(((global::IUnknown*)(this._com())), info, context);
			// Prevents finalization, and with it the native release, before the native call above
			// has finished with the pointer.
			System.GC.KeepAlive(this);
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
		unsafe public CogIPOneImageMedian3x3() {
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
		unsafe public CogIPOneImageMedian3x3(System.IntPtr impl) {
			// Wraps an already existing native object instead of creating one lazily.
			this.SetImpl(impl);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			System.IntPtr ret = new System.IntPtr(this._com());
			return ret;
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object aft" +
	    "er it has been disposed.")]
		unsafe private void DisposeManaged() {
			this.ReleaseNative();
		}
		
		unsafe void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			this.GetObjectData(info, context);
		}
		
		unsafe protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Serialized data comes entirely from the native object through Wrapper.
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.GetObjectData(((global::IUnknown*)(this._com())), info, context);
			// Saving with the Persistence bit set, for example StreamingContextStates.All, resets
			// HasChanged to false; other contexts such as Clone leave it unchanged.
			if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
						!= 0)) {
				((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
			}
			System.GC.KeepAlive(this);
		}
		
		unsafe object System.ICloneable.Clone() {
			// Forwards to the virtual Clone so that subclass overrides are honoured.
			return Clone();
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone " +
	    "should override this method; other clients who wish to clone this instance shoul" +
	    "d call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		unsafe protected virtual object Clone() {
			return new CogIPOneImageMedian3x3(this);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection getStateFlags() {
			if ((_stateFlags == null)) {
				_stateFlags = new Cognex.VisionPro.Implementation.StateFlagsCollection(typeof(CogIPOneImageMedian3x3));
			}
			return _stateFlags;
		}
		
		unsafe Cognex.VisionPro.Implementation.StateFlagsCollection ICogChangedEvent.StateFlags {
			get {
				return CogIPOneImageMedian3x3.getStateFlags();
			}
		}
		
		/// <summary>
		/// Null when nobody is subscribed; replaced with a new combined delegate on each add or
		/// remove.
		/// </summary>
		unsafe private Cognex.VisionPro.CogChangedEventHandler changedHandler;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object\'s state may have changed.")]
		unsafe public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
			// Each accessor locks on this instance, so simultaneous add and remove calls are
			// applied one at a time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		unsafe protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
			// The local copy is a snapshot, so the null check and the call see the same delegate
			// even if another thread changes the subscription between them.
			Cognex.VisionPro.CogChangedEventHandler d = changedHandler;
			if ((d != null)) {
				d(value0, value1);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		unsafe protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.DisposeManaged();
			}
			else {
				this.ReleaseNative();
			}
		}
		
		unsafe sealed public override void Dispose() {
			this.Dispose(true);
			// With finalization suppressed, the native object is released once, by the explicit
			// call above.
			System.GC.SuppressFinalize(this);
		}
		
		~CogIPOneImageMedian3x3() {
			// Fallback release for wrappers that were never disposed explicitly.
			this.Dispose(false);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			
			/// <summary>
			/// The wrapper is returned through a normal GCHandle, so it stays alive until that
			/// handle is freed by whoever holds the returned IntPtr.
			/// </summary>
			public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
				return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.ImageProcessing.CogIPOneImageMedian3x3(impl))));
			}
		}
	}
	
	[System.Serializable()]
	[System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPMedianNxMEditV2, Cogn" +
	    "ex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, Pub" +
	    "licKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Cul" +
	    "ture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that performs the NxM median operation on an image. The NxM median filter r" +
	    "eplaces a source pixel with the median value of the NxM neighborhood centered ar" +
	    "ound it.")]
	public partial class CogIPOneImageMedianNxM : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent {
		
		/// <summary>
		/// Shared by all instances; _com asks it for a native object the first time an instance
		/// needs one.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		
		/// <summary>
		/// Holds the native object's address once created; only the native state, written through
		/// GetObjectData, is serialized.
		/// </summary>
		[System.NonSerialized()]
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected global::ICogIPOneImageMedianNxM_Disp* __com;
		
		/// <summary>
		/// Read by _com before every native access; once true, no native object is created or
		/// returned.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected bool __disposed;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by Enabled may have changed.")]
		public const long SfEnabled = 1;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OperatorName may have changed.")]
		public const long SfOperatorName = 2;
		
		/// <summary>
		/// The fifteen public flags run from 1 through 32768, one bit each, so any set of them fits
		/// in a long: KernelWidth and KernelHeight changing together give 4 | 8 = 12.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by KernelWidth may have changed.")]
		public const long SfKernelWidth = 4;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by KernelHeight may have changed.")]
		public const long SfKernelHeight = 8;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by GetMaskValue may have changed.")]
		public const long SfGetMaskValue = 16;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by InputImageMask may have changed.")]
		public const long SfInputImageMask = 32;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by InputImageMaskOffsetX may have changed.")]
		public const long SfInputImageMaskOffsetX = 64;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value retu" +
	    "rned by InputImageMaskOffsetY may have changed.")]
		public const long SfInputImageMaskOffsetY = 128;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by IntermediateImageMask may have changed.")]
		public const long SfIntermediateImageMask = 256;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by IntermediateImageMaskOffsetX may have changed.")]
		public const long SfIntermediateImageMaskOffsetX = 512;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by IntermediateImageMaskOffsetY may have changed.")]
		public const long SfIntermediateImageMaskOffsetY = 1024;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OutputSelect may have changed.")]
		public const long SfOutputSelect = 2048;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by IntermediateImageMaskSelect may have changed.")]
		public const long SfIntermediateImageMaskSelect = 4096;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by IntermediateImageComputationPolicy may have changed.")]
		public const long SfIntermediateImageComputationPolicy = 8192;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by CarePelsMinFraction may have changed.")]
		public const long SfCarePelsMinFraction = 16384;
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value ret" +
	    "urned by OutputImageMask may have changed.")]
		public const long SfOutputImageMask = 32768;
		
		private const long Sf0 = 4;
		
		unsafe private static long forceInit;
		
		/// <summary>
		/// Created once by getStateFlags and reused by all instances of this class.
		/// </summary>
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection _stateFlags;
		/// <summary>
		/// Every native access goes through this method: it throws after disposal, creates the
		/// native object on the first call, and returns the cached pointer after that.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe internal virtual global::ICogIPOneImageMedianNxM_Disp* _com() {
			if (__disposed) {
				throw new System.ObjectDisposedException("CogIPOneImageMedianNxM");
			}
			if ((__com == null)) {
				attachCom(((global::ICogIPOneImageMedianNxM_Disp*)(__factory.CreateInstance())));
			}
			return __com;
		}
		
		unsafe private CogIPOneImageMedianNxM(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Deserialization creates the native object via _com and then loads the saved state
			// into it with Wrapper.Initialize.
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.Initialize(((global::IUnknown*)(this._com())), info, context);
			// Without this, the wrapper could be finalized, and its native object released, while
			// Initialize is still using the pointer.
			System.GC.KeepAlive(this);
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
		unsafe public CogIPOneImageMedianNxM() {
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
		unsafe public CogIPOneImageMedianNxM(System.IntPtr impl) {
			// Takes ownership of an existing native pointer through SetImpl; CreatorClass
			// constructs wrappers this way.
			this.SetImpl(impl);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			System.IntPtr ret = new System.IntPtr(this._com());
			return ret;
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object aft" +
	    "er it has been disposed.")]
		unsafe private void DisposeManaged() {
			this.ReleaseNative();
		}
		
		unsafe void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			this.GetObjectData(info, context);
		}
		
		unsafe protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Wrapper.GetObjectData writes the native object's state into info.
			Cognex.VisionPro.ImageProcessing.Implementation.Internal.Wrapper.GetObjectData(((global::IUnknown*)(this._com())), info, context);
			// Only a context with the Persistence bit marks the object as saved; a Clone context
			// (64) does not, so HasChanged still reflects unsaved edits.
			if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
						!= 0)) {
				((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
			}
			System.GC.KeepAlive(this);
		}
		
		unsafe object System.ICloneable.Clone() {
			// ICloneable callers reach the virtual Clone, so derived classes can supply their own
			// copy.
			return Clone();
		}
		
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone " +
	    "should override this method; other clients who wish to clone this instance shoul" +
	    "d call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		unsafe protected virtual object Clone() {
			return new CogIPOneImageMedianNxM(this);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		unsafe private static Cognex.VisionPro.Implementation.StateFlagsCollection getStateFlags() {
			if ((_stateFlags == null)) {
				_stateFlags = new Cognex.VisionPro.Implementation.StateFlagsCollection(typeof(CogIPOneImageMedianNxM));
			}
			return _stateFlags;
		}
		
		unsafe Cognex.VisionPro.Implementation.StateFlagsCollection ICogChangedEvent.StateFlags {
			get {
				return CogIPOneImageMedianNxM.getStateFlags();
			}
		}
		
		/// <summary>
		/// Null until the first handler is added; Delegate.Remove sets it back to null when the
		/// last handler goes.
		/// </summary>
		unsafe private Cognex.VisionPro.CogChangedEventHandler changedHandler;
		[Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object\'s state may have changed.")]
		unsafe public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
			}
		}
		[System.Runtime.CompilerServices.SpecialName()]
		unsafe protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
			// Snapshot of the handler list, taken so that a concurrent unsubscribe cannot null the
			// field between the check and the call.
			Cognex.VisionPro.CogChangedEventHandler d = changedHandler;
			if ((d != null)) {
				d(value0, value1);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		unsafe protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				this.DisposeManaged();
			}
			else {
				this.ReleaseNative();
			}
		}
		
		unsafe sealed public override void Dispose() {
			this.Dispose(true);
			// Finalization is suppressed once the native object has been released explicitly,
			// which avoids a second release.
			System.GC.SuppressFinalize(this);
		}
		
		~CogIPOneImageMedianNxM() {
			// Reached only if Dispose was never called.
			this.Dispose(false);
		}
		[Cognex.VisionPro.Implementation.Internal.CogDocNone()]
		protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			
			public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
				// The allocated GCHandle roots the new wrapper; the receiver of the returned
				// IntPtr must free it, or the wrapper is never collected.
				return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new Cognex.VisionPro.ImageProcessing.CogIPOneImageMedianNxM(impl))));
			}
		}
	}
}
