/*
 * Wraps a native rectangle object behind a managed class whose state lives in a COM-style
 * interface pointer. The class creates that pointer lazily through a shared static factory the
 * first time _com() is called. Serialization, GetImpl and the serialization constructor all route
 * through _com(), so each can trigger that creation and each throws once the object is disposed.
 * Changes are announced through the Changed event, whose args carry a 64-bit mask built from the
 * Sf constants, and the Dragging and DraggingStopped events are raised through their protected
 * raise methods. Instances can also be built around an existing native pointer, either directly or
 * through CreatorClass, which hands them back as GCHandle values.
 */
namespace Cognex.VisionPro {
   using System.Runtime.CompilerServices;
   using System.Runtime.ExceptionServices;
   using System.Runtime.InteropServices;
   using Cognex.VisionPro;
   using Cognex.VisionPro.Implementation;
   using Cognex.VisionPro.Implementation.Internal;
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;

   [Serializable]
   [Editor("Cognex.VisionPro.CogRectangleEditV2, Cognex.VisionPro.Controls " + ", Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
   [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogRectangle\"]/CONTENT' />")]
   [CogDocSummary("Class that represents a rectangle.")]
   public partial class CogRectangle : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild {
      /// <summary>
      /// Static, so every CogRectangle in the process shares this one factory; _com() calls its
      /// CreateInstance whenever an instance has no pointer yet.
      /// </summary>
      [CogDocNone()]
      protected static ccComFactory __factory;
      /// <summary>
      /// Raw native pointer, null until the first _com() call or until an external pointer is
      /// supplied. It is marked NonSerialized because a process-local address cannot survive
      /// serialization; object state instead travels through GetObjectData and the serialization
      /// constructor.
      /// </summary>
      [NonSerialized()]
      [CogDocNone()]
      protected unsafe ICogRectangle_Disp* __com;
      /// <summary>
      /// Checked at the top of _com(), so every member that reaches the native object throws
      /// ObjectDisposedException once this is true.
      /// </summary>
      [CogDocNone()]
      protected bool __disposed;
      [CogDocNone()]
      protected static ICogComanagedCreator Creator = new CreatorClass();
      [CogDocNone()]
      internal virtual unsafe ICogRectangle_Disp* _com() {
         if (__disposed) {
            throw new ObjectDisposedException("CogRectangle");
         }
         // Lazy creation: a null pointer means no native object has been made or attached yet, so
         // the factory is asked for one here.
         if (__com == (ICogRectangle_Disp*)null) {
            attachCom(((ICogRectangle_Disp*)(__factory.CreateInstance())));
         }
         return __com;
      }

      /// <summary>
      /// Deserialization constructor: _com() first creates a fresh native object through the
      /// factory, and the stored SerializationInfo is then applied to it through its vtable
      /// address.
      /// </summary>
      private unsafe CogRectangle(SerializationInfo info, StreamingContext context) {
         // GC.KeepAlive(this) after this call keeps the wrapper reachable until the native call
         // returns, so it cannot be reclaimed while the raw pointer is still in use.
         Module1.bdq((&(_com()->_pVtable)), info, context);
         GC.KeepAlive(this);
      }

      [CogDocSummary("Constructs a new instance of this class.")]
      public CogRectangle() : 
      base() {
      }
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogRectangle(IntPtr impl) {
         SetImpl(impl);
      }

      [CogDocNone()]
      unsafe IntPtr IDaltaVanInternal.GetImpl() {
         IntPtr return_v = new IntPtr((void*)_com());
         return return_v;
      }

      [HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0) {
         if (A_0) {
            DisposeManaged();
         }
         else {
            ctx();
         }
      }
      [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has be" +
          "en disposed.")]
      private void DisposeManaged() {
         ctx();
      }
      void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
         GetObjectData(info, context);
      }

      /// <summary>
      /// Writes the native object's state into info through its vtable. For a persistence context
      /// the HasChanged flag is cleared afterwards, so a saved object reads as unchanged; other
      /// contexts, such as cloning, leave the flag as it was.
      /// </summary>
      protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
         Module1.bdp((&(_com()->_pVtable)), info, context);
         // For example, a context whose State includes Persistence passes this test and resets
         // HasChanged, while a context with State equal to Clone leaves it untouched.
         if (((context.State & StreamingContextStates.Persistence) != 0)) {
            ((ICogHasChanged)(this)).HasChanged = false;
         }

         // Keeps this wrapper reachable until the native serialization call above has finished
         // with the pointer taken from _com().
         GC.KeepAlive(this);
      }

      object ICloneable.Clone() {
         return Clone();
      }

      [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should ove" +
          "rride this method; other clients who wish to clone this instance should call ICl" +
          "oneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
         // Deep copy goes through the copy constructor taking a CogRectangle; derived classes
         // overriding Clone return their own type instead.
         return new CogRectangle(this);
      }

      /// <summary>
      /// Cached per-type flag table shared by all instances, built once on first request.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
         if ((_stateFlags == null)) {
            _stateFlags = new StateFlagsCollection(typeof(CogRectangle));
         }
         return _stateFlags;
      }

      StateFlagsCollection ICogChangedEvent.StateFlags {
         get {
            return getStateFlags();
         }
      }

      /// <summary>
      /// Each Sf constant is a single bit, so several can be OR-ed into one mask. Shape flags use
      /// bits 18 and 19 (262144 = 2^18), graphic flags use bits 0 to 17, and the rectangle's
      /// geometry flags start at bit 32.
      /// </summary>
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enc" +
          "losingRectangle may have changed.")]
      public const long SfEnclosingRectangle = 262144L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Cre" +
          "ateRLE may have changed.")]
      public const long SfCreateRLE = 524288L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Sel" +
          "ectedSpaceName may have changed.")]
      public const long SfSelectedSpaceName = 1L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Vis" +
          "ible may have changed.")]
      public const long SfVisible = 2L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Col" +
          "or may have changed.")]
      public const long SfColor = 4L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Lin" +
          "eStyle may have changed.")]
      public const long SfLineStyle = 8L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Lin" +
          "eWidthInScreenPixels may have changed.")]
      public const long SfLineWidthInScreenPixels = 16L;
      private const long Sf0 = 4294967296L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Int" +
          "eractive may have changed.")]
      public const long SfInteractive = 32L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Tip" +
          "Text may have changed.")]
      public const long SfTipText = 64L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Sel" +
          "ected may have changed.")]
      public const long SfSelected = 128L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Sel" +
          "ectedColor may have changed.")]
      public const long SfSelectedColor = 256L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Sel" +
          "ectedLineStyle may have changed.")]
      public const long SfSelectedLineStyle = 512L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Sel" +
          "ectedLineWidthInScreenPixels may have changed.")]
      public const long SfSelectedLineWidthInScreenPixels = 1024L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Dra" +
          "gColor may have changed.")]
      public const long SfDragColor = 2048L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Dra" +
          "gLineStyle may have changed.")]
      public const long SfDragLineStyle = 4096L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Dra" +
          "gLineWidthInScreenPixels may have changed.")]
      public const long SfDragLineWidthInScreenPixels = 8192L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Mou" +
          "seCursor may have changed.")]
      public const long SfMouseCursor = 16384L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Gra" +
          "phicDOFEnableBase may have changed.")]
      public const long SfGraphicDOFEnableBase = 32768L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Par" +
          "ent may have changed.")]
      public const long SfParent = 65536L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Chi" +
          "ldren may have changed.")]
      public const long SfChildren = 131072L;
      /// <summary>
      /// Values at or above 2^32 need the full long; for example, SfX | SfWidth = 8589934592 +
      /// 137438953472 = 146028888064, a mask that an int could not hold.
      /// </summary>
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Gra" +
          "phicDOFEnable may have changed.")]
      public const long SfGraphicDOFEnable = 4294967296L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X m" +
          "ay have changed.")]
      public const long SfX = 8589934592L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y m" +
          "ay have changed.")]
      public const long SfY = 17179869184L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Cen" +
          "terX may have changed.")]
      public const long SfCenterX = 34359738368L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Cen" +
          "terY may have changed.")]
      public const long SfCenterY = 68719476736L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Wid" +
          "th may have changed.")]
      public const long SfWidth = 137438953472L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Hei" +
          "ght may have changed.")]
      public const long SfHeight = 274877906944L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Are" +
          "a may have changed.")]
      public const long SfArea = 549755813888L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Per" +
          "imeter may have changed.")]
      public const long SfPerimeter = 1099511627776L;
      [CogDocSummary("Occurs when one or more parts of the object\'s state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            changedHandler = ((CogChangedEventHandler)(System.Delegate.Combine(changedHandler, value)));
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            changedHandler = ((CogChangedEventHandler)(System.Delegate.Remove(changedHandler, value)));
         }
      }
      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
         // The handler is copied to a local first, so a concurrent remove between the null check
         // and the call cannot turn the invocation into a null dereference.
         CogChangedEventHandler handler = changedHandler;
         if ((handler != null)) {
            handler(value0, value1);
         }
      }
      private static long forceInit;
      private CogChangedEventHandler changedHandler;
      [CogDocSummary("Occurs when an interactive graphic is being dragged.")]
      public virtual event CogDraggingEventHandler Dragging {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            draggingHandler = ((CogDraggingEventHandler)(System.Delegate.Combine(draggingHandler, value)));
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            draggingHandler = ((CogDraggingEventHandler)(System.Delegate.Remove(draggingHandler, value)));
         }
      }
      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_Dragging(object value0, CogDraggingEventArgs value1) {
         // Same local-copy pattern as raise_Changed; with no subscribers the call returns without
         // doing anything.
         CogDraggingEventHandler handler = draggingHandler;
         if ((handler != null)) {
            handler(value0, value1);
         }
      }
      private CogDraggingEventHandler draggingHandler;
      [CogDocSummary("Occurs after the drag operation of an interactive graphic is complete.")]
      public virtual event CogDraggingStoppedEventHandler DraggingStopped {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(System.Delegate.Combine(draggingStoppedHandler, value)));
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            draggingStoppedHandler = ((CogDraggingStoppedEventHandler)(System.Delegate.Remove(draggingStoppedHandler, value)));
         }
      }
      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_DraggingStopped(object value0, CogDraggingEventArgs value1) {
         // The field holds a DraggingStopped delegate but is invoked with CogDraggingEventArgs,
         // the same argument type that raise_Dragging uses.
         CogDraggingStoppedEventHandler handler = draggingStoppedHandler;
         if ((handler != null)) {
            handler(value0, value1);
         }
      }

      /// <summary>
      /// Sealed so derived classes extend disposal through Dispose(bool) instead. SuppressFinalize
      /// runs after cleanup so the finalizer does not repeat it.
      /// </summary>
      public sealed override void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      private CogDraggingStoppedEventHandler draggingStoppedHandler;
      [CogDocNone()]
      protected new class CreatorClass : ICogComanagedCreator {
         public virtual IntPtr CreateInstance(IntPtr impl) {
            // GCHandle.Alloc makes a normal (strong) handle that keeps the new wrapper alive until
            // someone calls Free on it. Whoever receives this IntPtr owns the handle and must
            // convert it back and free it, or the wrapper and its native object are never
            // collected.
            return ((IntPtr)(GCHandle.Alloc(new CogRectangle(impl))));
         }
      }
   }
}
