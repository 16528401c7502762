/*
 * Managed wrapper around a native COM object holding search run parameters, with the same
 * lifecycle as the pattern wrapper: serialization, cloning, disposal and Changed notifications.
 * The native instance is reached through _com(), which rejects use after disposal and otherwise
 * creates the object from __factory the first time it is needed. Each serialization path hands the
 * native pointer and SerializationInfo to a Module1 routine and then keeps the wrapper alive
 * across that call. Subscribers to Changed receive a bit mask whose bits are the Sf constants
 * declared here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.CNLSearch
{
    [Serializable()]
    [CogDocRemarksAttribute("<include file='CognexCNLSearch.merged.xml' path='//interface[@name=\"ICogCNLSearchRunParams\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Class which holds CNLSearch run parameters.  The run parameters are used to control how CNLSearch locates matching patterns in the run-time image.")]
    public partial class CogCNLSearchRunParams : CogObjectBase, IDaltaVanInternal, IDisposable, ICogHasChanged, ISerializable, ICloneable, ICogChangedEvent
    {
        #region Constructors and destructors
    
        /// <summary>
        /// Called by the formatter during deserialization. It obtains the native object through
        /// _com(), creating it from __factory if necessary, and passes it to Module1.id with the
        /// stored info and context.
        /// </summary>
        private unsafe CogCNLSearchRunParams(SerializationInfo info, StreamingContext context)
        {
            Module1.id((IUnknown*)this._com(), info, context);
            // The raw pointer taken from this object is only valid while the wrapper lives, so the
            // wrapper is kept reachable until Module1.id returns.
            GC.KeepAlive(this);
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCNLSearchRunParams() : base()
        {
        }
        
        /// <summary>
        /// Wraps an existing native pointer through SetImpl; CreatorClass calls this constructor to
        /// build wrappers for native code.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCNLSearchRunParams(IntPtr impl)
        {
            SetImpl(impl);
        }
    
        /// <summary>
        /// Returns the native pointer through _com(), so a call on a fresh wrapper creates the
        /// native object and a call after disposal throws.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl() 
        {
            return (IntPtr)_com();
        }

        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            this.pb();
        }
    
        /// <summary>
        /// Routes ISerializable to the virtual overload so a subclass can override it.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
    
        /// <summary>
        /// After Module1.ic has written the native state, a save whose context includes the
        /// Persistence bit clears HasChanged, so freshly saved parameters read as unchanged; other
        /// contexts, such as a state of only Clone, do not touch the flag.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.ic((IUnknown*)this._com(), info, context);
    
            if ((context.State & StreamingContextStates.Persistence) != 0)
                ((ICogHasChanged)this).HasChanged = false;
                
            GC.KeepAlive(this);
        }
    
        #endregion Constructors and destructors
    
        #region Implementations
    
            #region ICloneable
    
        object ICloneable.Clone()
        {
            return Clone();
        }
    
        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return (CogCNLSearchRunParams) new CogCNLSearchRunParams(this);
        }
    
            #endregion
            #region ICogChangedEvent
    
        /// <summary>
        /// One StateFlagsCollection per type, built on demand by getStateFlags.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private const long Sf0 = 1L;

        /// <summary>
        /// Distinct powers of two that combine with bitwise OR. The same names have different
        /// values than in the pattern class (SfPartialMatchLimitUp is 16 here and 256 there), so a
        /// mask must be tested with the constants of the class that raised the event. Example:
        /// Accuracy plus MaxResults gives 2048 | 16384 = 18432.
        /// </summary>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegionMode may have changed.")]
        public const long SfSearchRegionMode = 1L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchPointX may have changed.")]
        public const long SfSearchPointX = 2L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchPointY may have changed.")]
        public const long SfSearchPointY = 4L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchPointEnabled may have changed.")]
        public const long SfSearchPointEnabled = 8L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitUp may have changed.")]
        public const long SfPartialMatchLimitUp = 16L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitDown may have changed.")]
        public const long SfPartialMatchLimitDown = 32L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitRight may have changed.")]
        public const long SfPartialMatchLimitRight = 64L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitLeft may have changed.")]
        public const long SfPartialMatchLimitLeft = 128L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitsUsePattern may have changed.")]
        public const long SfPartialMatchLimitsUsePattern = 256L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchReduceScore may have changed.")]
        public const long SfPartialMatchReduceScore = 512L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Algorithm may have changed.")]
        public const long SfAlgorithm = 1024L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Accuracy may have changed.")]
        public const long SfAccuracy = 2048L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by AcceptThreshold may have changed.")]
        public const long SfAcceptThreshold = 4096L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConfusionThreshold may have changed.")]
        public const long SfConfusionThreshold = 8192L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MaxResults may have changed.")]
        public const long SfMaxResults = 16384L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThresholdLow may have changed.")]
        public const long SfEdgeThresholdLow = 32768L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThresholdHigh may have changed.")]
        public const long SfEdgeThresholdHigh = 65536L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThresholdsUsePattern may have changed.")]
        public const long SfEdgeThresholdsUsePattern = 131072L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by XYOverlap may have changed.")]
        public const long SfXYOverlap = 262144L;

        /// <summary>
        /// The type-level lock keeps two threads from both seeing null and each building a
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (null == _stateFlags)
                _stateFlags = new StateFlagsCollection(typeof(CogCNLSearchRunParams));
            return _stateFlags;
        }
    
        StateFlagsCollection ICogChangedEvent.StateFlags 
        {
            get 
            {
                return getStateFlags();
            }
        }
    
        /// <summary>
        /// Combined delegate of all Changed subscribers; null when there are none.
        /// </summary>
        private CogChangedEventHandler changedHandlers;
    
        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Delegate.Combine and Delegate.Remove return new delegates, and the instance lock
            // keeps concurrent accessors from overwriting each other's result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                changedHandlers = (CogChangedEventHandler) System.Delegate.Combine(changedHandlers, value);
            }
    
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                changedHandlers = (CogChangedEventHandler) System.Delegate.Remove(changedHandlers, value);
            }
        }
    
        [SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // A local snapshot means handlers removed on another thread after this line still
            // receive this one event, and the null check cannot be defeated by a concurrent
            // remove.
            CogChangedEventHandler event1 = changedHandlers;
    
            if (null != event1)
                event1(value0, value1);
        }
    
            #endregion
            #region IDisposable
    
        /// <summary>
        /// Explicit disposal passes true and goes through DisposeManagedResources; the false path
        /// calls pb directly. Either way pb is the final step.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                DisposeManagedResources();
            else
                this.pb();
        }
    
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to finalize an object whose cleanup has already run.
            GC.SuppressFinalize(this);
        }
    
            #endregion
            #region IDaltaVanInternal
    
        /// <summary>
        /// Lets native code request a managed wrapper for a native pointer; the returned IntPtr is
        /// a normal GCHandle that keeps the wrapper alive until it is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogCNLSearchRunParams(impl)));
            }
        }
    
            #endregion
        #endregion
    
        #region Internals
    
        [CogDocNone]
        protected static ccComFactory __factory;
    
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
    
        /// <summary>
        /// After disposal this throws ObjectDisposedException; otherwise, when no native pointer is
        /// attached, it creates one from __factory and hands it to attachCom before returning
        /// __com.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe ICogCNLSearchRunParams_Disp* _com()
        {
            if (__disposed)
                throw new ObjectDisposedException( "CogCNLSearchRunParams" );
            if (null == __com)
                this.attachCom((ICogCNLSearchRunParams_Disp*)__factory.CreateInstance());
            return (ICogCNLSearchRunParams_Disp*)__com;
        }
            
        /// <summary>
        /// Not written by the formatter; the native state is captured by GetObjectData instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone]
        unsafe protected ICogCNLSearchRunParams_Disp* __com;
    
        [CogDocNone]
        protected bool __disposed = false;
    
        #endregion Internals
    
        #region Static Constructor
    
        private static long forceInit;
    
        #endregion Static Constructor
    }
    
    #pragma warning restore 1591
}
