/*
 * Three managed classes wrap native image operators for pixel expansion, flipping or rotation, and
 * Gaussian sampling. Each holds a raw pointer to a native dispatch interface that is created
 * lazily from a static factory the first time it is needed. GetImpl, serialization and
 * deserialization all reach the native object through _com, which throws once the wrapper is
 * disposed. Serialized state moves through Module1 helpers rather than the pointer itself, and a
 * persistent save clears the change flag. A class-wide flag collection and a lock-guarded Changed
 * event report which properties may have changed, and disposal releases native state through
 * FinalizeCore.
 */
namespace Cognex.VisionPro.ImageProcessing {
    [System.Serializable()]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageExpand\"]/CONTENT' />")]
    [System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPExpandEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that expands the size of an by duplicating pixels of an image in the X and Y directions.")]
    public partial class CogIPOneImageExpand : Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent {
        /// <summary>
        /// Static factory shared by all instances of the expand wrapper. _com asks it for a native
        /// operator only while __com is null, so the parameterless constructor costs nothing native
        /// until the first access.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Raw address of the native operator. The formatter skips it because an address means
        /// nothing after a round trip; GetObjectData and the deserialization constructor carry the
        /// operator's state through Module1 instead.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        [System.NonSerialized()]
        protected unsafe global::ICogIPOneImageExpand_Disp* __com;
        /// <summary>
        /// Tested first in _com, so once it is true any member reaching the native object throws
        /// ObjectDisposedException instead of touching it or creating a new one.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected bool __disposed;
        /// <summary>
        /// Static slot typed as the interface that the nested CreatorClass implements to build a
        /// wrapper around an existing native pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Order matters here: the disposal check runs before the null check, so a disposed wrapper
        /// never allocates a fresh native operator. When the pointer is null the factory creates
        /// one and attachCom attaches it, and the method returns whatever attachCom left in __com.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        internal virtual unsafe global::ICogIPOneImageExpand_Disp* _com() {
            if(__disposed) {
                throw new System.ObjectDisposedException(@"CogIPOneImageExpand");
            }
            if(__com == (global::ICogIPOneImageExpand_Disp*)null) {
                attachCom(((global::ICogIPOneImageExpand_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        /// <summary>
        /// Deserialization path: since no pointer is attached yet, _com creates a default native
        /// operator and Module1.DeserializeObject loads the saved state into it. GC.KeepAlive keeps
        /// the wrapper reachable until that native call returns, so it cannot be finalized while
        /// its raw pointer is still in use.
        /// </summary>
        private unsafe CogIPOneImageExpand(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.DeserializeObject(((IUnknown*)(this._com())), info, context);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Leaves __com null; the native operator appears on the first call that reaches _com.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogIPOneImageExpand() {
        }
        /// <summary>
        /// Binds the wrapper to a native object that already exists through SetImpl, skipping lazy
        /// creation; CreatorClass.CreateInstance builds wrappers this way.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogIPOneImageExpand(nint impl) {
            this.SetImpl(impl);
        }
        /// <summary>
        /// Hands out the native address as an integer. Because it goes through _com, asking a fresh
        /// wrapper for its pointer allocates the native operator, and asking a disposed one throws.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            return ((nint)(((System.IntPtr)(this._com()))));
        }
        /// <summary>
        /// Explicit disposal reaches FinalizeCore through this method, whereas the finalizer branch
        /// of Dispose calls FinalizeCore directly.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeCore() {
            this.FinalizeCore();
        }
        /// <summary>
        /// The explicit interface member forwards to the protected virtual overload, so a derived
        /// class changes serialization by overriding rather than reimplementing ISerializable.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// Writes the native state into info, creating a default native object first if none is
        /// attached. HasChanged is reset only for persistent saves: with context.State =
        /// Persistence the mask is nonzero and the flag clears, while State = Clone masks to zero
        /// and the object still counts as modified.
        /// </summary>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.SerializeObject(((IUnknown*)(this._com())), info, context);
            if(((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
                ((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Routes the public ICloneable call to the protected virtual Clone, so callers get a
        /// derived class's override when one exists.
        /// </summary>
        object System.ICloneable.Clone() {
            return this.Clone();
        }
        /// <summary>
        /// Builds the copy by passing this instance to a constructor of this exact type, so a
        /// derived class that does not override Clone gets back a plain CogIPOneImageExpand.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            return new CogIPOneImageExpand(this);
        }
        /// <summary>
        /// Synchronized on the type, so two threads asking at once cannot build two collections;
        /// afterwards every instance shares the one collection built from this type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags() {
            if((_stateFlags == null)) {
                _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageExpand));
            }
            return _stateFlags;
        }
        StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
            get {
                return getStateFlags();
            }
        }
        /// <summary>
        /// Change flags are single bits so several can be OR-ed into one value: a set naming both
        /// expansion factors is 4 | 8 = 12, and a handler tests one flag with a mask such as (flags
        /// &amp; SfExpansionY) != 0.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 1L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
        public const long SfOperatorName = 2L;
        /// <summary>
        /// Sf0 holds 4, the same bit as SfExpansionX, the first flag after the two shared ones for
        /// Enabled and OperatorName.
        /// </summary>
        private const long Sf0 = 4L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ExpansionX may have changed.")]
        public const long SfExpansionX = 4L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by ExpansionY may have changed.")]
        public const long SfExpansionY = 8L;
        /// <summary>
        /// Null until the first StateFlags request on any instance, then cached by getStateFlags.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        private static long forceInit;
        /// <summary>
        /// Multicast delegate of all subscribers, null when there are none.
        /// </summary>
        private CogChangedEventHandler changedHandler;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"Occurs when one or more parts of the object's state may have changed.")]
        public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
            }
        }
        /// <summary>
        /// Copies the field into a local before testing it, so a remove on another thread between
        /// the null check and the call cannot cause a null invocation; a handler removed after the
        /// copy may still run once. With no subscribers nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
            CogChangedEventHandler eh = changedHandler;
            if((eh != null)) {
                eh(value0, value1);
            }
        }
        /// <summary>
        /// True means an explicit Dispose call and goes through DisposeCore. False is the finalizer
        /// path, where base.Finalize sits in a finally block so base finalization still runs if
        /// FinalizeCore throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if(A_0) {
                this.DisposeCore();
            }
            else {
                try {
                    this.FinalizeCore();
                }
                finally {
                    base.Finalize();
                }
            }
        }
        /// <summary>
        /// Runs the explicit branch and then suppresses finalization, so the GC does not run the
        /// false branch of Dispose again for this object.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
		
    /// <summary>
    /// Nested creator that turns a native pointer supplied from outside into a managed expand
    /// wrapper.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
    protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
      public CreatorClass() {
      }
      
      /// <summary>
      /// Wraps impl in a new wrapper and returns a GCHandle to it as an integer, not the native
      /// pointer. The default handle type is a normal, unpinned handle, so the wrapper stays
      /// reachable until whoever holds the handle frees it.
      /// </summary>
      public virtual nint CreateInstance(nint impl) {
        return (nint)System.Runtime.InteropServices.GCHandle.Alloc(new CogIPOneImageExpand(impl));
      }

    }
	

  }
}
namespace Cognex.VisionPro.ImageProcessing {
    [System.Serializable()]
    [System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPFlipRotateEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageFlipRotate\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that flips and/or applies rotation to an image.")]
    public partial class CogIPOneImageFlipRotate : Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent {
        /// <summary>
        /// Static factory for the native flip/rotate operator, consulted by _com only while __com
        /// is null.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Not written by the formatter; the address is only valid in this process, so persisted
        /// state travels through Module1.SerializeObject instead.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        [System.NonSerialized()]
        protected unsafe global::ICogIPOneImageFlipRotate_Disp* __com;
        /// <summary>
        /// Once true, _com throws before any native access, which also stops it from creating a
        /// replacement operator.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected bool __disposed;
        /// <summary>
        /// Static slot for the creator interface implemented by the nested CreatorClass below.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Same lazy pattern as the expand wrapper: throw if disposed, create through the factory
        /// and attachCom when the pointer is null, then return the field.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        internal virtual unsafe global::ICogIPOneImageFlipRotate_Disp* _com() {
            if(__disposed) {
                throw new System.ObjectDisposedException(@"CogIPOneImageFlipRotate");
            }
            if(__com == (global::ICogIPOneImageFlipRotate_Disp*)null) {
                attachCom(((global::ICogIPOneImageFlipRotate_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        /// <summary>
        /// Creates a fresh native operator via _com and fills it from the serialized data;
        /// KeepAlive holds the wrapper until DeserializeObject returns.
        /// </summary>
        private unsafe CogIPOneImageFlipRotate(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.DeserializeObject(((IUnknown*)(this._com())), info, context);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// No native object yet; the first _com call creates one.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogIPOneImageFlipRotate() {
        }
        /// <summary>
        /// Adopts an existing native object through SetImpl; CreatorClass.CreateInstance uses this
        /// constructor.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogIPOneImageFlipRotate(nint impl) {
            this.SetImpl(impl);
        }
        /// <summary>
        /// Returns the native address, allocating the operator first if none exists and throwing
        /// after disposal.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            return ((nint)(((System.IntPtr)(this._com()))));
        }
        /// <summary>
        /// The explicit disposal branch comes through here and delegates the actual release to
        /// FinalizeCore.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeCore() {
            this.FinalizeCore();
        }
        /// <summary>
        /// Forwards to the virtual overload so derived classes can extend what gets serialized.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// Serializes through the native object, then clears HasChanged when the Persistence bit is
        /// set in context.State. A context of File alone, value 4, masked with Persistence, value
        /// 8, gives zero and leaves the flag untouched.
        /// </summary>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.SerializeObject(((IUnknown*)(this._com())), info, context);
            if(((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
                ((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Public ICloneable entry point, resolved to the virtual Clone below.
        /// </summary>
        object System.ICloneable.Clone() {
            return this.Clone();
        }
        /// <summary>
        /// Returns an object of exactly this type built from this instance; derived classes must
        /// override to keep their own type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            return new CogIPOneImageFlipRotate(this);
        }
        /// <summary>
        /// Type-locked lazy creation of the class-wide flag collection; later calls return the
        /// cached instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags() {
            if((_stateFlags == null)) {
                _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageFlipRotate));
            }
            return _stateFlags;
        }
        /// <summary>
        /// Every instance returns the same shared collection.
        /// </summary>
        StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
            get {
                return getStateFlags();
            }
        }
        /// <summary>
        /// Flip/rotate adds one flag of its own, so its public values are 1, 2 and 4; a set naming
        /// Enabled and OperationInPixelSpace is 1 | 4 = 5.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 1L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
        public const long SfOperatorName = 2L;
        /// <summary>
        /// Sf0 shares bit 4 with SfOperationInPixelSpace.
        /// </summary>
        private const long Sf0 = 4L;
        /// <summary>
        /// Null until the first StateFlags request on any instance of this class.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OperationInPixelSpace may have changed.")]
        public const long SfOperationInPixelSpace = 4L;
        private static long forceInit;
        /// <summary>
        /// Subscriber list; null when nobody is subscribed.
        /// </summary>
        private CogChangedEventHandler changedHandler;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"Occurs when one or more parts of the object's state may have changed.")]
        public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
            }
        }
        /// <summary>
        /// Invokes a snapshot of the subscriber list. An exception from one handler propagates to
        /// the caller and stops the handlers after it in the list.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
            CogChangedEventHandler eh = changedHandler;
            if((eh != null)) {
                eh(value0, value1);
            }
        }
        /// <summary>
        /// Explicit disposal runs through DisposeCore; finalization calls FinalizeCore and then
        /// base.Finalize, which the finally block guarantees.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if(A_0) {
                this.DisposeCore();
            }
            else {
                try {
                    this.FinalizeCore();
                }
                finally {
                    base.Finalize();
                }
            }
        }
        /// <summary>
        /// Calls the explicit branch and tells the GC not to finalize, since cleanup has already
        /// run.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
		
    /// <summary>
    /// Creator that hands out flip/rotate wrappers for existing native pointers, each wrapped in a
    /// GCHandle.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
    protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
      public CreatorClass() {
      }
      
      /// <summary>
      /// Each call allocates a new wrapper and a new normal GCHandle; the returned integer
      /// identifies the handle, and the wrapper lives until that handle is freed.
      /// </summary>
      public virtual nint CreateInstance(nint impl) {
        return (nint)System.Runtime.InteropServices.GCHandle.Alloc(new CogIPOneImageFlipRotate(impl));
      }

    }
	

  }
}
namespace Cognex.VisionPro.ImageProcessing {
    [System.Serializable()]
    [System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPGaussSamplerEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Class that applies a kernel to the image that approximates a two-dimensional Gaussian distribution.  By varying the size of this kernel, you can reduce the strength of noise, or you can attenuate image features below a certain size. Optional subsampling and/or scaling are performed last.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageGaussSampler\"]/CONTENT' />")]
    public partial class CogIPOneImageGaussSampler : Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperator, Cognex.VisionPro.ImageProcessing.ICogIPOneImageOperatorParams, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent {
        /// <summary>
        /// Static factory for the native Gaussian sampler, used by _com only when no native object
        /// is attached.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Raw native pointer, excluded from formatter serialization; its state is saved by
        /// GetObjectData through Module1.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        [System.NonSerialized()]
        protected unsafe global::ICogIPOneImageGaussSampler_Disp* __com;
        /// <summary>
        /// Tested first in _com, so a disposed sampler neither reaches nor recreates its native
        /// object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected bool __disposed;
        /// <summary>
        /// Static slot for the creator interface implemented by the nested CreatorClass.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// GetImpl, serialization and deserialization reach the native object through here:
        /// disposal check, lazy creation through the factory and attachCom, then the field is
        /// returned.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        internal virtual unsafe global::ICogIPOneImageGaussSampler_Disp* _com() {
            if(__disposed) {
                throw new System.ObjectDisposedException(@"CogIPOneImageGaussSampler");
            }
            if(__com == (global::ICogIPOneImageGaussSampler_Disp*)null) {
                attachCom(((global::ICogIPOneImageGaussSampler_Disp*)(__factory.CreateInstance())));
            }
            return __com;
        }
        /// <summary>
        /// A default native sampler is created by _com and then overwritten with the serialized
        /// state; KeepAlive holds the wrapper until the native call completes.
        /// </summary>
        private unsafe CogIPOneImageGaussSampler(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.DeserializeObject(((IUnknown*)(this._com())), info, context);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// No native object yet; it is created on the first _com call.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogIPOneImageGaussSampler() {
        }
        /// <summary>
        /// Wraps an existing native object through SetImpl instead of creating one lazily.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogIPOneImageGaussSampler(nint impl) {
            this.SetImpl(impl);
        }
        /// <summary>
        /// Returns the native address as an integer, creating the sampler first if needed and
        /// throwing after disposal.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            return ((nint)(((System.IntPtr)(this._com()))));
        }
        /// <summary>
        /// Explicit disposal path; the release itself happens in FinalizeCore.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeCore() {
            this.FinalizeCore();
        }
        /// <summary>
        /// Forwards to the virtual overload so derived classes can override serialization.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// Serializes the native state, then marks the object unchanged only when the Persistence
        /// bit is set in context.State.
        /// </summary>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            Module1.SerializeObject(((IUnknown*)(this._com())), info, context);
            if(((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
                ((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Public ICloneable entry point, resolved to the virtual Clone.
        /// </summary>
        object System.ICloneable.Clone() {
            return this.Clone();
        }
        /// <summary>
        /// Builds a copy of exactly this type from this instance; derived classes need their own
        /// override to keep their type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            return new CogIPOneImageGaussSampler(this);
        }
        /// <summary>
        /// Type-locked lazy creation; the one collection built from this type is then shared by
        /// every instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags() {
            if((_stateFlags == null)) {
                _stateFlags = new StateFlagsCollection(typeof(CogIPOneImageGaussSampler));
            }
            return _stateFlags;
        }
        /// <summary>
        /// Explicit interface property returning the shared flag collection.
        /// </summary>
        StateFlagsCollection Cognex.VisionPro.ICogChangedEvent.StateFlags {
            get {
                return getStateFlags();
            }
        }
        /// <summary>
        /// The sampler has the most flags of the three wrappers: 21 single bits from 1, bit 0, to
        /// 1048576, bit 20, so every combination fits in a long. For example SfSigmaX | SfSigmaY is
        /// 128 | 256 = 384.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 1L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
        public const long SfOperatorName = 2L;
        /// <summary>
        /// Sf0 holds 4, the same bit as SfSampleX, the first flag after Enabled and OperatorName.
        /// </summary>
        private const long Sf0 = 4L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SampleX may have changed.")]
        public const long SfSampleX = 4L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SampleY may have changed.")]
        public const long SfSampleY = 8L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SmoothnessX may have changed.")]
        public const long SfSmoothnessX = 16L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SmoothnessY may have changed.")]
        public const long SfSmoothnessY = 32L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by MagnitudeShift may have changed.")]
        public const long SfMagnitudeShift = 64L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SigmaX may have changed.")]
        public const long SfSigmaX = 128L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by SigmaY may have changed.")]
        public const long SfSigmaY = 256L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.")]
        public const long SfOutputImageFormat = 512L;
        /// <summary>
        /// The mask-related flags take bits 10 to 15: 1024, 2048 and 4096 for the input mask and
        /// its offsets, then 8192, 16384 and 32768 for the intermediate mask and its offsets.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed.")]
        public const long SfInputImageMask = 1024L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed.")]
        public const long SfInputImageMaskOffsetX = 2048L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed.")]
        public const long SfInputImageMaskOffsetY = 4096L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by IntermediateImageMask may have changed.")]
        public const long SfIntermediateImageMask = 8192L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by IntermediateImageMaskOffsetX may have changed.")]
        public const long SfIntermediateImageMaskOffsetX = 16384L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by IntermediateImageMaskOffsetY may have changed.")]
        public const long SfIntermediateImageMaskOffsetY = 32768L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OutputSelect may have changed.")]
        public const long SfOutputSelect = 65536L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by IntermediateImageMaskSelect may have changed.")]
        public const long SfIntermediateImageMaskSelect = 131072L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by IntermediateImageComputationPolicy may have changed.")]
        public const long SfIntermediateImageComputationPolicy = 262144L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CarePelsMinFraction may have changed.")]
        public const long SfCarePelsMinFraction = 524288L;
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageMask may have changed.")]
        public const long SfOutputImageMask = 1048576L;
        /// <summary>
        /// Null until the first StateFlags request on any sampler, then cached.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        private static long forceInit;
        /// <summary>
        /// Subscriber list for Changed; null when empty.
        /// </summary>
        private CogChangedEventHandler changedHandler;
        /// <summary>
        /// Add and remove lock this instance, so concurrent subscriptions cannot drop one another.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary(@"Occurs when one or more parts of the object's state may have changed.")]
        public virtual event Cognex.VisionPro.CogChangedEventHandler Changed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                changedHandler = ((Cognex.VisionPro.CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
            }
        }
        /// <summary>
        /// Reads the handler field once so a concurrent remove cannot null it between the test and
        /// the call; nothing happens when no one is subscribed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) {
            CogChangedEventHandler eh = changedHandler;
            if((eh != null)) {
                eh(value0, value1);
            }
        }
        /// <summary>
        /// True goes through DisposeCore; false is the finalizer path, with base.Finalize in a
        /// finally block so it runs even when FinalizeCore throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if(A_0) {
                this.DisposeCore();
            }
            else {
                try {
                    this.FinalizeCore();
                }
                finally {
                    base.Finalize();
                }
            }
        }
        /// <summary>
        /// Runs explicit cleanup and suppresses the finalizer so cleanup is not repeated by the GC.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
		
    /// <summary>
    /// Creator that wraps an existing native sampler pointer in a managed object.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
    protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
      public CreatorClass() {
      }
      
      /// <summary>
      /// Allocates a new wrapper around impl and returns a normal GCHandle to it as an integer; the
      /// wrapper stays reachable until that handle is freed.
      /// </summary>
      public virtual nint CreateInstance(nint impl) {
        return (nint)System.Runtime.InteropServices.GCHandle.Alloc(new CogIPOneImageGaussSampler(impl));
      }

    }
	

  }
}
