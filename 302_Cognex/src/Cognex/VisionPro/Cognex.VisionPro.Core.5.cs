using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Resources;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro
{
    /// <summary>
    /// The <c>CogCircularAnnulusSection</c> class represents a circular
    /// annulus section shape.
    /// </summary> 
    /// <remarks>
    /// <include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogCircularAnnulusSection&quot;]/CONTENT" />
    /// </remarks>
    [Serializable()]
    [CogDocSummary("A circular annulus section is a four-sided shape bounded by two circular arcs and two radial lines.  The arcs are scaled copies of each other.  You specify the 'start' arc and then provide a RadialScale that defines the 'end' arc.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogCircularAnnulusSection\"]/CONTENT' />")]
    [Editor("Cognex.VisionPro.CogCircularAnnulusSectionEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogCircularAnnulusSection : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild
    {
        #region Marshal/Dispose methods
        /// <summary>
        /// The native pointer is only meaningful inside this process, so it is never serialized.
        /// The deserialization constructor rebuilds the native state instead.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected unsafe ICogCircularAnnulusSection_Disp* __com;
        /// <summary>
        /// Checked by _com() before any native access.
        /// </summary>
        [CogDocNone]
        protected bool __disposed;
        #region Dispose method (common to creatible types)
        /// <summary>
        ///  Release resources
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // disposing is true only when called from Dispose(). From the finalizer, other managed
            // objects may already have been finalized, so only cmy runs. Both branches end in cmy,
            // so the native cleanup is the same either way.
            if (disposing)
            {
                // Call the common clean-up code
                DisposeThis();
            }
            else
            {
                // We've been called by the Finalizer.  The .NET framework should have cleaned
                // up the rest of the object, so just call our internal cleanup code.
                cmy();
            }
        }
        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public sealed override void Dispose()
        {
            // Cleanup runs before finalization is suppressed. If cleanup throws, the finalizer
            // stays registered.
            Dispose(true);
            // Stops the finalizer from running cmy a second time after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This is the clean-up path for explicit disposal. It calls the same cmy as the finalizer
        /// path.
        /// </summary>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeThis()
        {
            cmy();
        }
        [CogDocNone]
		internal virtual unsafe ICogCircularAnnulusSection_Disp* _com()
		{
			// Once __disposed is true, every path that reaches the native object through _com()
			// throws here. GetObjectData, the serialization constructor and GetImpl all go through
			// this check.
			if (__disposed) { throw new ObjectDisposedException("CogCircularAnnulusSection"); }
			// The native object is created lazily, on first access, through the static factory.
			// The disposed check comes first, so a disposed wrapper is never given a fresh native
			// instance.
			if (__com == null) { this.attachCom((ICogCircularAnnulusSection_Disp*)__factory.CreateInstance()); }
			return ((ICogCircularAnnulusSection_Disp*)__com);
		}
#endregion
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Calling this on a fresh wrapper creates and attaches the native instance as a side
            // effect. It throws ObjectDisposedException after disposal.
            IntPtr ret = (IntPtr)(this._com());
            return ret;
        }
#endregion
        #region Class factory
        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCircularAnnulusSection()
        {
        }
        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCircularAnnulusSection(IntPtr impl)
        {
            // Attaches to an existing native instance, so _com() will not create one on first
            // access.
            SetImpl(impl);
        }
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // Wraps the native pointer passed in rather than creating a new native object.
                CogCircularAnnulusSection ret = new CogCircularAnnulusSection(impl);
                // A Normal handle keeps the new wrapper alive for as long as the handle exists,
                // even with no other managed references. The returned IntPtr is the handle, not
                // the object's address. The wrapper can't be collected until whoever receives the
                // handle frees it.
                GCHandle h = GCHandle.Alloc(ret, GCHandleType.Normal);
                return (IntPtr)h;
            }
        }
		/// <summary>
		/// Shared by all instances. Every lazily created native object comes from this one factory.
		/// </summary>
		[CogDocNone]
		protected static ccComFactory __factory;
        [CogDocNone]
        protected static ICogComanagedCreator Creator;
#endregion
        #region Serialization and cloning methods
#region Constructors
        private unsafe CogCircularAnnulusSection(SerializationInfo info, StreamingContext context)
        {
            // This is the deserialization constructor. _com() must run first so that a fresh
            // native instance exists before bdq is given the SerializationInfo to fill it.
            IUnknown* unk = (IUnknown*)this._com();
            Module1.bdq(unk, info, context);
            // Keeps the wrapper reachable until the native call returns. Otherwise the finalizer,
            // which calls cmy, could run while the raw pointer is still in use.
            GC.KeepAlive(this);
        }
#endregion
        #region ISerializable methods
		/// <summary>
		/// The explicit interface member forwards to the protected virtual method, so a derived
		/// override of GetObjectData is honoured.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        /// <summary>
        /// Serializes this instance into the provided <c>SerializationInfo</c>.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		    IUnknown* unk = (IUnknown*)this._com();
            Module1.bdp(unk, info, context);
            // The change flag is cleared only when the streaming context includes Persistence,
            // such as saving to a file. Contexts without that bit, such as a clone, leave
            // HasChanged as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Same reason as in the deserialization constructor: the wrapper must outlive the raw
            // pointer taken from _com() above.
            GC.KeepAlive(this);
		}
        #endregion
        #region Clone methods
        /// <summary>
        /// Forwards to the protected virtual Clone, so derived types that override it return their
        /// own type.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement
        /// <c>Clone</c> should override this method; other clients who wish to clone
        /// this instance should call <c>ICloneable.Clone</c>. See also
        /// <see cref="CogSerializer.DeepCopyObject" />
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            // Always constructs this exact type. A derived class that doesn't override Clone gets
            // back a base-class copy.
            return new CogCircularAnnulusSection(this);
        }
#endregion
#endregion
        #region ICogChangedEvent interface
        #region StateFlags
        /// <summary>
        /// Built at most once per process and shared by all instances.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        /// <summary>
        /// Synchronized on a static method locks on the type object. Concurrent first calls
        /// therefore build only one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            // Only the first caller builds the collection. Later calls return the cached instance.
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogCircularAnnulusSection));
            }
            return _stateFlags;
        }
        StateFlagsCollection ICogChangedEvent.StateFlags { get { return getStateFlags(); } }
        #endregion StateFlags
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>EnclosingRectangle</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EnclosingRectangle may have changed.")]
        public const long SfEnclosingRectangle = 0x1L << 18;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>CreateRLE</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateRLE may have changed.")]
        public const long SfCreateRLE = 0x1L << 19;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>SelectedSpaceName</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
        public const long SfSelectedSpaceName = 0x1L << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Visible</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Visible may have changed.")]
        public const long SfVisible = 0x1L << 1;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Color</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Color may have changed.")]
        public const long SfColor = 0x1L << 2;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>LineStyle</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineStyle may have changed.")]
        public const long SfLineStyle = 0x1L << 3;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>LineWidthInScreenPixels</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineWidthInScreenPixels may have changed.")]
        public const long SfLineWidthInScreenPixels = 0x1L << 4;
        private const long Sf0 = 1L << 32;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Interactive</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Interactive may have changed.")]
        public const long SfInteractive = 0x1L << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>TipText</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TipText may have changed.")]
        public const long SfTipText = 0x1L << 6;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Selected</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Selected may have changed.")]
        public const long SfSelected = 0x1L << 7;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>SelectedColor</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedColor may have changed.")]
        public const long SfSelectedColor = 0x1L << 8;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>SelectedLineStyle</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineStyle may have changed.")]
        public const long SfSelectedLineStyle = 0x1L << 9;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>SelectedLineWidthInScreenPixels</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedLineWidthInScreenPixels may have changed.")]
        public const long SfSelectedLineWidthInScreenPixels = 0x1L << 10;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>DragColor</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragColor may have changed.")]
        public const long SfDragColor = 0x1L << 11;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>DragLineStyle</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineStyle may have changed.")]
        public const long SfDragLineStyle = 0x1L << 12;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>DragLineWidthInScreenPixels</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DragLineWidthInScreenPixels may have changed.")]
        public const long SfDragLineWidthInScreenPixels = 0x1L << 13;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>MouseCursor</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MouseCursor may have changed.")]
        public const long SfMouseCursor = 0x1L << 14;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>GraphicDOFEnableBase</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnableBase may have changed.")]
        public const long SfGraphicDOFEnableBase = 0x1L << 15;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Parent</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Parent may have changed.")]
        public const long SfParent = 0x1L << 16;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Children</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Children may have changed.")]
        public const long SfChildren = 0x1L << 17;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>GraphicDOFEnable</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GraphicDOFEnable may have changed.")]
        public const long SfGraphicDOFEnable = 0x1L << 32;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>CenterX</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterX may have changed.")]
        public const long SfCenterX = 0x1L << 33;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>CenterY</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterY may have changed.")]
        public const long SfCenterY = 0x1L << 34;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Radius</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Radius may have changed.")]
        public const long SfRadius = 0x1L << 35;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>AngleStart</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleStart may have changed.")]
        public const long SfAngleStart = 0x1L << 36;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>AngleSpan</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AngleSpan may have changed.")]
        public const long SfAngleSpan = 0x1L << 37;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>RadialScale</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadialScale may have changed.")]
        public const long SfRadialScale = 0x1L << 38;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>ArcDirectionAdornment</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ArcDirectionAdornment may have changed.")]
        public const long SfArcDirectionAdornment = 0x1L << 39;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>RadialDirectionAdornment</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RadialDirectionAdornment may have changed.")]
        public const long SfRadialDirectionAdornment = 0x1L << 40;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>CenterArcAdornment</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CenterArcAdornment may have changed.")]
        public const long SfCenterArcAdornment = 0x1L << 41;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Area</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Area may have changed.")]
        public const long SfArea = 0x1L << 42;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>Perimeter</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Perimeter may have changed.")]
        public const long SfPerimeter = 0x1L << 43;
        /// <summary>
        /// This bit will be set in the EventArgs of a <c>Changed</c> event
        /// every time the value returned by <c>ManipArcFraction</c> may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ManipArcFraction may have changed.")]
        public const long SfManipArcFraction = 0x1L << 44;
        #endregion ICogChangedEvent
        #region Events
        private static long forceInit;
        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
		{
			// Synchronized on an instance accessor locks on this object, so concurrent add and
			// remove calls cannot lose each other's updates. Delegate.Combine accepts a null
			// current value, so the first subscriber needs no special case.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				changedHandler = (CogChangedEventHandler)Delegate.Combine(changedHandler, (CogChangedEventHandler)value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing a handler that was never added leaves the chain unchanged. Removing the
				// last handler sets the field to null.
				changedHandler = (CogChangedEventHandler)Delegate.Remove(changedHandler, (CogChangedEventHandler)value);
			}
		}
        private CogChangedEventHandler changedHandler;
        /// <summary>
        /// Derived classes raise Changed by calling or overriding this method. With no subscribers
        /// it does nothing.
        /// </summary>
        [SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
			// The handler is copied to a local first, so an unsubscribe on another thread between
			// the null check and the call cannot leave a null delegate to invoke. Handlers run
			// synchronously on the raising thread. An exception in one handler stops the later
			// handlers and reaches the caller.
			CogChangedEventHandler d = changedHandler;
			if (d != null) d(value0, value1);
        }
        /// <summary>
        /// Occurs when an interactive graphic is being dragged.
        /// </summary>
        [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
        public virtual event CogDraggingEventHandler Dragging
        {
            // Same locking as the Changed accessors: the lock is on this instance.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                draggingHandler = (CogDraggingEventHandler)Delegate.Combine(draggingHandler, (CogDraggingEventHandler)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                draggingHandler = (CogDraggingEventHandler)Delegate.Remove(draggingHandler, (CogDraggingEventHandler)value);
            }
        }
        private CogDraggingEventHandler draggingHandler;
        [SpecialName()]
        protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1)
        {
			// The local copy protects against a concurrent unsubscribe between the check and the
			// call. Handlers run in subscription order on the caller's thread.
			CogDraggingEventHandler d = draggingHandler;
			if (d != null) d(value0, value1);
        }
        /// <summary>
        /// Occurs after the drag operation of an interactive graphic is complete.
        /// </summary>
        [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
        public virtual event CogDraggingStoppedEventHandler DraggingStopped
        {
            // Locks on this instance, like the other event accessors.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Combine(draggingStoppedHandler, (CogDraggingStoppedEventHandler)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                draggingStoppedHandler = (CogDraggingStoppedEventHandler)Delegate.Remove(draggingStoppedHandler, (CogDraggingStoppedEventHandler)value);
            }
        }
        private CogDraggingStoppedEventHandler draggingStoppedHandler;
        [SpecialName()]
        protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1)
        {
			// Same snapshot pattern as raise_Changed. The event arguments have the same type as
			// those passed to raise_Dragging.
			CogDraggingStoppedEventHandler d = draggingStoppedHandler;
			if (d != null) d(value0, value1);
        }
        #endregion Events
    }
    
}
