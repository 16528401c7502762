/*
 * Wraps a native COM search-pattern object in a managed class that can be serialized, cloned,
 * disposed and watched through a Changed event. Nearly every member reaches the native object
 * through _com(), which throws once the object is disposed and otherwise creates the native
 * instance from the static __factory on first use. Serialization in both directions passes that
 * native pointer, the SerializationInfo and the context to Module1 routines, then calls
 * GC.KeepAlive. Changed notifications carry a bit mask built from the Sf constants, and one lazily
 * built, type-wide StateFlagsCollection is exposed through ICogChangedEvent.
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
    [CogDocRemarksAttribute("<include file='CognexCNLSearch.merged.xml' path='//interface[@name=\"ICogCNLSearchPattern\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Class which holds a single CNLSearch pattern used for locating features within an image.  Primary interface provides access to the training parameters, a method to train the pattern, results of training the pattern, and a method to execute an inspection.")]
    public partial class CogCNLSearchPattern : CogObjectBase, IDaltaVanInternal, IDisposable, ICogHasChanged, ISerializable, ICloneable, IDeserializationCallback, ICogChangedEvent
    {
        #region Constructors and destructors
    
        /// <summary>
        /// Deserialization constructor the formatter calls. _com() creates a native object through
        /// __factory if none is attached yet, and that pointer goes to Module1.ie together with the
        /// incoming info and context.
        /// </summary>
        private unsafe CogCNLSearchPattern(SerializationInfo info, StreamingContext context)
        {
            Module1.ie((IUnknown*)this._com(), info, context);
            // Keeps this wrapper reachable until the native call that used its raw pointer has
            // returned, so the collector cannot reclaim it partway through.
            GC.KeepAlive(this);
        }

        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCNLSearchPattern() : base()
        {
        }
        
        /// <summary>
        /// Builds the wrapper around a native pointer that already exists by passing it to SetImpl,
        /// instead of letting _com() create a new one lazily; CreatorClass uses this constructor.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCNLSearchPattern(IntPtr impl)
        {
            SetImpl(impl);
        }
    
        /// <summary>
        /// Goes through _com(), so asking for the pointer creates the native object if none is
        /// attached and throws ObjectDisposedException after disposal.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl() 
        {
            return (IntPtr)_com();
        }

        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            this.pe();
        }
    
        /// <summary>
        /// The explicit interface method forwards to the protected virtual overload, so a derived
        /// class can override serialization and still be reached through ISerializable.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
    
        /// <summary>
        /// Hands the native object and the target SerializationInfo to Module1.ic. Example: a
        /// context whose State includes Persistence, as when saving to a file, leaves HasChanged
        /// false afterwards; a State of only Clone leaves the flag as it was.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.ic((IUnknown*)this._com(), info, context);
    
            // Tests the Persistence bit with a mask, so it matches even when other state bits are
            // set at the same time.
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
            return (CogCNLSearchPattern) new CogCNLSearchPattern(this);
        }
    
            #endregion
            #region ICogChangedEvent
    
        /// <summary>
        /// Shared by every instance and built on first request by getStateFlags.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private const long Sf0 = 1L;

        /// <summary>
        /// Each Sf value is a distinct power of two, so one Changed event can report several
        /// properties at once. Example: SfOriginX | SfOriginY = 1 | 2 = 3, and a handler tests
        /// membership with (flags &amp; SfOriginY) != 0.
        /// </summary>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OriginX may have changed.")]
        public const long SfOriginX = 1L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OriginY may have changed.")]
        public const long SfOriginY = 2L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImage may have changed.")]
        public const long SfTrainImage = 4L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegion may have changed.")]
        public const long SfTrainRegion = 8L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegionMode may have changed.")]
        public const long SfTrainRegionMode = 16L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMask may have changed.")]
        public const long SfTrainImageMask = 32L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMaskOffsetX may have changed.")]
        public const long SfTrainImageMaskOffsetX = 64L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImageMaskOffsetY may have changed.")]
        public const long SfTrainImageMaskOffsetY = 128L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitUp may have changed.")]
        public const long SfPartialMatchLimitUp = 256L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitDown may have changed.")]
        public const long SfPartialMatchLimitDown = 512L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitLeft may have changed.")]
        public const long SfPartialMatchLimitLeft = 1024L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PartialMatchLimitRight may have changed.")]
        public const long SfPartialMatchLimitRight = 2048L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Algorithms may have changed.")]
        public const long SfAlgorithms = 4096L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Accuracies may have changed.")]
        public const long SfAccuracies = 8192L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnorePolarity may have changed.")]
        public const long SfIgnorePolarity = 16384L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by AdvancedTrainingEnabled may have changed.")]
        public const long SfAdvancedTrainingEnabled = 32768L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThresholdLow may have changed.")]
        public const long SfEdgeThresholdLow = 65536L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EdgeThresholdHigh may have changed.")]
        public const long SfEdgeThresholdHigh = 131072L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Trained may have changed.")]
        public const long SfTrained = 262144L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainedPatternWidth may have changed.")]
        public const long SfTrainedPatternWidth = 524288L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainedPatternHeight may have changed.")]
        public const long SfTrainedPatternHeight = 1048576L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetTrainedPatternImage may have changed.")]
        public const long SfGetTrainedPatternImage = 2097152L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetTrainedPatternImageMask may have changed.")]
        public const long SfGetTrainedPatternImageMask = 4194304L;
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainedEdgeImage may have changed.")]
        public const long SfTrainedEdgeImage = 8388608L;

        /// <summary>
        /// Synchronized on a static method locks on the type, so callers racing on first use still
        /// construct only one StateFlagsCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (null == _stateFlags)
                _stateFlags = new StateFlagsCollection(typeof(CogCNLSearchPattern));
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
        /// Multicast delegate holding every subscriber; null while nobody is subscribed.
        /// </summary>
        private CogChangedEventHandler changedHandlers;
    
        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Both accessors lock on this instance, so concurrent add and remove calls cannot lose
            // each other's updates to the combined delegate.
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
    
        /// <summary>
        /// Raises Changed with the caller's sender and event arguments.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // Copies the field into a local first, so a handler removed on another thread between
            // the null test and the call cannot leave a null delegate to invoke.
            CogChangedEventHandler event1 = changedHandlers;
    
            if (null != event1)
                event1(value0, value1);
        }
    
            #endregion
            #region IDisposable
    
        /// <summary>
        /// A true argument means an explicit Dispose call and goes through DisposeManagedResources;
        /// false calls pe directly. Both branches end at the same release call.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                DisposeManagedResources();
            else
                this.pe();
        }
    
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Runs only after cleanup has finished, so the finalizer does not repeat the release.
            GC.SuppressFinalize(this);
        }
    
            #endregion
            #region IDaltaVanInternal
    
        /// <summary>
        /// Factory that native code can use to get a managed wrapper for a native pointer.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // GCHandle.Alloc creates a normal handle, so the new wrapper stays alive until
                // whoever receives the returned IntPtr frees that handle.
                return GCHandle.ToIntPtr(GCHandle.Alloc(new CogCNLSearchPattern(impl)));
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
        /// Lazily creates the native object: the first call on a live wrapper with no native
        /// pointer gets a new instance from __factory and passes it to attachCom, then returns
        /// whatever __com holds.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe ICogCNLSearchPattern_Disp* _com()
        {
            // Checked before anything else, so no member that goes through _com() can touch native
            // state after disposal.
            if (__disposed)
                throw new ObjectDisposedException( "CogCNLSearchPattern" );
            if (null == __com)
                this.attachCom((ICogCNLSearchPattern_Disp*)__factory.CreateInstance());
            return (ICogCNLSearchPattern_Disp*)__com;
        }
            
        /// <summary>
        /// Left out of formatter serialization because a raw pointer is meaningless in another
        /// process; native state travels through GetObjectData instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone]
        unsafe protected ICogCNLSearchPattern_Disp* __com;
    
        [CogDocNone]
        protected bool __disposed = false;
    
        [CogDocNone]
        private bool __initialized = false;
    
        #endregion Internals
    
        #region Static Constructor
    
        private static long forceInit;
    
        #endregion Static Constructor
    }
    
    #pragma warning restore 1591
}
