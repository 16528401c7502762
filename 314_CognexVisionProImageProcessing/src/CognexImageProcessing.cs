/*
 * Wraps four native image-processing objects (a two-image subtract tool, an averaging tool and the
 * averaging and sharpness parameter objects) in managed classes that hand out a native pointer on
 * demand. Each class keeps its pointer in __com and creates it lazily through the static __factory
 * on first use; after that, serialization, record creation, GetImpl and cloning all go through
 * GetComInstance. Serialization writes native state with Module1.axy and reads it back with
 * Module1.axz in the private deserializing constructor. The Sf constants are single-bit masks that
 * a Changed event's arguments may carry, and CreatorClass wraps an existing native pointer in a
 * new managed object pinned by a GCHandle.
 */
namespace Cognex.VisionPro.ImageProcessing {
   using System;
   using System.Runtime.CompilerServices;
   using System.Diagnostics.CodeAnalysis;
   using Microsoft.Win32;
   using Cognex.VisionPro;
   using Cognex.VisionPro.Implementation.Internal;
   using Cognex.VisionPro.Implementation;
   using System.Runtime.Serialization;
   using System.Drawing;
   using System.ComponentModel;
   using System.Runtime.InteropServices;

   [System.Serializable]   [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPTwoImageSubtractTool\"]/C" +
   "ONTENT' />")]
   [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "InputImageB", "InputImageB")]
   [global::System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.CogIPTwoImageSubtractEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
   [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImageA", "InputImageA")]
   [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage")]
   [CogDocSummary("Tool that subtracts InputImageB from InputImageA to produce a single output im" +
   "age.")]
   public partial class CogIPTwoImageSubtractTool : CogToolBase, IDaltaVanInternal, System.IDisposable {
      /// <summary>
      /// Every member that needs the native object calls this first, so it is the one place where
      /// creation happens, and where a disposed object is turned away with ObjectDisposedException.
      /// </summary>
      [CogDocNone()]
      internal virtual unsafe global::ICogIPTwoImageSubtractTool_Disp* GetComInstance() {
         // The disposed check comes before the null check, so a disposed wrapper never builds a
         // fresh native instance behind the caller's back.
         if (__disposed) {
            throw new System.ObjectDisposedException("CogIPTwoImageSubtractTool");
         }
         // Lazy creation: the first call with __com still null attaches an instance made by the
         // static __factory, and later calls return the stored pointer.
         if (__com == null) {
            this.attachCom(((global::ICogIPTwoImageSubtractTool_Disp*)__factory.CreateInstance()));
         }
         return __com;
      }
      
      #region Constructors
      
      /// <summary>
      /// Deserializing constructor: the base restores its part from info first, then GetComInstance
      /// creates a native instance, and Module1.axz receives that pointer together with the same
      /// info and context.
      /// </summary>
      private unsafe CogIPTwoImageSubtractTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
              base(info, context) {
         // Stays false if the base constructor or axz throws, so the finally block below can tell
         // a failed construction from a successful one.
         bool resultCreated = false;
         try {
            global::Module1.axz(((global::IUnknown*)(GetComInstance())), info, context);
            // Keeps this wrapper reachable until axz has returned, so the object cannot be
            // finalized while the raw pointer taken from it is still in use.
            GC.KeepAlive(this);
            resultCreated = true; // success
         }
         finally {
            // The caller never receives a reference to an object whose constructor threw, so the
            // base part is disposed here before the exception leaves the constructor.
            if (!resultCreated) {
               base.Dispose(true);
            }
         }
      }
      
      /// <summary>
      /// Adds nothing of its own; the native instance is made later, on the first GetComInstance
      /// call, because __com starts out null.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class.")]
      public CogIPTwoImageSubtractTool() {
      }
      
      /// <summary>
      /// Wraps an existing native pointer passed in as impl instead of creating one, using the same
      /// failure pattern as the deserializing constructor: if SetImpl throws, the base is disposed
      /// before the exception escapes.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogIPTwoImageSubtractTool(System.IntPtr impl) {
         bool resultCreated = false;
         try {
            base.SetImpl(impl);
            resultCreated = true; // success
         }
         finally {
            if (!resultCreated) {
               base.Dispose(true);
            }
         }
      }
      
      #endregion
      
      #region Event constants
      
      /// <summary>
      /// The masks start at 32 and each constant shifts it left by one more place, so they use bits
      /// 5 to 13 only. For example, SfRunParams is 32 &lt;&lt; 6 = 2048 and SfRegionB is 32
      /// &lt;&lt; 8 = 8192, and one Changed argument can carry several of them ORed together.
      /// </summary>
      private const long Sf0 = 32;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
      public const long SfLastRunRecordEnable = Sf0;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
      public const long SfLastRunRecordDiagEnable = Sf0 << 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
      public const long SfCurrentRecordEnable = Sf0 << 2;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageA may have changed.")]
      public const long SfInputImageA = Sf0 << 3;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageB may have changed.")]
      public const long SfInputImageB = Sf0 << 4;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
      public const long SfOutputImage = Sf0 << 5;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
      public const long SfRunParams = Sf0 << 6;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RegionA may have changed.")]
      public const long SfRegionA = Sf0 << 7;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RegionB may have changed.")]
      public const long SfRegionB = Sf0 << 8;
      
      #endregion
      
      /// <summary>
      /// Explicit interface member that returns the native pointer as a plain integer. Calling it
      /// forces lazy creation, so it never returns a null pointer for an undisposed object.
      /// </summary>
      [CogDocNone()]
      unsafe nint IDaltaVanInternal.GetImpl() {
         System.IntPtr retVal = (System.IntPtr)GetComInstance();
         return retVal;
      }

      /// <summary>
      /// Shared by all instances of this class; GetComInstance depends on it whenever it has to
      /// build a new native instance.
      /// </summary>
      [CogDocNone()]
      protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      static long forceInit;

      /// <summary>
      /// The raw pointer has no meaning outside this process, so it is left out of field
      /// serialization. Native state travels through GetObjectData and the deserializing
      /// constructor instead.
      /// </summary>
      [NonSerialized()]
      [CogDocNone()]
      protected unsafe global::ICogIPTwoImageSubtractTool_Disp* __com;
      [CogDocNone()]
      protected bool __disposed;
      
      /// <summary>
      /// The base writes its data into info first, then Module1.axy adds native state from the same
      /// pointer to the same info. The deserializing constructor reads them in that same order.
      /// </summary>
      protected unsafe override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         base.GetObjectData(info, context);
         global::Module1.axy(((global::IUnknown*)(GetComInstance())), info, context);
         GC.KeepAlive(this);
      }
      
      [CogDocSummary(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
      protected override object Clone() {
         return new CogIPTwoImageSubtractTool(this);
      }
      
      /// <summary>
      /// Only the native pointer and the new record reach CogComanagedToolUtility; the
      /// currentRecordEnable argument is not passed on.
      /// </summary>
      protected unsafe override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
         System.IntPtr comPointer = (System.IntPtr)GetComInstance();
         CogComanagedToolUtility.CreateCurrentRecord(comPointer, newRecord);
         // As in the constructors, keeps the wrapper alive past the native call that uses its
         // pointer.
         GC.KeepAlive(this);
      }
      
      /// <summary>
      /// Same pattern as InternalCreateCurrentRecord: both enable arguments are ignored here and
      /// only the pointer and record are handed to the utility.
      /// </summary>
      protected unsafe override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
         System.IntPtr comPointer = (System.IntPtr)GetComInstance();
         CogComanagedToolUtility.CreateLastRunRecord(comPointer, newRecord);
         GC.KeepAlive(this);
      }
      
      [CogDocNone()]
      protected override CogToolResultConstants InternalRun(ref string message) {
         return (CogToolResultConstants)(-1);
      }
      
      #region Dispose
      
      /// <summary>
      /// Private step of the disposing path, called only from Dispose(true). It only forwards to
      /// Dispose_y, which the finalizing path calls directly.
      /// </summary>
      [CogDocSummary(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void Dispose_x() {
         this.Dispose_y();
      }
      
      /// <summary>
      /// A_0 is true for an explicit Dispose and false for finalization. Both branches run
      /// Dispose_y and then the matching base.Dispose inside a finally.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
         if (A_0) {
            try {
               this.Dispose_x();
            }
            finally {
               // Runs even when Dispose_x throws, so the base cleanup is never skipped on the
               // explicit-dispose path.
               base.Dispose(true);
            }
         }
         else {
            try {
               this.Dispose_y();
            }
            finally {
               // On the finalizer path, false is passed on to the base, so base cleanup also runs
               // in its non-disposing mode.
               base.Dispose(false);
            }
         }
      }
      
      #endregion
      
      /// <summary>
      /// Lets outside code turn an existing native pointer into a managed wrapper without knowing
      /// the concrete type.
      /// </summary>
      [CogDocNone()]
      protected class CreatorClass : ICogComanagedCreator {
         public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
            // GCHandle.Alloc makes a normal, strong handle, so the new wrapper stays alive for as
            // long as the handle exists. Whoever receives this IntPtr owns the handle and must
            // free it through GCHandle.FromIntPtr(...).Free() to let the wrapper be collected.
            return ((System.IntPtr)(GCHandle.Alloc(new CogIPTwoImageSubtractTool(impl))));
         }
      }
      [CogDocNone()]
      protected static ICogComanagedCreator Creator;
      
   }

   [System.Serializable]   [CogDocSummary("Class containing image average processing run parameters.")]
   [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogImageAverage" +
   "\"]/CONTENT' />")]
   public partial class CogImageAverage : CogObjectBase, IDaltaVanInternal, System.IDisposable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent, System.ICloneable {
      /// <summary>
      /// Same lazy-creation guard as in the tool classes: disposed objects throw, and a null __com
      /// is filled from the factory.
      /// </summary>
      [CogDocNone()]
      internal virtual unsafe global::ICogImageAverage_Disp* GetComInstance() {
         if (__disposed) {
            throw new System.ObjectDisposedException("CogImageAverage");
         }
         if (__com == null) {
            this.attachCom(((global::ICogImageAverage_Disp*)__factory.CreateInstance()));
         }
         return __com;
      }
      
      #region Constructors
      
      /// <summary>
      /// Deserializing constructor reached through ISerializable. It creates the native instance
      /// and passes it with info and context to Module1.axz. Unlike the tool classes, there is no
      /// base-restore step and no cleanup on failure.
      /// </summary>
      private unsafe CogImageAverage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         global::Module1.axz(((global::IUnknown*)(GetComInstance())), info, context);
         GC.KeepAlive(this);
      }
      
      [CogDocSummary("Constructs a new instance of this class.")]
      public CogImageAverage() {
      }
      
      /// <summary>
      /// Wraps an existing native pointer, such as the one CreatorClass receives, instead of making
      /// a new one.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogImageAverage(System.IntPtr impl) {
         base.SetImpl(impl);
      }
      
      #endregion
      
      #region Event constants
      
      /// <summary>
      /// For this parameter class the masks start at bit 0: SfRegionMode = 1,
      /// SfStandardDeviationEnabled = 2, SfNumImages = 4.
      /// </summary>
      private const long Sf0 = 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
      public const long SfRegionMode = Sf0;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by StandardDeviationEnabled may have changed.")]
      public const long SfStandardDeviationEnabled = Sf0 << 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by NumImages may have changed.")]
      public const long SfNumImages = Sf0 << 2;
      
      #endregion
      
      /// <summary>
      /// Returns the native pointer and creates it first if needed.
      /// </summary>
      [CogDocNone()]
      unsafe nint IDaltaVanInternal.GetImpl() {
         System.IntPtr retVal = (System.IntPtr)GetComInstance();
         return retVal;
      }

      [CogDocNone()]
      protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      static long forceInit;

      /// <summary>
      /// Excluded from field serialization, as in the tool classes; state is written by
      /// GetObjectData.
      /// </summary>
      [NonSerialized()]
      [CogDocNone()]
      protected unsafe global::ICogImageAverage_Disp* __com;
      [CogDocNone()]
      protected bool __disposed;

      /// <summary>
      /// Called only from Dispose(true) and forwards to Dispose_y.
      /// </summary>
      [CogDocSummary(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void Dispose_x() {
         this.Dispose_y();
      }
      
      /// <summary>
      /// Explicit ISerializable entry that forwards to the protected virtual overload, so derived
      /// classes can extend serialization by overriding that method.
      /// </summary>
      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         this.GetObjectData(info, context);
      }
      
      /// <summary>
      /// Writes native state into info through Module1.axy, then may clear the changed marker
      /// depending on why the object is being serialized.
      /// </summary>
      protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         global::Module1.axy(((global::IUnknown*)(GetComInstance())), info, context);
         // Only a context whose State includes the Persistence bit clears HasChanged. Saving to a
         // file resets the marker, while a StreamingContextStates.Clone context leaves it as it
         // was.
         if (0 != (context.State & (System.Runtime.Serialization.StreamingContextStates.Persistence))) {
            ((ICogHasChanged)(this)).HasChanged = false;
         }
         // Keeps the wrapper alive until after axy has finished with its pointer.
         GC.KeepAlive(this);
      }
      
      /// <summary>
      /// Explicit ICloneable entry that forwards to the protected virtual Clone, so overrides in
      /// derived classes take effect.
      /// </summary>
      object System.ICloneable.Clone() {
         return this.Clone();
      }
      
      [CogDocSummary(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
         return new CogImageAverage(this);
      }
      
      /// <summary>
      /// A synchronized static method locks on the type, so concurrent first callers still build
      /// just one StateFlagsCollection, which all instances of this class then share.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
         if ((_stateFlags == null)) {
            _stateFlags = new StateFlagsCollection(typeof(CogImageAverage));
         }
         return _stateFlags;
      }
      
      StateFlagsCollection ICogChangedEvent.StateFlags {
         get {
            return getStateFlags();
         }
      }
      
      /// <summary>
      /// Built lazily by getStateFlags from typeof(CogImageAverage) and never rebuilt once set.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      
      /// <summary>
      /// Backing delegate for Changed. It is null while no handlers are attached.
      /// </summary>
      private CogChangedEventHandler _ChangedEventHandler;
      
      /// <summary>
      /// Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
      /// calls cannot lose each other's Combine or Remove result.
      /// </summary>
      [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            _ChangedEventHandler = ((CogChangedEventHandler)(System.Delegate.Combine(_ChangedEventHandler, value)));
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            _ChangedEventHandler = ((CogChangedEventHandler)(System.Delegate.Remove(_ChangedEventHandler, value)));
         }
      }
      
      /// <summary>
      /// Raises Changed with the sender and arguments passed in; nothing happens if no handlers are
      /// attached.
      /// </summary>
      [SpecialName()]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
         CogChangedEventHandler handler;
         // Copying the field to a local first means a concurrent remove that sets it to null
         // between the check and the call cannot cause a NullReferenceException.
         handler = _ChangedEventHandler;
         if ((handler != null)) {
            handler(value0, value1);
         }
      }
      
      /// <summary>
      /// A_0 is true for an explicit Dispose and false when called from finalization; only the
      /// false branch wraps its work in try/finally.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
         if (A_0) {
            this.Dispose_x();
         }
         else {
            // Dispose_y runs first, and base.Finalize in the finally runs whether or not it
            // throws.
            try {
               this.Dispose_y();
            }
            finally {
               base.Finalize();
            }
         }
      }
      
      /// <summary>
      /// Public disposal entry: runs the disposing path.
      /// </summary>
      public void Dispose() {
         Dispose(true);
         // After the explicit dispose, tells the runtime not to call the finalizer, so the
         // finalizing path is not run a second time.
         System.GC.SuppressFinalize(this);
      }
      
      /// <summary>
      /// Wraps an existing native pointer in a new CogImageAverage. The returned IntPtr is a strong
      /// GCHandle that its receiver must free.
      /// </summary>
      [CogDocNone()]
      protected class CreatorClass : ICogComanagedCreator {
         public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
            return ((System.IntPtr)(GCHandle.Alloc(new CogImageAverage(impl))));
         }
      }
      [CogDocNone()]
      protected static ICogComanagedCreator Creator;
      
   }

   [System.Serializable]   [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogImageAverageTool" +
   "\"]/CONTENT' />")]
   [CogDocSummary("Tool which performs image averaging.")]
   [global::System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.CogImageAverageEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
   [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
   [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "AverageImage", "AverageImage")]
   public partial class CogImageAverageTool : CogToolBase, IDaltaVanInternal, System.IDisposable {
      /// <summary>
      /// Lazy-creation guard for the averaging tool, built the same way as in the other classes.
      /// </summary>
      [CogDocNone()]
      internal virtual unsafe global::ICogImageAverageTool_Disp* GetComInstance() {
         if (__disposed) {
            throw new System.ObjectDisposedException("CogImageAverageTool");
         }
         if (__com == null) {
            this.attachCom(((global::ICogImageAverageTool_Disp*)__factory.CreateInstance()));
         }
         return __com;
      }
      
      #region Constructors
      
      /// <summary>
      /// Deserializing constructor: base restore first, then Module1.axz on a newly created native
      /// instance. If either throws, the base is disposed.
      /// </summary>
      private unsafe CogImageAverageTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
              base(info, context) {
         bool resultCreated = false;
         try {
            global::Module1.axz(((global::IUnknown*)(GetComInstance())), info, context);
            GC.KeepAlive(this);
            resultCreated = true; // success
         }
         finally {
            // Disposes the base only on the failure path, because a half-built object is never
            // returned to the caller.
            if (!resultCreated) {
               base.Dispose(true);
            }
         }
      }
      
      [CogDocSummary("Constructs a new instance of this class.")]
      public CogImageAverageTool() {
      }
      
      /// <summary>
      /// Wraps an existing native pointer, with the same dispose-on-failure pattern as the
      /// deserializing constructor.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogImageAverageTool(System.IntPtr impl) {
         bool resultCreated = false;
         try {
            base.SetImpl(impl);
            resultCreated = true; // success
         }
         finally {
            if (!resultCreated) {
               base.Dispose(true);
            }
         }
      }
      
      #endregion
      
      #region Event constants
      
      /// <summary>
      /// These tool masks start at 32, as in the subtract tool, so they use bits 5 to 12.
      /// SfAverageImage is 32 &lt;&lt; 6 = 2048 and SfStandardDeviationImage is 32 &lt;&lt; 7 =
      /// 4096.
      /// </summary>
      private const long Sf0 = 32;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
      public const long SfLastRunRecordEnable = Sf0;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
      public const long SfLastRunRecordDiagEnable = Sf0 << 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
      public const long SfCurrentRecordEnable = Sf0 << 2;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
      public const long SfInputImage = Sf0 << 3;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
      public const long SfRegion = Sf0 << 4;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
      public const long SfRunParams = Sf0 << 5;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AverageImage may have changed.")]
      public const long SfAverageImage = Sf0 << 6;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by StandardDeviationImage may have changed.")]
      public const long SfStandardDeviationImage = Sf0 << 7;
      
      #endregion
      
      /// <summary>
      /// Returns the native pointer and creates it if needed.
      /// </summary>
      [CogDocNone()]
      unsafe nint IDaltaVanInternal.GetImpl() {
         System.IntPtr retVal = (System.IntPtr)GetComInstance();
         return retVal;
      }

      [CogDocNone()]
      protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      static long forceInit;

      /// <summary>
      /// The raw pointer is excluded from field serialization; its state is carried by
      /// GetObjectData.
      /// </summary>
      [NonSerialized()]
      [CogDocNone()]
      protected unsafe global::ICogImageAverageTool_Disp* __com;
      [CogDocNone()]
      protected bool __disposed;
      
      /// <summary>
      /// Base data is written before the native data from Module1.axy, matching the read order in
      /// the deserializing constructor.
      /// </summary>
      protected unsafe override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         base.GetObjectData(info, context);
         global::Module1.axy(((global::IUnknown*)(GetComInstance())), info, context);
         GC.KeepAlive(this);
      }
      
      [CogDocSummary(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
      protected override object Clone() {
         return new CogImageAverageTool(this);
      }
      
      /// <summary>
      /// Forwards only the pointer and the record to the utility; the enable argument is not used.
      /// </summary>
      protected unsafe override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
         System.IntPtr comPointer = (System.IntPtr)GetComInstance();
         CogComanagedToolUtility.CreateCurrentRecord(comPointer, newRecord);
         GC.KeepAlive(this);
      }
      
      /// <summary>
      /// Both enable arguments are ignored; the utility receives the pointer and the record.
      /// </summary>
      protected unsafe override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
         System.IntPtr comPointer = (System.IntPtr)GetComInstance();
         CogComanagedToolUtility.CreateLastRunRecord(comPointer, newRecord);
         GC.KeepAlive(this);
      }
      
      [CogDocNone()]
      protected override CogToolResultConstants InternalRun(ref string message) {
         return (CogToolResultConstants)(-1);
      }
      
      #region Dispose
      
      [CogDocSummary(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void Dispose_x() {
         this.Dispose_y();
      }
      
      /// <summary>
      /// Explicit dispose calls Dispose_x and then base.Dispose(true); finalization calls Dispose_y
      /// and then base.Dispose(false). Each base call sits in a finally so it runs even if the step
      /// before it throws.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
         if (A_0) {
            try {
               this.Dispose_x();
            }
            finally {
               base.Dispose(true);
            }
         }
         else {
            try {
               this.Dispose_y();
            }
            finally {
               base.Dispose(false);
            }
         }
      }
      
      #endregion
      
      /// <summary>
      /// Wraps an existing native pointer in a new CogImageAverageTool and returns a strong
      /// GCHandle as an IntPtr. The caller owns that handle and must free it.
      /// </summary>
      [CogDocNone()]
      protected class CreatorClass : ICogComanagedCreator {
         public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
            return ((System.IntPtr)(GCHandle.Alloc(new CogImageAverageTool(impl))));
         }
      }
      [CogDocNone()]
      protected static ICogComanagedCreator Creator;
      
   }

   [System.Serializable]   [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogImageShar" +
   "pness\"]/CONTENT' />")]
   [CogDocSummary("Class containing image Sharpness processing run parameters.")]
   public partial class CogImageSharpness : CogObjectBase, IDaltaVanInternal, System.IDisposable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent, System.ICloneable {
      /// <summary>
      /// Lazy-creation guard for the sharpness parameter object, the same pattern as in the other
      /// classes.
      /// </summary>
      [CogDocNone()]
      internal virtual unsafe global::ICogImageSharpness_Disp* GetComInstance() {
         if (__disposed) {
            throw new System.ObjectDisposedException("CogImageSharpness");
         }
         if (__com == null) {
            this.attachCom(((global::ICogImageSharpness_Disp*)__factory.CreateInstance()));
         }
         return __com;
      }
      
      #region Constructors
      
      /// <summary>
      /// Deserializing constructor: creates the native instance and passes it with info and context
      /// to Module1.axz, with no cleanup on failure.
      /// </summary>
      private unsafe CogImageSharpness(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         global::Module1.axz(((global::IUnknown*)(GetComInstance())), info, context);
         GC.KeepAlive(this);
      }
      
      [CogDocSummary("Constructs a new instance of this class.")]
      public CogImageSharpness() {
      }
      
      /// <summary>
      /// Wraps an existing native pointer instead of creating one.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogImageSharpness(System.IntPtr impl) {
         base.SetImpl(impl);
      }
      
      #endregion
      
      #region Event constants
      
      /// <summary>
      /// These masks start at bit 0, so SfMode = 1 and SfGradientEnergyLowPassSmoothing is 1
      /// &lt;&lt; 6 = 64; seven bits are used in all.
      /// </summary>
      private const long Sf0 = 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Mode may have changed.")]
      public const long SfMode = Sf0;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AbsDiffDistanceX may have changed.")]
      public const long SfAbsDiffDistanceX = Sf0 << 1;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AbsDiffDistanceY may have changed.")]
      public const long SfAbsDiffDistanceY = Sf0 << 2;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by BandPassMaxFrequency may have changed.")]
      public const long SfBandPassMaxFrequency = Sf0 << 3;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by BandPassMinFrequency may have changed.")]
      public const long SfBandPassMinFrequency = Sf0 << 4;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by AutoCorrelationNoiseLevel may have changed.")]
      public const long SfAutoCorrelationNoiseLevel = Sf0 << 5;
      [CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by GradientEnergyLowPassSmoothing may have changed.")]
      public const long SfGradientEnergyLowPassSmoothing = Sf0 << 6;
      
      #endregion
      
      /// <summary>
      /// Returns the native pointer and creates it first if needed.
      /// </summary>
      [CogDocNone()]
      unsafe nint IDaltaVanInternal.GetImpl() {
         System.IntPtr retVal = (System.IntPtr)GetComInstance();
         return retVal;
      }

      [CogDocNone()]
      protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      static long forceInit;

      [NonSerialized()]
      [CogDocNone()]
      protected unsafe global::ICogImageSharpness_Disp* __com;
      [CogDocNone()]
      protected bool __disposed;

      [CogDocSummary(@"Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void Dispose_x() {
         this.Dispose_y();
      }
      
      /// <summary>
      /// Explicit ISerializable entry; overriding the virtual overload is how derived classes take
      /// part in serialization.
      /// </summary>
      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         this.GetObjectData(info, context);
      }
      
      /// <summary>
      /// Module1.axy writes the native state first, so HasChanged is reset only after a successful
      /// write.
      /// </summary>
      protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
         global::Module1.axy(((global::IUnknown*)(GetComInstance())), info, context);
         // The Persistence bit decides whether the changed marker is cleared; other contexts, such
         // as cloning, leave it set.
         if (0 != (context.State & (System.Runtime.Serialization.StreamingContextStates.Persistence))) {
            ((ICogHasChanged)(this)).HasChanged = false;
         }
         GC.KeepAlive(this);
      }
      
      /// <summary>
      /// Routes ICloneable.Clone through the protected virtual Clone.
      /// </summary>
      object System.ICloneable.Clone() {
         return this.Clone();
      }
      
      [CogDocSummary(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
         return new CogImageSharpness(this);
      }
      
      /// <summary>
      /// Locks on the type, so the shared StateFlagsCollection is built only once even when the
      /// first calls come from several threads at the same time.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
         if ((_stateFlags == null)) {
            _stateFlags = new StateFlagsCollection(typeof(CogImageSharpness));
         }
         return _stateFlags;
      }
      
      StateFlagsCollection ICogChangedEvent.StateFlags {
         get {
            return getStateFlags();
         }
      }
      
      private static StateFlagsCollection _stateFlags;
      
      /// <summary>
      /// Null until the first handler is added through Changed.
      /// </summary>
      private CogChangedEventHandler _ChangedEventHandler;
      
      /// <summary>
      /// Each accessor is synchronized on the instance, so concurrent Combine and Remove calls are
      /// applied one after another.
      /// </summary>
      [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            _ChangedEventHandler = ((CogChangedEventHandler)(System.Delegate.Combine(_ChangedEventHandler, value)));
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            _ChangedEventHandler = ((CogChangedEventHandler)(System.Delegate.Remove(_ChangedEventHandler, value)));
         }
      }
      
      /// <summary>
      /// Reads the handler once into a local before checking it, so an unsubscribe on another
      /// thread cannot null it between the check and the call.
      /// </summary>
      [SpecialName()]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
         CogChangedEventHandler handler;
         handler = _ChangedEventHandler;
         if ((handler != null)) {
            handler(value0, value1);
         }
      }
      
      /// <summary>
      /// The true path calls only Dispose_x. The false path calls Dispose_y and then base.Finalize
      /// in a finally block.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
         if (A_0) {
            this.Dispose_x();
         }
         else {
            try {
               this.Dispose_y();
            }
            finally {
               base.Finalize();
            }
         }
      }
      
      /// <summary>
      /// Runs the disposing path, then suppresses finalization so the finalizing branch does not
      /// run afterwards.
      /// </summary>
      public void Dispose() {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
      
      [CogDocNone()]
      protected class CreatorClass : ICogComanagedCreator {
         /// <summary>
         /// The new wrapper is kept alive by the strong GCHandle returned here until its receiver
         /// frees the handle.
         /// </summary>
         public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
            return ((System.IntPtr)(GCHandle.Alloc(new CogImageSharpness(impl))));
         }
      }
      [CogDocNone()]
      protected static ICogComanagedCreator Creator;
      
   }
}
