/*
 * Wraps a native affine rectangle shape model as a managed object that also acts as a shape, an
 * interactive graphic and a model feature. The native pointer is created lazily by GetOrCreateCom
 * through the shared static factory, and GetImpl, serialization and deserialization all obtain it
 * there. Three events are offered, Changed, Dragging and DraggingStopped. Each has synchronized
 * add and remove accessors and a raise method that copies the delegate before invoking it. Changed
 * args carry a 64-bit mask made from the Sf constants, whose bits fall into three bands: graphic
 * styling, model properties and rectangle geometry.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    using System.Drawing;
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;

    [CogDocRemarks(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogShapeModel""]/CONTENT' />")]
    [CogDocSummary("This shape model object can only be created using the MakeShapeModel method of CogRectangleAffine.")]
    [Serializable]
    public partial class CogShapeModelRectangleAffine : CogObjectBase, IDaltaVanInternal, IDisposable, ICogShapeModel, ICogModelFeature, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        /// <summary>
        /// Shared by all instances; GetOrCreateCom calls its CreateInstance whenever an instance
        /// still has no native object.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;
        /// <summary>
        /// A process-local native address is meaningless after serialization, so it is excluded and
        /// GetObjectData writes the native state instead.
        /// </summary>
        [CogDocNone()]
        [NonSerialized()]
        protected unsafe global::ICogShapeModelRectangleAffine_Disp* comHandle;

        /// <summary>
        /// Read at the top of GetOrCreateCom; once true, any call needing the native object throws
        /// ObjectDisposedException.
        /// </summary>
        [CogDocNone()]
        protected bool __disposed;

        [CogDocNone()]
        protected static ICogComanagedCreator Creator;

        /// <summary>
        /// Model bits occupy 2^23 to 2^26 (Weight 2^23, Polarity 2^24, PolarityAdornment 2^25,
        /// SubFeatureCount 2^26). That band is above every graphic bit and below the rectangle bits
        /// that start at 2^32, so no two of these constants overlap.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PolarityAdornment may have changed.")]
        public const long SfPolarityAdornment = 33554432L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SubFeatureCount may have changed.")]
        public const long SfSubFeatureCount = 67108864L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Weight may have changed.")]
        public const long SfWeight = 8388608L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
        public const long SfPolarity = 16777216L;

        [CogDocNone()]
        internal virtual unsafe global::ICogShapeModelRectangleAffine_Disp* GetOrCreateCom()
        {
            // The disposal check precedes lazy creation so that a disposed wrapper cannot quietly
            // get a new native object.
            if (__disposed)
                {
                throw new System.ObjectDisposedException("CogShapeModelRectangleAffine");
                }
            if (comHandle == null)
                {
                // The factory result goes to attachCom, and the method then returns whatever
                // comHandle holds, so callers see one native object per wrapper after the first
                // call.
                attachCom((global::ICogShapeModelRectangleAffine_Disp*)__factory.CreateInstance());
                }
            return comHandle;
        }



        private static StateFlagsCollection _stateFlags;

        /// <summary>
        /// Graphic bits run from SelectedSpaceName at 2^0 up to CreateRLE at 2^19, with
        /// EnclosingRectangle at 2^18. Each is a single bit, so any set of them combines with OR
        /// and splits again with AND.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 262144L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 2L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 4L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 8L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 16L;

        /// <summary>
        /// Holds the same value, 2^32, as SfGraphicDOFEnable, the first of the rectangle-geometry
        /// bits.
        /// </summary>
        private const long Sf0 = 4294967296L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = 32L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = 64L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = 128L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 256L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 512L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 1024L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = 2048L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 4096L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 8192L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 16384L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 32768L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = 65536L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = 131072L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
        public const long SfCreateRLE = 524288L;
        /// <summary>
        /// Rectangle bits start here at 2^32 and double at each step up to SfPerimeter at 2^50.
        /// They need the long type, because an int mask cannot hold any of them.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 4294967296L;
        /// <summary>
        /// Worked mask: both center bits together give 8589934592 | 17179869184 = 25769803776. For
        /// that mask, (mask &amp; SfCenterY) != 0 is true, while (mask &amp; SfRotation) is 0.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
        public const long SfCenterX = 8589934592L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
        public const long SfCenterY = 17179869184L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOriginX may have changed.")]
        public const long SfCornerOriginX = 34359738368L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOriginY may have changed.")]
        public const long SfCornerOriginY = 68719476736L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerXX may have changed.")]
        public const long SfCornerXX = 137438953472L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerXY may have changed.")]
        public const long SfCornerXY = 274877906944L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerYX may have changed.")]
        public const long SfCornerYX = 549755813888L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerYY may have changed.")]
        public const long SfCornerYY = 1099511627776L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOppositeX may have changed.")]
        public const long SfCornerOppositeX = 2199023255552L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CornerOppositeY may have changed.")]
        public const long SfCornerOppositeY = 4398046511104L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SideXLength may have changed.")]
        public const long SfSideXLength = 8796093022208L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SideYLength may have changed.")]
        public const long SfSideYLength = 17592186044416L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by XDirectionAdornment may have changed.")]
        public const long SfXDirectionAdornment = 35184372088832L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by YDirectionAdornment may have changed.")]
        public const long SfYDirectionAdornment = 70368744177664L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
        public const long SfRotation = 140737488355328L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Skew may have changed.")]
        public const long SfSkew = 281474976710656L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
        public const long SfArea = 562949953421312L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
        public const long SfPerimeter = 1125899906842624L;

        private static long forceInit;

        /// <summary>
        /// Multicast delegates behind the three events; each is null while it has no subscribers,
        /// which the raise methods check before invoking.
        /// </summary>
        private CogChangedEventHandler changedHandlers;
        private CogDraggingEventHandler draggingHandlers;
        private CogDraggingStoppedEventHandler draggingStoppedHandlers;

        /// <summary>
        /// Deserialization constructor: a native object is created first, then Module1.bdq receives
        /// it together with info and context.
        /// </summary>
        private unsafe CogShapeModelRectangleAffine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Module1.bdq((global::IUnknown*)GetOrCreateCom(), info, context);
            // Keeps the wrapper reachable until Module1.bdq returns, so the object owning the raw
            // pointer cannot be collected during the native call.
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogShapeModelRectangleAffine()
        {
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogShapeModelRectangleAffine(IntPtr impl)
        {
            // Takes an existing native pointer instead of creating one; CreatorClass builds its
            // wrappers through this constructor.
            SetImpl(impl);
        }

        [CogDocNone()]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Asking for the pointer creates the native object when there is none yet and throws
            // after disposal, because it goes through GetOrCreateCom.
            var ptr = new System.IntPtr((void*)GetOrCreateCom());
            return ptr;
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void Cognex_VisionPro_Implementation_ICogDisposable_Dispose()
        {
            // Explicit and finalizer-driven disposal meet here, since this entry only forwards to
            // the variant that skips locking against finalization.
            Cognex_VisionPro_Implementation_ICogDisposable_Dispose_WithoutLockingAgainstFinalization();
        }

        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
        {
            // Module1.bdp writes the native state into info; GetOrCreateCom runs first, so a
            // never-used instance still has an object to write from.
            Module1.bdp((global::IUnknown*)GetOrCreateCom(), info, context);
            // Only a Persistence context, such as saving to a file, resets HasChanged once the
            // write is done; clone or cross-process contexts keep the flag as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Keeps this wrapper alive until the native write has finished with the pointer
            // obtained above.
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogShapeModelRectangleAffine(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static StateFlagsCollection getStateFlags()
        {
            // Static and Synchronized, so the lock is on the type; the first caller builds the
            // collection and every later caller, on any instance, gets the same one.
            if (_stateFlags is null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogShapeModelRectangleAffine));
            }
            return _stateFlags;
        }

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
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Instance-level Synchronized accessors serialize concurrent subscriptions, so
                // rebuilding the delegate with Combine or Remove cannot drop another thread's
                // change.
                changedHandlers = (CogChangedEventHandler)Delegate.Combine(changedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                changedHandlers = (CogChangedEventHandler)Delegate.Remove(changedHandlers, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // The local copy means a handler removed on another thread between the null test and
            // the call cannot turn into a null invocation.
            var d = changedHandlers;
            if (d != null)
            {
                d(value0, value1);
            }
        }

        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
        public virtual event CogDraggingEventHandler Dragging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Same locking scheme as Changed; the Dragging handlers are kept separate from the
                // DraggingStopped handlers.
                draggingHandlers = (CogDraggingEventHandler)Delegate.Combine(draggingHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                draggingHandlers = (CogDraggingEventHandler)Delegate.Remove(draggingHandlers, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {
            // Invokes the current Dragging subscribers with the given sender and args, doing
            // nothing when there are none.
            var d = draggingHandlers;
            if (d != null)
            {
                d(value0, value1);
            }
        }

        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event CogDraggingStoppedEventHandler DraggingStopped
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Synchronized like the other event accessors, so subscriptions from several
                // threads are not lost.
                draggingStoppedHandlers = (CogDraggingStoppedEventHandler)Delegate.Combine(draggingStoppedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                draggingStoppedHandlers = (CogDraggingStoppedEventHandler)Delegate.Remove(draggingStoppedHandlers, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {
            // The delegate is copied before invoking, as in the other raise methods; the args
            // passed through are of type CogDraggingEventArgs.
            var d = draggingStoppedHandlers;
            if (d != null)
            {
                d(value0, value1);
            }
        }

        // IDISPOSABLE ---------------------------------------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([param: MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Under the usual pattern true means an explicit Dispose call and false a finalizer;
            // both branches end in the same unlocked dispose routine.
            if (disposing)
            {
                Cognex_VisionPro_Implementation_ICogDisposable_Dispose();
            }
            else
            {
                Cognex_VisionPro_Implementation_ICogDisposable_Dispose_WithoutLockingAgainstFinalization();
            }
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after explicit disposal so the cleanup is not repeated.
            GC.SuppressFinalize(this);
        }


        [CogDocNone()]
        protected class CreatorClass
             : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // Wraps the given pointer in a new managed object and pins it with a GCHandle. The
                // handle keeps that wrapper alive until the receiver of this IntPtr frees it.
                return (IntPtr)GCHandle.Alloc(new CogShapeModelRectangleAffine(impl));
            }
        }
    }
}
