/*
 * Wraps a native COM elliptical annulus section in a managed class that acts as a shape, region
 * and interactive graphic. The native object is created lazily by the static factory on the first
 * GetOrCreateCom call. Serialization and GetImpl both reach it through that method, which throws
 * once __disposed is set. Saving and loading pass the native pointer to Module1 helpers. Clone
 * builds a copy through a constructor that takes this instance, and the nested creator wraps an
 * existing native pointer in a new managed instance held by a GCHandle. The long Sf constants are
 * bit masks reported in Changed events, described by one lazily built StateFlagsCollection that
 * all instances share.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/Class[1]/Summary/*'/>
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogEllipticalAnnulusSection\"]/CONTENT' />")]
    [Editor("Cognex.VisionPro.CogEllipticalAnnulusSectionEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDocSummaryAttribute("An elliptical annulus section is a four-sided shape bounded by two elliptical arcs and two straight lines.  The arcs are scaled copies of each other.  You specify the 'start' arc and then provide a RadialScale that defines the 'end' arc.")]
    [Serializable()]
    public partial class CogEllipticalAnnulusSection : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        /// <summary>
        /// Hides the base class's static __factory. GetOrCreateCom calls CreateInstance on it to
        /// make the native object, so it must be assigned before the first instance needs one.
        /// </summary>
        [CogDocNoneAttribute]
        protected static new ccComFactory __factory;
        /// <summary>
        /// Raw native pointer; null until GetOrCreateCom or SetImpl supplies one. It is excluded
        /// from serialization because a pointer means nothing in another process. The serialization
        /// constructor gets a fresh native object through GetOrCreateCom instead.
        /// </summary>
        [NonSerialized]
        [CogDocNoneAttribute]
        protected unsafe ICogEllipticalAnnulusSection_Disp* comPointer;
        /// <summary>
        /// When true, GetOrCreateCom throws ObjectDisposedException instead of touching or creating
        /// the native object.
        /// </summary>
        [CogDocNoneAttribute]
        protected bool __disposed;
        /// <summary>
        /// Shared creator that outside code can use to wrap an existing native pointer in a managed
        /// instance of this class; see CreatorClass.
        /// </summary>
        [CogDocNoneAttribute()]
        protected static ICogComanagedCreator Creator = new CogEllipticalAnnulusSection.CreatorClass();
        /// <summary>
        /// Cached flag description shared by all instances; filled on first request by
        /// getStateFlags under the type lock.
        /// </summary>
        private static StateFlagsCollection _stateFlags;


        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicBase"]/SfEnclosingRectangle/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = (long)262144;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogRegion"]/SfCreateRLE/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
        public const long SfCreateRLE = (long)524288;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogRegion"]/SfSelectedSpaceName/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = (long)1;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/SfVisible/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = (long)2;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/SfColor/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = (long)4;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/SfLineStyle/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = (long)8;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphic"]/SfLineWidthInScreenPixels/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = (long)16;

        /// <summary>
        /// The masks are single bits of a long. The inherited graphic properties use bits 0 to 19,
        /// for example SfEnclosingRectangle is 262144, which is 1L &lt;&lt; 18. The shape's own
        /// properties run from SfCenterX at 1L &lt;&lt; 33 to SfManipArcFraction at 1L &lt;&lt; 46.
        /// Sf0 carries the same bit, 1L &lt;&lt; 32, as SfGraphicDOFEnable.
        /// </summary>
        private const long Sf0 = (long)4294967296;
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfInteractive/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = (long)32;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfTipText/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = (long)64;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfSelected/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = (long)128;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfSelectedColor/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = (long)256;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfSelectedLineStyle/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = (long)512;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfSelectedLineWidthInScreenPixels/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = (long)1024;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfDragColor/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = (long)2048;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfDragLineStyle/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = (long)4096;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfDragLineWidthInScreenPixels/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = (long)8192;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfMouseCursor/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = (long)16384;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfGraphicDOFEnableBase/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = (long)32768;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicParentChild"]/SfParent/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = (long)65536;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicParentChild"]/SfChildren/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = (long)131072;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/SfGraphicDOFEnable/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = (long)4294967296;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfCenterX/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
        public const long SfCenterX = (long)8589934592;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfCenterY/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
        public const long SfCenterY = (long)17179869184;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogElliptical"]/SfRadiusX/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusX may have changed.")]
        public const long SfRadiusX = (long)34359738368;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogElliptical"]/SfRadiusY/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RadiusY may have changed.")]
        public const long SfRadiusY = (long)68719476736;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogElliptical"]/SfRotation/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
        public const long SfRotation = (long)137438953472;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalSectionBase"]/SfAngleStart/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleStart may have changed.")]
        public const long SfAngleStart = (long)274877906944;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalSectionBase"]/SfAngleSpan/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleSpan may have changed.")]
        public const long SfAngleSpan = (long)549755813888;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfRadialScale/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RadialScale may have changed.")]
        public const long SfRadialScale = (long)1099511627776;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfArea/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
        public const long SfArea = (long)2199023255552;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfPerimeter/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
        public const long SfPerimeter = (long)4398046511104;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfArcDirectionAdornment/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ArcDirectionAdornment may have changed.")]
        public const long SfArcDirectionAdornment = (long)8796093022208;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfRadialDirectionAdornment/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RadialDirectionAdornment may have changed.")]
        public const long SfRadialDirectionAdornment = (long)17592186044416;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfCenterArcAdornment/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterArcAdornment may have changed.")]
        public const long SfCenterArcAdornment = (long)35184372088832;

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogEllipticalAnnulusSection"]/SfManipArcFraction/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ManipArcFraction may have changed.")]
        public const long SfManipArcFraction = (long)70368744177664;
        private static long forceInit;

        /// <summary>
        /// Central accessor for the native object: it creates the object on first use and returns
        /// the same pointer afterward, so callers never see null unless the factory returns it.
        /// </summary>
        [CogDocNoneAttribute]
        internal virtual unsafe ICogEllipticalAnnulusSection_Disp* GetOrCreateCom()
        {
            // The disposed check comes first, so a disposed instance never creates a new native
            // object, even if comPointer is already null.
            if (!__disposed)
            {
                if ((comPointer) == null)
                {
                    // The factory's untyped result is cast to this class's interface pointer and
                    // handed to attachCom. The next line then returns whatever comPointer holds.
                    attachCom((ICogEllipticalAnnulusSection_Disp*)(__factory).CreateInstance());
                }
                return comPointer;
            }
            else
            {
                // The message names the class, so a caller that uses the object after Dispose gets
                // a clear ObjectDisposedException rather than a native failure.
                throw new ObjectDisposedException("CogEllipticalAnnulusSection");
            }
        }

        /// <summary>
        /// Deserialization entry point that the runtime calls for ISerializable types; it is
        /// private because only the formatter uses it.
        /// </summary>
        private unsafe CogEllipticalAnnulusSection(SerializationInfo info, StreamingContext context)
        {
            // The native object is created before the stored state is loaded into it. Loading
            // therefore writes into a new default object, not into an existing one.
            Module1.LoadFromSerializationInfo((IUnknown*)this.GetOrCreateCom(), info, context);
            // Keeps this instance reachable until the native load returns, so the collector cannot
            // finalize it while its raw pointer is still in use.
            GC.KeepAlive(this);
        }

        /// <summary>
        ///     Constructs a new instance of this class.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogEllipticalAnnulusSection()
        {
        }

        /// <summary>
        ///     Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogEllipticalAnnulusSection(nint impl)
        {
            // No native object is created here; the supplied pointer goes to SetImpl, and
            // GetOrCreateCom creates one only if comPointer is still null.
            SetImpl(impl);
        }

        /// <summary>
        /// Hands the native pointer to internal callers as an nint, creating the native object if
        /// needed; it throws ObjectDisposedException after disposal.
        /// </summary>
        [CogDocNoneAttribute()]
        unsafe nint IDaltaVanInternal.GetImpl()
        {
            return (nint)this.GetOrCreateCom();
        }

        /// <summary>
        ///     Releases all resources used by this object.  Do not attempt to access an object after
        ///     it has been disposed.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            // The managed path does no more than the unmanaged one: both end in
            // ReleaseNativeResources.
            ReleaseNativeResources();
        }

        /// <summary>
        /// Explicit ISerializable member that forwards to the protected virtual overload, so
        /// derived classes can extend what gets saved.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        /// <summary>
        /// Saves the native object's state into info. Because it calls GetOrCreateCom, serializing
        /// a new, untouched instance creates and saves a default native object.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The native object is saved before the changed flag is cleared. A failure while
            // saving therefore leaves HasChanged as it was.
            Module1.SaveToSerializationInfo((IUnknown*)this.GetOrCreateCom(), info, context);
            // HasChanged is cleared only when the context includes Persistence, such as a save to
            // a file or stream. A context whose State is only Clone gives zero after the mask, so
            // the flag stays set.
            if ((((uint)(context.State) & (uint)StreamingContextStates.Persistence) != 0))
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Holds this instance alive until the native save and flag update have finished.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected virtual Clone, so a derived
        /// class's override is used even through ICloneable.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        ///     Returns a deep copy of this class instance.  Derived classes
        ///     that implement Clone should override this method; other clients who wish to clone
        ///     this instance should call ICloneable.Clone.
        ///     See also CogSerializer.DeepCopyObject
        /// </summary>
        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // The copy is made through a constructor that takes this instance; its result is
            // returned as object, as ICloneable requires.
            return new CogEllipticalAnnulusSection(this);
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls build the
        /// collection only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            // Lazy creation: the first call builds the collection from this class's Type, and
            // later calls reuse the cached one.
            if ((_stateFlags) == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogEllipticalAnnulusSection));
            }
            return _stateFlags;
        }

        /// <summary>
        /// Explicit ICogChangedEvent member; every instance returns the same shared collection.
        /// </summary>
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogChangedEvent"]/Changed/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed;

        /// <summary>
        /// Raises Changed with the given sender and arguments. The arguments carry the Sf bits of
        /// the properties that may have changed.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // The null-conditional call reads the delegate once: with no subscribers nothing
            // happens, and an unsubscribe between the check and the call cannot cause a null
            // dereference.
            Changed?.Invoke(value0, value1);
        }

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/Dragging/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("Occurs when an interactive graphic is being dragged.")]
        public virtual event CogDraggingEventHandler Dragging;

        /// <summary>
        /// Raises Dragging with the supplied drag arguments; does nothing when no handler is
        /// attached.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {
            // The delegate is read once, so handlers removed on another thread during the call do
            // not cause a null reference.
            Dragging?.Invoke(value0, value1);
        }

        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogGraphicInteractive"]/DraggingStopped/Item[1]/Summary/*'/>
        [CogDocSummaryAttribute("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event CogDraggingStoppedEventHandler DraggingStopped;

        /// <summary>
        /// Raises DraggingStopped; it takes the same argument type as Dragging.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {
            // The delegate is read once and invoked only if it is not null.
            DraggingStopped?.Invoke(value0, value1);
        }

        /// <summary>
        /// The attribute lets this method catch exceptions that signal a corrupted process state,
        /// on runtimes that honor it. A_0 is true when called from Dispose() and false on the
        /// unmanaged-only path.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // With A_0 true the call goes through DisposeManagedResources, and with A_0 false it
            // goes straight to ReleaseNativeResources; both paths reach ReleaseNativeResources.
            if (A_0)
            {
                DisposeManagedResources();
            }
            else
            {
                // Unmanaged-only path: it touches no other managed objects and only releases
                // native resources.
                ReleaseNativeResources();
            }
        }

        /// <summary>
        /// Sealed override of the base Dispose; derived classes change cleanup by overriding
        /// Dispose(bool) instead.
        /// </summary>
        public sealed override void Dispose()
        {
            // Cleanup runs first, so an exception here skips SuppressFinalize and finalization
            // stays registered.
            Dispose(true);
            // Once cleanup has run, finalization is switched off for this instance so cleanup does
            // not run a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements ICogComanagedCreator so that outside code holding only a native pointer can
        /// get a managed wrapper for it.
        /// </summary>
        [CogDocNoneAttribute]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// Returns a GCHandle, cast to nint, for a new wrapper around impl, not a pointer to
            /// the object itself.
            /// </summary>
            public virtual nint CreateInstance(nint impl)
            {
                // GCHandle.Alloc makes a normal handle, which keeps the new wrapper alive even
                // when no managed reference exists. Whoever receives the handle must free it, or
                // the wrapper is never collected.
                GCHandle obj = GCHandle.Alloc(new CogEllipticalAnnulusSection(impl));
                // The explicit conversion gives the handle's integer value; GCHandle.FromIntPtr on
                // that value returns the same handle.
                return (nint)obj;
            }
        }
    }
}
