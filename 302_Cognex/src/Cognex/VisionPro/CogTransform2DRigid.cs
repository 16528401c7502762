/*
 * Wraps a native COM rigid 2D transform (a rotation plus X and Y translation) in a managed object
 * that can be disposed, cloned and serialized. GetComPointer creates the native object lazily
 * through the static factory the first time it is needed, unless a constructor has already
 * attached one through SetImpl. Later calls reuse that pointer until the object is disposed, after
 * which any access throws ObjectDisposedException. The serialization hooks and the raw-pointer
 * accessor all go through GetComPointer. State changes are reported through the Changed event as
 * per-property bit flags. The multiplication operators compose two rigid transforms, or turn the
 * rigid side into a linear transform before composing it with a linear one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    [CogDocSummary("Rigid 2D coordinate transform.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogTransform2DRigid\"]/CONTENT' />")]
    [Serializable]
    public partial class CogTransform2DRigid :
        CogObjectBase, IDaltaVanInternal, IDisposable, ICogTransform2D, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        [CogDocSummary("Constructs a CogTransform2DRigid using the supplied components.")]
        [CogDocParam("translationY", "The translation in Y axis.")]
        [CogDocParam("rotation", "The rotation angle ( in radians).")]
        [CogDocParam("translationX", "The translation in X axis.")]
        public CogTransform2DRigid( double rotation, double translationX, double translationY )
        {
            // All three components are passed to SetRotationTranslation in a single call, and
            // rotation is taken in radians.
            SetRotationTranslation(rotation, translationX, translationY);
        }
        /// <summary>
        /// No native object is created here; GetComPointer creates one through the factory on first
        /// use.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogTransform2DRigid()
        {
        }

        /// <summary>
        /// Shared by all instances; GetComPointer asks it for a new native object whenever
        /// comPointer is still null.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory
            __factory;

        /// <summary>
        /// Not serialized, because a native pointer means nothing in another process; GetObjectData
        /// and the deserialization constructor move the state through Module1 instead.
        /// </summary>
        [NonSerialized,CogDocNone]
        protected unsafe global::ICogTransform2DRigid_Disp*
            comPointer;       // The underlying COM object       

        /// <summary>
        /// Once this is true, GetComPointer refuses access rather than creating a new native
        /// object.
        /// </summary>
        [CogDocNone]
        protected bool
            __disposed;	// False if the object has not been disposed

        [CogDocNone]
        protected static ICogComanagedCreator
            Creator;

        private static long forceInit;

        [CogDocNone]
        internal virtual unsafe global::ICogTransform2DRigid_Disp* GetComPointer()
        {
            // Disposal is checked before the lazy creation so that a disposed wrapper is never
            // handed a fresh native instance.
            if (__disposed)
            {
                throw new ObjectDisposedException("CogTransform2DRigid");
            }
            if (comPointer == null)
            {
                // The value returned below is read from comPointer after this call, so attachCom
                // is what stores the newly created pointer.
                attachCom((global::ICogTransform2DRigid_Disp*)__factory.CreateInstance());
            }
            return comPointer;
        }

        private unsafe CogTransform2DRigid(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // comPointer is still null in this constructor, so GetComPointer first creates an
            // empty native object through the factory, and Module1 then loads the saved state into
            // it.
            Module1.LoadFromSerializationInfo((global::IUnknown*)GetComPointer(), info, context);
            // Keeps this wrapper reachable until the native load has returned, so finalization
            // cannot release the pointer in the middle of the call.
            GC.KeepAlive(this);

        }
    
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogTransform2DRigid"]/*' />
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogTransform2DRigid(IntPtr impl)
        {
            // Wraps an existing native object passed in as a raw pointer instead of asking the
            // factory to create one.
            SetImpl(impl);
        }

        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            unsafe
            {
                // Hands out the raw native pointer, creating the native object first if none
                // exists; this throws if the object has been disposed.
                IntPtr ret = new IntPtr( GetComPointer() );
                return ret;
            }
        }

        #region Life Cycle

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            ReleaseNative();
        }

        /// <summary>
        /// The attribute lets corrupted-state exceptions raised in native code be caught during
        /// cleanup. Both branches end in ReleaseNative; only the disposing path goes through
        /// DisposeManaged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing) DisposeManaged();
            else
                ReleaseNative();
        }

        /// <include file='CognexCore.merged.xml' path='//interface[@name="IDisposable"]//member[@name="Dispose"]/doc/*' />
        public override sealed void Dispose()
        {
            Dispose(true);
            // The native side has already been released, so the finalizer would have nothing left
            // to do.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region ISerializable

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            Module1.SaveToSerializationInfo((global::IUnknown*)GetComPointer(), info, context);
            // Only a persistence save clears HasChanged and marks the object as saved; other
            // streaming contexts leave the flag as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0)
                ((ICogHasChanged)this).HasChanged = false;

            GC.KeepAlive(this);
        }

        #endregion

        #region ICloneable

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICloneable"]//member[@name="Clone"]/doc/*' />
        object ICloneable.Clone()
        {
            return Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement " +
                       "Clone should override this method; other clients who wish to clone this instance " +
                       "should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogTransform2DRigid(this);
        }

        #endregion
        
        #region ICogChangedEvent

        /// <summary>
        /// Built once and shared by all instances through getStateFlags.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        /// <summary>
        /// Each flag is a distinct bit so that several can be combined in one event; for example, a
        /// change to rotation and X together gives 2 | 4 = 6.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
                       "returned by Linear may have changed.")]
        public const long SfLinear = 1;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
                       "returned by Rotation may have changed.")]
        public const long SfRotation = 2;

        private const long Sf0 = 2;

        /// <summary>
        /// Synchronized on a static method locks the type, so concurrent first calls still build
        /// only one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogTransform2DRigid));
            return _stateFlags;
        }

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
                       "returned by TranslationX may have changed.")]
        public const long SfTranslationX = 4;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value " +
                       "returned by TranslationY may have changed.")]
        public const long SfTranslationY = 8;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogChangedEvent"]//member[@name="StateFlags"]/doc/*' />
        StateFlagsCollection ICogChangedEvent.StateFlags
        { 
            get
            {
                return getStateFlags();
            }
        }

        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        { 
            // The add and remove accessors lock the instance so that concurrent subscribers cannot
            // overwrite each other's delegate combination.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.Changed_Sub += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.Changed_Sub -= value;
            }
        }

        private CogChangedEventHandler
            Changed_Sub;

        [SpecialName]
        protected virtual void raise_Changed(
            object value0,
            CogChangedEventArgs value1)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null reference.
            CogChangedEventHandler handler = Changed_Sub;
            if (handler != null)
                handler(value0, value1);
        }
        #endregion
        
        #region Operators

        [CogDocReturns("The composed rigid transform.")]
        [CogDocParam("leftSide", "One rigid transform. May not be NULL.")]
        [CogDocParam("rightSide", "Another rigid transform to compose with. May not be NULL.")]
        [CogDocException("T:System.ArgumentNullException", "If <paramref name=\"leftSide\"/> or <paramref name=\"rightSide\"/> is NULL.")]
        [CogDocSummary("Operator for composing one rigid transform and another rigid transform. Note that the composing order is leftSide * rightSide.")]
        public static CogTransform2DRigid operator *(CogTransform2DRigid leftSide, CogTransform2DRigid rightSide)
        {
            // The cast to object forces a plain reference comparison, bypassing any overloaded
            // equality operator.
            if ((object)leftSide == null)
                throw new ArgumentNullException("leftSide");
            if ((object)rightSide == null)
                throw new ArgumentNullException("rightSide");

            // leftSide is the receiver of Compose, which keeps the documented leftSide * rightSide
            // order.
            return leftSide.Compose(rightSide);
        }

        [CogDocReturns("The composed linear transform.")]
        [CogDocParam("leftSide", "One rigid transform. May not be NULL.")]
        [CogDocParam("rightSide", "One linear transform to compose with. May not be NULL.")]
        [CogDocException("T:System.ArgumentNullException", "If <paramref name=\"leftSide\"/> or <paramref name=\"rightSide\"/> is NULL.")]
        [CogDocSummary("Operator for composing one rigid transform and a linear transform. Note that the composing order is leftSide * rightSide.")]
        public static CogTransform2DLinear operator *(CogTransform2DRigid leftSide, CogTransform2DLinear rightSide)
        {
            if ((object)leftSide == null)
                throw new ArgumentNullException("leftSide");
            if ((object)rightSide == null)
                throw new ArgumentNullException("rightSide");

            // The rigid operand is first turned into a linear transform with LinearTransform(0, 0)
            // and then composed, so the result is linear rather than rigid.
            return leftSide.LinearTransform(0, 0).Compose(rightSide);
        }

        [CogDocReturns("The composed linear transform.")]
        [CogDocParam("leftSide", "One linear transform. May not be NULL.")]
        [CogDocParam("rightSide", "One rigid transform to compose with. May not be NULL.")]
        [CogDocException("T:System.ArgumentNullException", "If <paramref name=\"leftSide\"/> or <paramref name=\"rightSide\"/> is NULL.")]
        [CogDocSummary("Operator for composing  one linear transform and a rigid transform. Note that the composing order is leftSide * rightSide.")]
        public static CogTransform2DLinear operator *(CogTransform2DLinear leftSide, CogTransform2DRigid rightSide)
        {
            if ((object)leftSide == null)
                throw new ArgumentNullException("leftSide");
            if ((object)rightSide == null)
                throw new ArgumentNullException("rightSide");

            // The order is kept the same as in the other overloads, with leftSide composed with
            // the converted rightSide.
            return leftSide.Compose(rightSide.LinearTransform(0, 0));
        }
        #endregion

        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogComanagedCreator"]//member[@name="CreateInstance(nint)"]/doc/*' />
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the new wrapper alive and gives native code an IntPtr that
                // refers to it; whoever receives it must free the handle, or the wrapper is never
                // collected.
                return (IntPtr) GCHandle.Alloc(new CogTransform2DRigid(impl));
            }
        }
    }
}
