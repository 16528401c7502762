/*
 * Wraps a native statistics object reached through a COM-style interface pointer, creating that
 * object lazily the first time any member asks for the pointer. Every native call goes through
 * GetComPointer, so a disposed wrapper fails fast with ObjectDisposedException. Serialization in
 * both directions hands the pointer, the SerializationInfo and the context to Module1 helpers, and
 * Clone builds a new wrapper from this one. Change notification is a Changed event whose args
 * carry a bitmask made from the Sf constants, one bit per observable property. CreatorClass lets
 * native code get a managed wrapper for an existing pointer, and both Dispose paths end in cnq.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    #region CogStatistics
    [Serializable]
    [CogDocSummaryAttribute("The object that buffers consecutive values in order to compute statistics and produce a tolerance result. It is meant to be used stand-alone and not in conjunction with the CogDataAnalysisTool.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogStatistics""]/CONTENT' />")]
    public partial class CogStatistics : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged
        , ICogChangedEvent
    {
        #region Object Implementation
        /// <summary>
        /// Raw native pointer, excluded from default serialization because a pointer value means
        /// nothing in another process; GetComPointer fills it on demand.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected unsafe global::ICogStatistics_Disp* ComPointer;
        /// <summary>
        /// Checked by GetComPointer on every access, so once it is true any member that needs the
        /// native object throws instead of touching the pointer.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        /// <summary>
        /// Static factory shared by all instances; GetComPointer uses it to create a native object
        /// when this wrapper has none yet.
        /// </summary>
        [CogDocNone]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        [CogDocNone]
        internal virtual unsafe global::ICogStatistics_Disp* GetComPointer()
        {
            // The disposed check comes before the null check, so a disposed wrapper never creates
            // a new native object.
            if (__disposed)
                throw new ObjectDisposedException("CogStatistics");
            // Lazy creation: the first caller pays for CreateInstance and passes the result to
            // attachCom, and the method returns whatever ComPointer holds afterward.
            if (ComPointer == null)
                attachCom((global::ICogStatistics_Disp*)(__factory.CreateInstance()));
            return ComPointer;
        }

        /// <summary>
        /// Deserialization constructor used by the runtime through ISerializable; GetComPointer
        /// creates a fresh native object, which is passed to Module1.bdq with the incoming info and
        /// context.
        /// </summary>
        private unsafe CogStatistics(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            global::Module1.bdq((global::IUnknown*)GetComPointer(), info, context);
            // Keeps this wrapper reachable until the native call using its raw pointer has
            // returned.
            GC.KeepAlive(this);
        }
        #endregion
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogStatistics()
        {
        }
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogStatistics(IntPtr impl)
        {
            // Wraps a pointer supplied by the caller through SetImpl instead of waiting for lazy
            // creation.
            SetImpl(impl);
        }
        [CogDocNone]
        unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Asking for the implementation forces the native object to exist, so this never
            // returns a pointer for an uncreated object unless the wrapper is disposed, in which
            // case it throws.
            IntPtr ret = new IntPtr(GetComPointer());
            return ret;
        }

        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            cnq();
        }

        #region  ISerializable and ICloneable Members
        /// <summary>
        /// Explicit interface method forwards to the protected virtual overload so derived classes
        /// can extend serialization by overriding it.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            global::Module1.bdp((global::IUnknown*)GetComPointer(), info, context);
            // Only persistence contexts clear HasChanged, since saving to storage counts as
            // capturing the current state; a context whose State is File clears the flag, while
            // one whose State is only Clone leaves it set.
            if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
                ((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Builds the copy by constructing a new CogStatistics from this instance; derived
            // classes override Clone to return their own type.
            return new CogStatistics(this);
        }
        #endregion
        #region ICogChangedEvent Members

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads racing here still
        /// create only one StateFlagsCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogStatistics));
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }

        /* The definitions of the State Flags used for CogChangedEvent */
        #region StateFlag Definitions
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Has the same value, 1, as SfRunningNumSamples.
        /// </summary>
        private const long Sf0 = 1L;
        /// <summary>
        /// The public flags are consecutive powers of two from 1 to 524288, giving twenty distinct
        /// bits that combine with OR; for example, 2 | 4 = 6 says both RunningMean and
        /// RunningStandardDeviation may have changed.
        /// </summary>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunningNumSamples may have changed.")]
        public const long SfRunningNumSamples = 1L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunningMean may have changed.")]
        public const long SfRunningMean = 2L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunningStandardDeviation may have changed.")]
        public const long SfRunningStandardDeviation = 4L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunningMinValue may have changed.")]
        public const long SfRunningMinValue = 8L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunningMaxValue may have changed.")]
        public const long SfRunningMaxValue = 16L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Description may have changed.")]
        public const long SfDescription = 32L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NominalValue may have changed.")]
        public const long SfNominalValue = 64L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by WarnLowLimitEnabled may have changed.")]
        public const long SfWarnLowLimitEnabled = 128L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by WarnHighLimitEnabled may have changed.")]
        public const long SfWarnHighLimitEnabled = 256L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RejectLowLimitEnabled may have changed.")]
        public const long SfRejectLowLimitEnabled = 512L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RejectHighLimitEnabled may have changed.")]
        public const long SfRejectHighLimitEnabled = 1024L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by WarnLowLimit may have changed.")]
        public const long SfWarnLowLimit = 2048L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by WarnHighLimit may have changed.")]
        public const long SfWarnHighLimit = 4096L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RejectLowLimit may have changed.")]
        public const long SfRejectLowLimit = 8192L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RejectHighLimit may have changed.")]
        public const long SfRejectHighLimit = 16384L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by BufferLength may have changed.")]
        public const long SfBufferLength = 32768L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumBufferedValues may have changed.")]
        public const long SfNumBufferedValues = 65536L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Name may have changed.")]
        public const long SfName = 131072L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentValue may have changed.")]
        public const long SfCurrentValue = 262144L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentValueIsInvalid may have changed.")]
        public const long SfCurrentValueIsInvalid = 524288L;
        #endregion // StateFlag Definitions
        #endregion

        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Add and remove are synchronized on the instance so concurrent subscribers cannot
            // lose each other's update to changedHandler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                changedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                changedHandler -= value;
            }
        }
        private CogChangedEventHandler changedHandler;

        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            CogChangedEventHandler ev = changedHandler;
            if (ev != null)
                ev(value0, value1);
        }
        static private long forceInit;

        [CogDocNone]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        [CogDocNone]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the new wrapper alive while only native code holds the
                // returned IntPtr; whoever receives it must free the handle or the wrapper is
                // never collected.
                return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogStatistics(impl));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // A_0 is true when called from the public Dispose(); both branches end up in cnq, and
            // the true branch reaches it through DisposeManagedResources.
            if (A_0)
                DisposeManagedResources();
            else
            {
                cnq();
            }
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            // Runs after cleanup so the runtime does not also finalize an object whose resources
            // have already been released.
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
