namespace Cognex.VisionPro.ImageProcessing
{
    /// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogImageSharpnessTool"]/CONTENT' />
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogImageSharpnessTool\"]/CONTENT' />")]
    [System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogImageSharpnessEditV2, Cognex.VisionPro.ImageProcessing.Controls " +
        ", Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=" +
        "b77a5c561934e089")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool for calculating image sharpness.")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0, "Score", "Score")]
    public partial class CogImageSharpnessTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable
    {
        /// <summary>
        /// Shared by all instances; GetComPointer uses it to create the native object whenever an
        /// instance has none attached yet.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// NonSerialized because a native pointer means nothing in another process. The
        /// deserialization constructor restores state into a freshly created native object instead.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogImageSharpnessTool_Disp* ComPointer;
        /// <summary>
        /// Once set, GetComPointer always throws, so a disposed wrapper never quietly creates a new
        /// native object.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Equals the lowest change bit this class declares. Bits are single powers of two so they
        /// can be ORed; for example SfInputImage | SfRegion = 256 | 512 = 768.
        /// </summary>
        private const long Sf0 = 1 << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 1 << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 1 << 6;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 1 << 7;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 1 << 8;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
        public const long SfRegion = 1 << 9;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = 1 << 10;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Score may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Score may have changed.")]
        public const long SfScore = 1 << 11;
        /// <summary>
        /// Static initializer, so ForceFileLinkage runs when the type is initialized, before any
        /// static member is first used.
        /// </summary>
        private static long forceInit = (global::Cognex.VisionPro.ImageProcessing.CogImageSharpnessTool.ForceFileLinkage());
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogImageSharpnessTool_Disp* GetComPointer()
        {
            // The disposed check comes before lazy creation. Reversing them would let a call after
            // Dispose allocate a native object that nothing would release.
            if (this.__disposed)
            {
                throw new global::System.ObjectDisposedException("CogImageSharpnessTool");
            }
            // Lazy creation: a wrapper built with the parameterless constructor has no native
            // object until the first call that needs one.
            if (this.ComPointer == null)
            {
                this.attachCom(((global::ICogImageSharpnessTool_Disp*)(global::Cognex.VisionPro.ImageProcessing.CogImageSharpnessTool.__factory.CreateInstance())));
            }
            return this.ComPointer;
        }
        /// <summary>
        /// Runs the base deserialization first, then fills the native object. This matches the
        /// order GetObjectData writes in, base first and then native.
        /// </summary>
        private unsafe CogImageSharpnessTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
            // Cleared only after every step succeeds. If any step throws, the finally block
            // disposes the half-built wrapper, because the caller never receives a reference to
            // release it. The exception still propagates.
            bool success = false;
            try
            {
                // GetComPointer creates a new native object here, since a deserialized wrapper
                // starts with none attached.
                global::Module1.axz(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
                // Keeps this wrapper reachable until the native call returns. Without it, the
                // finalizer could release the native object while its raw pointer is still in use.
                global::System.GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (success == false)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogImageSharpnessTool()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogImageSharpnessTool(global::System.IntPtr impl)
        {
            // Same guard as the deserialization constructor: if SetImpl throws, the finally block
            // disposes the wrapper before the exception leaves.
            bool success = false;
            try
            {
                this.SetImpl(impl);
                success = true;
            }
            finally
            {
                if (success == false)
                {
                    this.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Gets access to the implementation pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Goes through GetComPointer, so calling this on a fresh wrapper creates the native
            // object, and calling it on a disposed one throws.
            global::System.IntPtr ret = ((global::System.IntPtr)(this.GetComPointer()));
            return ret;
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It will fill the SerializationInfo object with the information 
        /// necessary to serialize this class.
        /// </summary>
        protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Base state is written before native state; the deserialization constructor reads in
            // the same order.
            base.GetObjectData(info, context);
            global::Module1.axy(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // Keeps this reachable until the native call has finished with the raw pointer.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // The copy is built from this instance by a constructor that takes the source object.
            return new global::Cognex.VisionPro.ImageProcessing.CogImageSharpnessTool(this);
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It creates a new Record containing the CurrentRecord of this class instance.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
        {
            // Only the native pointer is passed on; the enable argument is not forwarded from
            // here.
            global::System.IntPtr tool = ((global::System.IntPtr)(this.GetComPointer()));
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(tool, newRecord);
            // Prevents finalization, and so release of the native object, while the native record
            // call is running.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It creates a new Record containing the LastRunRecord of this class instance.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            // The two enable arguments are not forwarded; only the native pointer and the record
            // are passed on.
            global::System.IntPtr tool = ((global::System.IntPtr)(this.GetComPointer()));
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(tool, newRecord);
            // Prevents finalization while the native record call is running.
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected override global::Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
        {
            return ((global::Cognex.VisionPro.CogToolResultConstants)(-1));
        }

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            // The same release call is used on the finalizer path in Dispose(false), so it must
            // not rely on other managed objects still being alive.
            this.bzn();
        }
        /// <summary>
        /// Allows corrupted-state exceptions raised during native release to reach this method
        /// rather than bypassing it.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // True means the call came from Dispose(); false means it came from the finalizer.
            if (A_0)
            {
                // The finally block guarantees the base class is disposed even if releasing the
                // native object throws.
                try
                {
                    this.DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: only the native release runs, then base.Dispose(false) runs, and
                // it runs even if the release throws.
                try
                {
                    this.bzn();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// This class is used internally to create instances of CogImageSharpnessTool, given 
        /// a pointer to some native implementation.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass :
            global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            /// <summary>
            /// Called with a pointer to an existing native object. It wraps that object rather than
            /// creating a new one.
            /// </summary>
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // A normal GCHandle keeps the new wrapper alive until the handle is freed. Whoever
                // receives the returned IntPtr owns freeing it; otherwise the wrapper is never
                // collected.
                global::System.Runtime.InteropServices.GCHandle ret = global::System.Runtime.InteropServices.GCHandle.Alloc((new global::Cognex.VisionPro.ImageProcessing.CogImageSharpnessTool(impl)));
                return ((global::System.IntPtr)(ret));
            }
            public CreatorClass()
            {
            }
        }
    }

    /// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogPolarUnwrap"]/CONTENT' />
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that unwraps an annular region of pixels into a destination image.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogPolarUnwrap\"]/CONTENT' />")]
    public partial class CogPolarUnwrap : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent
    {
        /// <summary>
        /// Shared by all instances; GetComPointer uses it to create the native object on first
        /// need.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// NonSerialized because a native pointer is valid only in this process. State is carried
        /// through GetObjectData and the deserialization constructor instead.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogPolarUnwrap_Disp* ComPointer;
        /// <summary>
        /// Once set, GetComPointer always throws ObjectDisposedException.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Created lazily by getStateFlags and shared by every instance of this type.
        /// </summary>
        private static global::Cognex.VisionPro.StateFlagsCollection _stateFlags;
        /// <summary>
        /// Equals the lowest change bit this class declares. For example, SfScalingX |
        /// SfSamplingMode = 1 | 4 = 5.
        /// </summary>
        private const long Sf0 = 1 << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingX may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingX " +
            "may have changed.")]
        public const long SfScalingX = 1 << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingY may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingY " +
            "may have changed.")]
        public const long SfScalingY = 1 << 1;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SamplingMode may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SamplingM" +
            "ode may have changed.")]
        public const long SfSamplingMode = 1 << 2;
        /// <summary>
        /// Static initializer, so ForceFileLinkage runs at type initialization.
        /// </summary>
        private static long forceInit = (global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap.ForceFileLinkage());
        /// <summary>
        /// Backing delegate for the Changed event. It is only read or written through the
        /// synchronized accessors and raise_Changed.
        /// </summary>
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandler;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogPolarUnwrap_Disp* GetComPointer()
        {
            // The disposed check must stay ahead of lazy creation so a disposed wrapper never
            // allocates a new native object.
            if (this.__disposed)
            {
                throw new global::System.ObjectDisposedException("CogPolarUnwrap");
            }
            // Lazy creation: a wrapper from the parameterless constructor gets its native object
            // on first use.
            if (this.ComPointer == null)
            {
                this.attachCom(((global::ICogPolarUnwrap_Disp*)(global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap.__factory.CreateInstance())));
            }
            return this.ComPointer;
        }
        /// <summary>
        /// This type does not derive from a tool base, so there is no base state to read.
        /// Everything comes from the native side.
        /// </summary>
        private unsafe CogPolarUnwrap(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // GetComPointer creates a fresh native object, which is then filled from info.
            global::Module1.axz(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // Keeps this reachable until the native call returns, so the finalizer cannot release
            // the object mid-call.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogPolarUnwrap()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogPolarUnwrap(global::System.IntPtr impl)
        {
            // Attaches to an existing native object instead of creating one lazily.
            this.SetImpl(impl);
        }
        /// <summary>
        /// Gets access to the implementation pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Going through GetComPointer means a fresh wrapper creates its native object here,
            // and a disposed one throws.
            global::System.IntPtr ret = ((global::System.IntPtr)(this.GetComPointer()));
            return ret;
        }
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            // The same release runs on the finalizer path, so it must not depend on other managed
            // objects.
            this.bzq();
        }
        /// <summary>
        /// The explicit interface member forwards to the protected virtual, so derived overrides
        /// are used when the formatter serializes.
        /// </summary>
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It will fill the SerializationInfo object with the information 
        /// necessary to serialize this class.
        /// </summary>
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Writes only native state; this class has no base serialization step.
            global::Module1.axy(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // HasChanged is cleared only when the stream is for persistence, so saving marks the
            // object clean. Clone or cross-process copies leave the flag as it was.
            if ((0 != (context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence)))
            {
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            // Placed after both native access and the flag update so the wrapper cannot be
            // finalized while the pointer is in use.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should overrid" +
            "e this method; other clients who wish to clone this instance should call ICloneable.Clo" +
            "ne. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // The copy is built from this instance by a constructor that takes the source object.
            return new global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap(this);
        }
        /// <summary>
        /// ICloneable is implemented explicitly and routes through the virtual Clone, so derived
        /// types control the copy.
        /// </summary>
        object global::System.ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Synchronized on the type, so two threads asking at once still see a single shared
        /// collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static global::Cognex.VisionPro.StateFlagsCollection getStateFlags()
        {
            // Built on the first request only; later calls return the same instance.
            if ((null == global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap._stateFlags))
            {
                global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap._stateFlags = new global::Cognex.VisionPro.StateFlagsCollection(typeof(CogPolarUnwrap));
            }
            return global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap._stateFlags;
        }
        /// <summary>
        /// Every instance reports the same per-type collection.
        /// </summary>
        global::Cognex.VisionPro.StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }
        /// <summary>
        /// This event occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
        {
            // Synchronized on the instance, so concurrent subscribe and unsubscribe calls cannot
            // lose a handler.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine with a null current value returns value, so the first
                // subscription needs no special case.
                this.changedHandler = ((global::Cognex.VisionPro.CogChangedEventHandler)(global::System.Delegate.Combine(this.changedHandler, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged. Removing the
                // last one leaves the field null.
                this.changedHandler = ((global::Cognex.VisionPro.CogChangedEventHandler)(global::System.Delegate.Remove(this.changedHandler, value)));
            }
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  This method raises the Changed event.
        /// </summary>
        protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
        {
            // Copied to a local so an unsubscribe between the null check and Invoke cannot produce
            // a null call.
            global::Cognex.VisionPro.CogChangedEventHandler ret = this.changedHandler;
            // With no subscribers the field is null and nothing is raised.
            if ((null != ret))
            {
                ret.Invoke(value0, value1);
            }
        }
        /// <summary>
        /// Allows corrupted-state exceptions from native release to reach this method.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // True means the call came from Dispose(); false means it came from the finalizer.
            // Both paths run the same native release.
            if (A_0)
            {
                this.DisposeManagedResources();
            }
            else
            {
                this.bzq();
            }
        }
        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Disposes first, then suppresses finalization, so the finalizer never runs the
            // release a second time.
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This class is used internally to create instances of CogPolarUnwrap, given 
        /// a pointer to some native implementation.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass :
            global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            /// <summary>
            /// Wraps an existing native object given by pointer rather than creating a new one.
            /// </summary>
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // The normal GCHandle keeps the wrapper alive until the receiver of the returned
                // IntPtr frees it.
                global::System.Runtime.InteropServices.GCHandle ret = global::System.Runtime.InteropServices.GCHandle.Alloc((new global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrap(impl)));
                return ((global::System.IntPtr)(ret));
            }
            public CreatorClass()
            {
            }
        }
    }

    /// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogPolarUnwrapTool"]/CONTENT' />
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that unwraps an annular region of pixels into a rectangular destination image.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogPolarUnwrapTool\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [global::System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogPolarUnwrapEditV2, Cognex.VisionPro.ImageProcessing.Controls " +
        ", Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=" +
        "b77a5c561934e089")]
    public partial class CogPolarUnwrapTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable
    {
        /// <summary>
        /// Shared by all instances; used by GetComPointer to create the native object on first
        /// need.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// NonSerialized: the pointer is process-local, and state travels through GetObjectData
        /// instead.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogPolarUnwrapTool_Disp* ComPointer;
        /// <summary>
        /// Once set, GetComPointer always throws ObjectDisposedException.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Equals the lowest change bit this class declares. For example, SfRunParams |
        /// SfOutputImage = 1024 | 2048 = 3072.
        /// </summary>
        private const long Sf0 = 1 << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 1 << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 1 << 6;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 1 << 7;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 1 << 8;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
        public const long SfRegion = 1 << 9;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = 1 << 10;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImag" +
            "e may have changed.")]
        public const long SfOutputImage = 1 << 11;
        /// <summary>
        /// Static initializer, so ForceFileLinkage runs at type initialization.
        /// </summary>
        private static long forceInit = (global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrapTool.ForceFileLinkage());
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogPolarUnwrapTool_Disp* GetComPointer()
        {
            // The disposed check precedes lazy creation so a disposed wrapper never allocates a
            // new native object.
            if (this.__disposed)
            {
                throw new global::System.ObjectDisposedException("CogPolarUnwrapTool");
            }
            // Lazy creation on first use for wrappers from the parameterless constructor.
            if (this.ComPointer == null)
            {
                this.attachCom(((global::ICogPolarUnwrapTool_Disp*)(global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrapTool.__factory.CreateInstance())));
            }
            return this.ComPointer;
        }
        /// <summary>
        /// Reads base state before native state, in the same order GetObjectData writes them.
        /// </summary>
        private unsafe CogPolarUnwrapTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) :
                base(info, context)
        {
            // Cleared only after every step succeeds. On failure, the finally block disposes the
            // half-built wrapper and the exception still propagates.
            bool success = false;
            try
            {
                // GetComPointer creates a fresh native object here, which is then filled from
                // info.
                global::Module1.axz(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
                // Keeps this reachable until the native call returns.
                global::System.GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (success == false)
                {
                    this.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogPolarUnwrapTool()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogPolarUnwrapTool(global::System.IntPtr impl)
        {
            // If SetImpl throws, the wrapper is disposed before the exception leaves the
            // constructor.
            bool success = false;
            try
            {
                this.SetImpl(impl);
                success = true;
            }
            finally
            {
                if (success == false)
                {
                    this.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Gets access to the implementation pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Going through GetComPointer means a fresh wrapper creates its native object here,
            // and a disposed one throws.
            global::System.IntPtr ret = ((global::System.IntPtr)(this.GetComPointer()));
            return ret;
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It will fill the SerializationInfo object with the information 
        /// necessary to serialize this class.
        /// </summary>
        protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Base state must be written first to match the read order in the deserialization
            // constructor.
            base.GetObjectData(info, context);
            global::Module1.axy(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // Prevents finalization while the native call uses the raw pointer.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // The copy is built from this instance by a constructor that takes the source object.
            return new global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrapTool(this);
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It creates a new Record containing the CurrentRecord of this class instance.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(global::Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
        {
            // Only the native pointer is passed on; the enable argument is not forwarded.
            global::System.IntPtr tool = ((global::System.IntPtr)(this.GetComPointer()));
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(tool, newRecord);
            // Prevents finalization during the native record call.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It creates a new Record containing the LastRunRecord of this class instance.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(global::Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            // The enable arguments are not forwarded; only the native pointer and the record are
            // passed on.
            global::System.IntPtr tool = ((global::System.IntPtr)(this.GetComPointer()));
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(tool, newRecord);
            // Prevents finalization during the native record call.
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected override global::Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
        {
            return ((global::Cognex.VisionPro.CogToolResultConstants)(-1));
        }

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            this.bzs();
        }
        /// <summary>
        /// Allows corrupted-state exceptions from native release to reach this method.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // True means the call came from Dispose(); false means it came from the finalizer.
            if (A_0)
            {
                // The finally block guarantees the base class is disposed even if the native
                // release throws.
                try
                {
                    this.DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: native release, then base.Dispose(false), which runs even if the
                // release throws.
                try
                {
                    this.bzs();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// This class is used internally to create instances of CogPolarUnwrapTool, given 
        /// a pointer to some native implementation.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass :
            global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            /// <summary>
            /// Wraps an existing native object given by pointer.
            /// </summary>
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // The normal GCHandle keeps the wrapper alive until the receiver of the returned
                // IntPtr frees it.
                global::System.Runtime.InteropServices.GCHandle ret = global::System.Runtime.InteropServices.GCHandle.Alloc((new global::Cognex.VisionPro.ImageProcessing.CogPolarUnwrapTool(impl)));
                return ((global::System.IntPtr)(ret));
            }
            public CreatorClass()
            {
            }
        }
    }

    /// <include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogSobelEdge"]/CONTENT' />
    [global::System.Serializable()]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogSobelEdge\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class containing Sobel Edge processing run parameters.")]
    public partial class CogSobelEdge : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, global::Cognex.VisionPro.ICogChangedEvent
    {
        /// <summary>
        /// Shared by all instances; used by GetComPointer to create the native object on first
        /// need.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// NonSerialized: the pointer is process-local, and state travels through GetObjectData
        /// instead.
        /// </summary>
        [global::System.NonSerialized()]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogSobelEdge_Disp* ComPointer;
        /// <summary>
        /// Once set, GetComPointer always throws ObjectDisposedException.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        /// <summary>
        /// Created lazily by getStateFlags and shared by every instance of this type.
        /// </summary>
        private static global::Cognex.VisionPro.StateFlagsCollection _stateFlags;
        /// <summary>
        /// Equals the lowest change bit this class declares. For example, SfHysteresisThresholdLow
        /// | SfHysteresisThresholdHigh = 16 | 32 = 48.
        /// </summary>
        private const long Sf0 = 1 << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode" +
            " may have changed.")]
        public const long SfRegionMode = 1 << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by MagnitudeScale may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Magnitud" +
            "eScale may have changed.")]
        public const long SfMagnitudeScale = 1 << 1;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by PostProcessMode may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PostPro" +
            "cessMode may have changed.")]
        public const long SfPostProcessMode = 1 << 2;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by PeakDetectThreshold may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PeakDet" +
            "ectThreshold may have changed.")]
        public const long SfPeakDetectThreshold = 1 << 3;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by HysteresisThresholdLow may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Hystere" +
            "sisThresholdLow may have changed.")]
        public const long SfHysteresisThresholdLow = 1 << 4;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by HysteresisThresholdHigh may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Hystere" +
            "sisThresholdHigh may have changed.")]
        public const long SfHysteresisThresholdHigh = 1 << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by HysteresisSurvivorPelValue may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Hystere" +
            "sisSurvivorPelValue may have changed.")]
        public const long SfHysteresisSurvivorPelValue = 1 << 6;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by HysteresisNonSurvivorPelValue may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Hystere" +
            "sisNonSurvivorPelValue may have changed.")]
        public const long SfHysteresisNonSurvivorPelValue = 1 << 7;
        /// <summary>
        /// Static initializer, so ForceFileLinkage runs at type initialization.
        /// </summary>
        private static long forceInit = (global::Cognex.VisionPro.ImageProcessing.CogSobelEdge.ForceFileLinkage());
        /// <summary>
        /// Backing delegate for Changed. It is only touched by the synchronized accessors and
        /// raise_Changed.
        /// </summary>
        private global::Cognex.VisionPro.CogChangedEventHandler changedHandler;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogSobelEdge_Disp* GetComPointer()
        {
            // The disposed check precedes lazy creation so a disposed wrapper never allocates a
            // new native object.
            if (this.__disposed)
            {
                throw new global::System.ObjectDisposedException("CogSobelEdge");
            }
            // Lazy creation on first use for wrappers from the parameterless constructor.
            if (this.ComPointer == null)
            {
                this.attachCom(((global::ICogSobelEdge_Disp*)(global::Cognex.VisionPro.ImageProcessing.CogSobelEdge.__factory.CreateInstance())));
            }
            return this.ComPointer;
        }
        /// <summary>
        /// There is no base state to read; everything comes from the native side.
        /// </summary>
        private unsafe CogSobelEdge(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // GetComPointer creates a fresh native object, which is then filled from info.
            global::Module1.axz(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // Keeps this reachable until the native call returns.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogSobelEdge()
        {
        }
        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogSobelEdge(global::System.IntPtr impl)
        {
            // Attaches to an existing native object instead of creating one lazily.
            this.SetImpl(impl);
        }
        /// <summary>
        /// Gets access to the implementation pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Going through GetComPointer means a fresh wrapper creates its native object here,
            // and a disposed one throws.
            global::System.IntPtr ret = ((global::System.IntPtr)(this.GetComPointer()));
            return ret;
        }
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            // The same release runs on the finalizer path, so it must not depend on other managed
            // objects.
            this.bzv();
        }
        /// <summary>
        /// The explicit interface member forwards to the virtual so derived overrides are used
        /// during serialization.
        /// </summary>
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  It will fill the SerializationInfo object with the information 
        /// necessary to serialize this class.
        /// </summary>
        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            // Writes only native state; this class has no base serialization step.
            global::Module1.axy(((global::IUnknown*)( this.GetComPointer())), ((global::System.Runtime.Serialization.SerializationInfo)(info)), ((global::System.Runtime.Serialization.StreamingContext)(context)));
            // HasChanged is cleared only for persistence streams, so saving marks the object clean
            // while other copies leave the flag unchanged.
            if ((0 != (context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence)))
            {
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
            }
            // Placed after both native access and the flag update so the wrapper cannot be
            // finalized while the pointer is in use.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should overrid" +
            "e this method; other clients who wish to clone this instance should call ICloneable.Clo" +
            "ne. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // The copy is built from this instance by a constructor that takes the source object.
            return new global::Cognex.VisionPro.ImageProcessing.CogSobelEdge(this);
        }
        /// <summary>
        /// Explicit ICloneable routes through the virtual Clone so derived types control the copy.
        /// </summary>
        object global::System.ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Synchronized on the type so concurrent first calls still share one collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private static global::Cognex.VisionPro.StateFlagsCollection getStateFlags()
        {
            // Built on the first request only; later calls return the same instance.
            if ((null == global::Cognex.VisionPro.ImageProcessing.CogSobelEdge._stateFlags))
            {
                global::Cognex.VisionPro.ImageProcessing.CogSobelEdge._stateFlags = new global::Cognex.VisionPro.StateFlagsCollection(typeof(CogSobelEdge));
            }
            return global::Cognex.VisionPro.ImageProcessing.CogSobelEdge._stateFlags;
        }
        /// <summary>
        /// Every instance reports the same per-type collection.
        /// </summary>
        global::Cognex.VisionPro.StateFlagsCollection global::Cognex.VisionPro.ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }
        /// <summary>
        /// This event occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event global::Cognex.VisionPro.CogChangedEventHandler Changed
        {
            // Synchronized on the instance so concurrent subscribe and unsubscribe calls cannot
            // lose a handler.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandler = ((global::Cognex.VisionPro.CogChangedEventHandler)(global::System.Delegate.Combine(this.changedHandler, value)));
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Removing an absent handler changes nothing. Removing the last one leaves the
                // field null.
                this.changedHandler = ((global::Cognex.VisionPro.CogChangedEventHandler)(global::System.Delegate.Remove(this.changedHandler, value)));
            }
        }
        /// <summary>
        /// This method supports the .NET framework and is not intended to be called by user code.  This method raises the Changed event.
        /// </summary>
        protected virtual void raise_Changed(object value0, global::Cognex.VisionPro.CogChangedEventArgs value1)
        {
            // Copied to a local so an unsubscribe between the check and Invoke cannot produce a
            // null call.
            global::Cognex.VisionPro.CogChangedEventHandler ret = this.changedHandler;
            if ((null != ret))
            {
                ret.Invoke(value0, value1);
            }
        }
        /// <summary>
        /// Allows corrupted-state exceptions from native release to reach this method.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // True means the call came from Dispose(); false means it came from the finalizer.
            // Both paths run the same native release.
            if (A_0)
            {
                this.DisposeManagedResources();
            }
            else
            {
                this.bzv();
            }
        }
        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Disposes first, then suppresses finalization, so the release is not repeated by the
            // finalizer.
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This class is used internally to create instances of CogSobelEdge, given 
        /// a pointer to some native implementation.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass :
            global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            /// <summary>
            /// Wraps an existing native object given by pointer.
            /// </summary>
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                // The normal GCHandle keeps the wrapper alive until the receiver of the returned
                // IntPtr frees it.
                global::System.Runtime.InteropServices.GCHandle ret = global::System.Runtime.InteropServices.GCHandle.Alloc((new global::Cognex.VisionPro.ImageProcessing.CogSobelEdge(impl)));
                return ((global::System.IntPtr)(ret));
            }
            public CreatorClass()
            {
            }
        }
    }
}
