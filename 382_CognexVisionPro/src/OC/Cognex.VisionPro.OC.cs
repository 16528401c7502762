/*
 * Wraps three native OCV objects: a pattern's expected position, a trainable pattern, and a
 * per-character result. Each wrapper holds a raw native pointer that its class's static factory
 * creates on the first call to _com. Every wrapper serializes by passing that pointer to
 * OCSerialization, clones through a protected virtual Clone, and disposes through Dispose(bool),
 * which reaches __Dispose_m on both paths. The position and pattern wrappers add a Changed event
 * with one bit flag per property and clear HasChanged after a persistence write. The result
 * wrapper instead adds indexed confusable-font-model entries to its property list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.OC
{
    
    #region CogOCVPatternPosition Class

    /// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCVPatternPosition"]/CONTENT' />
    [CogDocRemarks("<include file='CognexOC.merged.xml' path='//interface[@name=\"ICogOCVPatternPosition\"]/CONTENT' />")]
    [CogDocSummary("Default interface provides access to the properties for setting the run-time expected position of a pattern and the uncertainty of the expected position.  Character positions in a pattern are specified with respect to the expected position of the pattern.")]
    [Serializable]
    public partial class CogOCVPatternPosition : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        #region Protected members

        /// <summary>
        /// Shared by every instance of this class; _com asks it for a new native object whenever an
        /// instance has no pointer yet.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Marked NonSerialized because a raw pointer means nothing in another process, so state
        /// crosses serialization through OCSerialization, and deserialization starts from a freshly
        /// created native object.
        /// </summary>
        [CogDocNone]
        [NonSerialized()]
        protected unsafe ICogOCVPatternPosition_Disp* __com;
        /// <summary>
        /// When true, _com throws, so any member that reaches the native object through _com fails
        /// with ObjectDisposedException instead of using a released pointer.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        /// <summary>
        /// Implements ICogComanagedCreator, so a caller that already has a native pointer can get a
        /// managed wrapper for it.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            #region Protected members

            #endregion
            #region Public members

            /// <summary>
            /// Wraps impl in a new instance and returns a normal (strong) GCHandle as an IntPtr.
            /// The wrapper stays reachable until whoever receives the handle calls Free on it;
            /// otherwise it is never collected.
            /// </summary>
            public virtual IntPtr CreateInstance(IntPtr impl)
                {return (IntPtr)GCHandle.Alloc(new CogOCVPatternPosition(impl));}
            #endregion
        }

        #endregion
        #region Public members

        #region COM access
        /// <summary>
        /// The single path to the native object for this class's members. It fails fast after
        /// disposal, creates the native object on first use, and then returns whatever __com holds.
        /// </summary>
        [CogDocNone]
        internal unsafe virtual ICogOCVPatternPosition_Disp* _com()
        {
            // Checked before the lazy creation so that a disposed wrapper never allocates a fresh
            // native object.
            if (__disposed)
                throw new System.ObjectDisposedException("CogOCVPatternPosition");
            // Objects built with the parameterless constructor have no pointer yet, so the first
            // access pays for native creation through the factory and hands the result to
            // attachCom.
            if (__com == null)
                attachCom((ICogOCVPatternPosition_Disp*)__factory.CreateInstance());
            return __com;
        }
        /// <summary>
        /// The runtime calls this during deserialization. _com first creates an empty native
        /// object, then Deserialize fills it from info. The order matters, because the pointer must
        /// exist before the data has anywhere to go.
        /// </summary>
        private unsafe CogOCVPatternPosition(SerializationInfo info, StreamingContext context) {
            OCSerialization.Deserialize((IUnknown*)_com(), info, context);
            // Keeps this wrapper reachable until the unmanaged call above has returned, so the
            // collector cannot treat it as garbage while its raw pointer is still in use.
            GC.KeepAlive(this);
        }
        #endregion
        #region constructors and members to force static initialization

        /// <summary>
        /// Does no work; the native object appears lazily on the first _com call.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogOCVPatternPosition() {}
        /// <summary>
        /// Adopts an existing native pointer through SetImpl instead of letting _com create one,
        /// which is how CreatorClass wraps pointers it is given.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogOCVPatternPosition(System.IntPtr impl) {SetImpl(impl);}
        /// <summary>
        /// Goes through _com, so asking a new wrapper for its pointer creates the native object
        /// first, and asking a disposed one throws.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl() {IntPtr retval_ = new System.IntPtr((void*)_com()); return retval_;}
        #endregion
        #region Do all necessary releases

        /// <summary>
        /// Both dispose paths end in __Dispose_m; this method is the managed-dispose step that
        /// Dispose(bool) calls when disposing is true.
        /// </summary>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void __Dispose() {__Dispose_m();}
        /// <summary>
        /// disposing is true for an explicit Dispose call and false otherwise. In this class both
        /// branches reach __Dispose_m, one through __Dispose and one directly.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                __Dispose_m();
        }
        /// <summary>
        /// Sealed, so derived classes change disposal by overriding Dispose(bool) rather than this
        /// method.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so the object is taken off the finalization queue and its
            // release is not repeated there.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ISerializable Implementation
        /// <summary>
        /// The explicit interface member forwards to the protected virtual method, so formatters
        /// also reach a derived class's override.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {GetObjectData(info, context);}
        /// <summary>
        /// Writes the native object's state through OCSerialization; calling this on a disposed
        /// wrapper throws from _com.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            OCSerialization.Serialize((IUnknown*)_com(), info, context);
            // Only a persistence write, such as saving to a file, marks the object as unchanged.
            // For example, a context whose State is Clone alone leaves HasChanged as it was, while
            // one that includes Persistence clears it.
            if ( 0 != (context.State & StreamingContextStates.Persistence) )
                ((ICogHasChanged)this).HasChanged = false;
            GC.KeepAlive(this);
        }
        #endregion
        #region ICloneable Implementation

        /// <summary>
        /// Interface callers land on the virtual Clone, so a derived override takes effect even
        /// when cloning goes through ICloneable.
        /// </summary>
        object ICloneable.Clone() {return Clone();}
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {return new CogOCVPatternPosition(this);}
        #endregion
        #region ICogChangedEvent Implementation

        /// <summary>
        /// Built once per class and shared by all instances, not once per object.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Synchronized on a static method locks on the type. Two threads that first ask at the
        /// same time therefore build a single collection, and the second sees the first's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogOCVPatternPosition));
            return _stateFlags;
        }
        StateFlagsCollection ICogChangedEvent.StateFlags {get {return getStateFlags();}}
        /// <summary>
        /// Base bit that every flag below is shifted from, so each flag is a distinct power of two
        /// and flags can be combined with OR.
        /// </summary>
        private const long Sf0 = 1;
        #region SfExpectedPose StateFlag

        /// <summary>
        /// Equals 1; a handler can test whether this property may have changed with (flags &amp;
        /// SfExpectedPose) != 0.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedPose may have changed.")]
        public const long SfExpectedPose = Sf0 << 0;
        #endregion
        #region SfSelectedSpaceName StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = Sf0 << 1;
        #endregion
        #region SfTranslationUncertainty StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TranslationUncertainty may have changed.")]
        public const long SfTranslationUncertainty = Sf0 << 2;
        #endregion
        #region SfRotationUncertainty StateFlag

        /// <summary>
        /// Equals 8; combined with SfExpectedPose, a Changed event for both carries 9.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RotationUncertainty may have changed.")]
        public const long SfRotationUncertainty = Sf0 << 3;
        #endregion
        #region SfScalingUncertainty StateFlag

        /// <summary>
        /// Equals 16, the highest of the five position flags, so all five together make 31.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingUncertainty may have changed.")]
        public const long SfScalingUncertainty = Sf0 << 4;
        #endregion
        private static Int64 forceInit;
        /// <summary>
        /// Holds the combined delegate list; null means no subscribers.
        /// </summary>
        private CogChangedEventHandler changedHandler;
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            // Synchronized on the instance, so concurrent add and remove calls do not lose each
            // other's Combine or Remove results. Removing a handler that was never added leaves
            // the list unchanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);}
        }
        /// <summary>
        /// Copies the field to a local first, so a remove on another thread between the null check
        /// and the call cannot leave evt null. Handlers run on the raising thread in subscription
        /// order.
        /// </summary>
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
            {CogChangedEventHandler evt = changedHandler; if (evt != null) evt(value0, value1);}
        #endregion

        #endregion
    }
    #endregion


    #region CogOCVPattern Class

    /// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCVPattern"]/CONTENT' />
    [CogDocRemarks("<include file='CognexOC.merged.xml' path='//interface[@name=\"ICogOCVPattern\"]/CONTENT' />")]
    [CogDocSummary("Provides access to the properties of an OCV pattern and to the results of training the pattern.  The pattern must be trained via the Train method prior to performing an OCV inspection which is done by calling the Execute method.")]
    [Serializable]
    public partial class CogOCVPattern : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, IDeserializationCallback, ICogChangedEvent
    {
        #region Protected members

        /// <summary>
        /// One static factory per wrapper class; this one produces the native pattern objects that
        /// _com hands out.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        [CogDocNone]
        [NonSerialized()]
        protected unsafe ICogOCVPattern_Disp* __com;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        [CogDocNone]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            #region Protected members

            #endregion
            #region Public members

            public virtual IntPtr CreateInstance(IntPtr impl)
                {return (IntPtr)GCHandle.Alloc(new CogOCVPattern(impl));}
            #endregion
        }

        #endregion
        #region Public members

        #region COM access
        /// <summary>
        /// Same lazy pattern as the position wrapper: throw if disposed, create through the factory
        /// when the pointer is null, then return __com.
        /// </summary>
        [CogDocNone]
        internal unsafe virtual ICogOCVPattern_Disp* _com()
        {
            if (__disposed)
                throw new System.ObjectDisposedException("CogOCVPattern");
            if (__com == null)
                attachCom((ICogOCVPattern_Disp*)__factory.CreateInstance());
            return __com;
        }
        /// <summary>
        /// Creates an empty native pattern first, then uses DeserializeDeferred rather than
        /// Deserialize. The class also implements IDeserializationCallback, whose OnDeserialization
        /// the runtime calls once the whole object graph has been read.
        /// </summary>
        private unsafe CogOCVPattern(SerializationInfo info, StreamingContext context) {
            OCSerialization.DeserializeDeferred((IUnknown*)_com(), info, context);
            GC.KeepAlive(this);
        }
        #endregion
        #region constructors and members to force static initialization

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogOCVPattern() {}
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogOCVPattern(System.IntPtr impl) {SetImpl(impl);}
        /// <summary>
        /// Hands out the raw native pattern pointer, creating the native object first if none
        /// exists yet.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl() {IntPtr retval_ = new System.IntPtr((void*)_com()); return retval_;}
        #endregion
        #region Do all necessary releases

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void __Dispose() {__Dispose_m();}
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                __Dispose_m();
        }
        /// <summary>
        /// Public disposal for the pattern; later calls into members that use _com throw
        /// ObjectDisposedException.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ISerializable Implementation
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {GetObjectData(info, context);}
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            OCSerialization.Serialize((IUnknown*)_com(), info, context);
            // After a persistence save, for example, HasChanged reads false until a later change
            // sets it again.
            if ( 0 != (context.State & StreamingContextStates.Persistence) )
                ((ICogHasChanged)this).HasChanged = false;
            GC.KeepAlive(this);
        }
        #endregion
        #region ICloneable Implementation

        object ICloneable.Clone() {return Clone();}
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {return new CogOCVPattern(this);}
        #endregion
        #region ICogChangedEvent Implementation

        /// <summary>
        /// A separate static cache from the position wrapper's, because each class passes its own
        /// type to StateFlagsCollection.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogOCVPattern));
            return _stateFlags;
        }
        StateFlagsCollection ICogChangedEvent.StateFlags {get {return getStateFlags();}}
        private const long Sf0 = 1;
        #region SfFont StateFlag

        [CogDocNone()]
        private bool __initialized;
        /// <summary>
        /// Equals 1; the pattern flags run from bit 0 here up to bit 9.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Font may have changed.")]
        public const long SfFont = Sf0 << 0;
        #endregion
        #region SfCharacterPositions StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CharacterPositions may have changed.")]
        public const long SfCharacterPositions = Sf0 << 1;
        #endregion
        #region SfCharacterTranslationUncertainty StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CharacterTranslationUncertainty may have changed.")]
        public const long SfCharacterTranslationUncertainty = Sf0 << 2;
        #endregion
        #region SfCharacterRotationUncertainty StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CharacterRotationUncertainty may have changed.")]
        public const long SfCharacterRotationUncertainty = Sf0 << 3;
        #endregion
        #region SfCharacterScalingUncertainty StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CharacterScalingUncertainty may have changed.")]
        public const long SfCharacterScalingUncertainty = Sf0 << 4;
        #endregion
        #region SfTrained StateFlag

        /// <summary>
        /// Equals 32; a handler watching for a retrain or a lost training state tests this bit.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Trained may have changed.")]
        public const long SfTrained = Sf0 << 5;
        #endregion
        #region SfRunTimeTimeout StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunTimeTimeout may have changed.")]
        public const long SfRunTimeTimeout = Sf0 << 6;
        #endregion
        #region SfRunTimeTimeoutEnabled StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunTimeTimeoutEnabled may have changed.")]
        public const long SfRunTimeTimeoutEnabled = Sf0 << 7;
        #endregion
        #region SfRunTimeCharacterAcceptThreshold StateFlag

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunTimeCharacterAcceptThreshold may have changed.")]
        public const long SfRunTimeCharacterAcceptThreshold = Sf0 << 8;
        #endregion
        #region SfRunTimeCharacterConfidenceThreshold StateFlag

        /// <summary>
        /// Equals 512, the highest pattern flag, so all ten flags together make 1023.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunTimeCharacterConfidenceThreshold may have changed.")]
        public const long SfRunTimeCharacterConfidenceThreshold = Sf0 << 9;
        #endregion
        private static Int64 forceInit;
        private CogChangedEventHandler changedHandler;
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, value);}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, value);}
        }
        /// <summary>
        /// Same copy-then-invoke pattern as the position wrapper; a subscriber that throws stops
        /// the handlers after it.
        /// </summary>
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
            {CogChangedEventHandler evt = changedHandler; if (evt != null) evt(value0, value1);}
        #endregion

        #endregion
    }
    #endregion


    #region CogOCVResult Class

    /// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCVResult"]/CONTENT' />
    [CogDocRemarks("<include file='CognexOC.merged.xml' path='//interface[@name=\"ICogOCVResult\"]/CONTENT' />")]
    [CogDocSummary("Default interface of this class provides access to the results of a single character position inspection.")]
    [Serializable]
    public partial class CogOCVResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        #region Protected members

        [CogDocNone]
        protected static ccComFactory __factory;
        [CogDocNone]
        [NonSerialized()]
        protected unsafe ICogOCVResult_Disp* __com;
        [CogDocNone]
        protected bool __disposed;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        [CogDocNone]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            #region Protected members

            #endregion
            #region Public members

            public virtual IntPtr CreateInstance(IntPtr impl)
                {return (IntPtr)GCHandle.Alloc(new CogOCVResult(impl));}
            #endregion
        }

        #endregion
        #region Public members

        #region COM access
        [CogDocNone]
        internal unsafe virtual ICogOCVResult_Disp* _com()
        {
            // The result wrapper follows the same lazy rule: it throws after disposal and
            // otherwise creates the native result on first use.
            if (__disposed)
                throw new System.ObjectDisposedException("CogOCVResult");
            if (__com == null)
                attachCom((ICogOCVResult_Disp*)__factory.CreateInstance());
            return __com;
        }
        /// <summary>
        /// Builds an empty native result through _com and fills it with the plain Deserialize call,
        /// unlike the pattern's deferred form.
        /// </summary>
        private unsafe CogOCVResult(SerializationInfo info, StreamingContext context) {
            OCSerialization.Deserialize((IUnknown*)_com(), info, context);
            GC.KeepAlive(this);
        }
        #endregion
        #region constructors and members to force static initialization

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogOCVResult() {}
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogOCVResult(System.IntPtr impl) {SetImpl(impl);}
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl() {IntPtr retval_ = new System.IntPtr((void*)_com()); return retval_;}
        #endregion
        #region Do all necessary releases

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void __Dispose() {__Dispose_m();}
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                __Dispose_m();
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ISerializable Implementation
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {GetObjectData(info, context);}
        /// <summary>
        /// Does not clear any changed state, since this class does not implement ICogHasChanged.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            OCSerialization.Serialize((IUnknown*)_com(), info, context);
            GC.KeepAlive(this);
        }
        #endregion
        #region ICloneable Implementation

        object ICloneable.Clone() {return Clone();}
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {return new CogOCVResult(this);}
        #endregion
        /// <summary>
        /// Native events for a result are ignored; the class has no Changed event to forward them
        /// to.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs) {}
        /// <summary>
        /// Extends the base property list with one group of entries per confusable font model, so a
        /// browser shows indexed getter results next to ordinary properties.
        /// </summary>
        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
            ArrayList propList = new ArrayList(base.GetProperties(attributes));
            Type type = typeof(CogOCVResult);
            // The count is read again each time the condition is tested. If it is 0 the loop adds
            // nothing, and the returned list equals the base list.
            for (Int32 i = 0; i < (Int32)ConfusableFontModelCount; i++) {
                // A new argument array is made for each pass, so each descriptor keeps its own
                // boxed index; sharing one array would leave every entry holding the last index.
                Object [] parameters = {i};
                // With a count of 3 the loop adds 9 entries in all: three name entries, three
                // instance entries and three score entries, bound to indexes 0, 1 and 2.
                propList.Add(new CogMethodDescriptor("ConfusableFontModelName", type.GetMethod("GetConfusableFontModelName"),parameters,null,null,type));
                propList.Add(new CogMethodDescriptor("ConfusableFontModelInstance", type.GetMethod("GetConfusableFontModelInstance"),parameters,null,null,type));
                propList.Add(new CogMethodDescriptor("ConfusableFontModelScore", type.GetMethod("GetConfusableFontModelScore"),parameters,null,null,type));
            };
            // Base entries come first, then the indexed triples in index order.
            return new PropertyDescriptorCollection(propList.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
        }
        #endregion
    }
    #endregion

}
