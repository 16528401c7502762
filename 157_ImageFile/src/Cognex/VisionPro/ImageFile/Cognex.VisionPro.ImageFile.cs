/*
 * Wraps three native image-file objects in managed classes that follow one pattern: a general
 * image file that also acts as a collection, and providers for .bmp and .cdb/.idb files. Each
 * wrapper holds a raw native interface pointer that GetComPointer creates on first use from a
 * class-wide factory, and refuses to hand out after disposal. The members here reach the native
 * object only through that method. Binary serialization skips the pointer field and streams native
 * state through ComSerialization instead, clearing the change flag when the save is for
 * persistence. State changes are reported through a Changed event whose args carry Sf bit flags,
 * and both disposal paths end in DisposeUnmanaged.
 */
namespace Cognex.VisionPro.ImageFile {
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC/*' />
    [CogDocSummaryAttribute("Object supporting access to image files.")]
    [CogDocRemarksAttribute("<include file='CognexImageFile.merged.xml' path='//interface[@name=\"ICogImageFile\"]/CONTENT' />")]
    [System.SerializableAttribute()]
    public partial class CogImageFile : CogObjectBase, IDaltaVanInternal, IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent, System.Collections.ICollection {
      /// <summary>
      /// Factory shared by every CogImageFile; GetComPointer asks it for a native object whenever
      /// an instance has none.
      /// </summary>
      [CogDocNoneAttribute()]
      protected unsafe static ccComFactory __factory;
      /// <summary>
      /// Raw pointer to this instance's native object, null until GetComPointer first runs. It is
      /// NonSerialized because a pointer means nothing in another process, so native state travels
      /// through GetObjectData and the serialization constructor instead.
      /// </summary>
      [CogDocNoneAttribute()]
      [NonSerialized()]
      protected unsafe ICogImageFile_Disp* __com;
      /// <summary>
      /// Once true, GetComPointer throws ObjectDisposedException, so no member that goes through it
      /// can touch the native object after disposal.
      /// </summary>
      [CogDocNoneAttribute()]
      protected bool __disposed;
      /// <summary>
      /// Static creator hook typed as ICogComanagedCreator; CreatorClass below is this class's
      /// implementation of that interface.
      /// </summary>
      [CogDocNoneAttribute()]
      protected static ICogComanagedCreator Creator;
      
      /// <summary>
      /// Backing delegate for Changed; the add and remove accessors replace it under a lock, and
      /// raise_Changed reads a snapshot of it.
      /// </summary>
      private CogChangedEventHandler changedHandlers;
      
      /// <summary>
      /// Single gate to the native object. It checks disposal first, so a disposed wrapper never
      /// quietly receives a fresh native object. On the first call it creates and attaches a native
      /// object through the shared factory, so a default-constructed wrapper costs nothing until
      /// used. Later calls return the same pointer.
      /// </summary>
      [CogDocNoneAttribute()]
      internal virtual unsafe ICogImageFile_Disp* GetComPointer() {
        if (__disposed) {
          throw new System.ObjectDisposedException("CogImageFile");
        }
        if (__com == null) {
          this.attachCom(((ICogImageFile_Disp*)(__factory.CreateInstance())));
        }
        return __com;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.CogImageFile"]/*' />
      private unsafe CogImageFile(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // __com is not serialized, so GetComPointer creates a fresh native object here, and
        // ReadObject then fills it from the stream.
        ComSerialization.ReadObject(((IUnknown*)(GetComPointer())), info, context);
        // Keeps this wrapper reachable until the native read returns, because after GetComPointer
        // only the raw pointer is in use and the collector could otherwise treat the wrapper as
        // dead mid-call.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.CogImageFile"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogImageFile() : 
              base() {
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.CogImageFile_System.IntPtr"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogImageFile(System.IntPtr impl) {
        // Adopts a native object supplied by the caller through SetImpl instead of going through
        // the factory; CreatorClass builds wrappers with this overload.
        this.SetImpl(impl);
      }
      
      /// <summary>
      /// Returns the native pointer as an IntPtr through GetComPointer. Asking a new wrapper
      /// creates its native object, and asking a disposed one throws.
      /// </summary>
      [CogDocNoneAttribute()]
      unsafe  System.IntPtr IDaltaVanInternal.GetImpl() {
        IntPtr value0 = ((IntPtr)(GetComPointer()));
        return value0;
      }
      
      /// <summary>
      /// Has no managed work of its own and only forwards to DisposeUnmanaged, so Dispose(true) and
      /// Dispose(false) release the same resources.
      /// </summary>
      [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void DisposeManaged() {
        this.DisposeUnmanaged();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Explicit ISerializable entry point that forwards to the protected virtual overload, so a
        // subclass override takes effect.
        this.GetObjectData(info, context);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Streams the native object's state into info, creating a native object first if this
        // wrapper never had one.
        ComSerialization.WriteObject(((IUnknown*)(GetComPointer())), info, context);
        // Only a persistence context clears HasChanged. With StreamingContextStates.All (255), 255
        // & Persistence (8) gives 8, so the flag resets because the object has been saved. A Clone
        // context (64) gives 64 & 8 = 0 and leaves the flag alone.
        if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
          ((ICogHasChanged)(this)).HasChanged = false;
        }
        // Holds the wrapper alive until WriteObject and the flag update are done with the raw
        // pointer.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.System.ICloneable.Clone"]/*' />
      object System.ICloneable.Clone() {
        // Routes ICloneable through the protected virtual Clone, so a derived class's override is
        // the one that runs.
        return this.Clone();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.Clone"]/*' />
      [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
        // Copies through the constructor overload that takes an existing instance. A derived class
        // that does not override Clone gets back a plain CogImageFile, not its own type.
        return new CogImageFile(this);
      }
      
      /// <summary>
      /// Builds this type's StateFlagsCollection once and caches it in the static field.
      /// Synchronized on a static method locks on the type, so two threads racing on the first call
      /// cannot build two collections. Every instance shares the result.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
        if ((_stateFlags == null)) {
          _stateFlags = new StateFlagsCollection(typeof(Cognex.VisionPro.ImageFile.CogImageFile));
        }
        return _stateFlags;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.Cognex.VisionPro.Implementation.ICogChangedEvent.StateFlags"]/*' />
      StateFlagsCollection ICogChangedEvent.StateFlags {
        get {
          // Returns the shared per-type collection, not anything held per instance.
          return getStateFlags();
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.IsSynchronized"]/*' />
      [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
      public virtual bool IsSynchronized {
        // Always false, so callers that need consistency across several reads must lock SyncRoot
        // themselves.
        [return: MarshalAs(UnmanagedType.U1)]
        get {
          return false;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.SyncRoot"]/*' />
      [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
      public virtual object SyncRoot {
        // The instance itself is the lock object. It is the same object the Synchronized add and
        // remove accessors of Changed lock on, so locking SyncRoot also blocks subscription
        // changes.
        get {
          return this;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.CopyTo(System.Array,System.Int32)"]/*' />
      [CogDocParamAttribute("array", "The array into which to copy.")]
      [CogDocParamAttribute("index", "The index from which to start copying.")]
      [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
      public virtual void CopyTo(Array array, int index) {
        // All checks run before the first element is written, so a call that fails on a null
        // array, a negative index or a size mismatch leaves the array unchanged.
        if ((array == null)) {
          throw new ArgumentNullException();
        }
        if ((index < 0)) {
          throw new ArgumentOutOfRangeException();
        }
        int i;
        // Count is read once, so the fit check and the loop bound use the same value.
        int c = this.Count;
        // Accepts only one-dimensional arrays with room for every item from index onward. Example:
        // Count 3 and index 2 need a length of at least 5 and fill slots 2, 3 and 4, while a
        // length-4 array throws ArgumentException. With Count 0, index may equal the array length
        // and nothing is copied.
        if (((array.Rank <= 1) 
                    && ((c + index) <= array.GetLength(0)))) {
          for (i = 0; (i < c); i = (i + 1)) {
            // Each item arrives as object through the indexer, so SetValue throws if the array's
            // element type cannot hold it.
            array.SetValue(_getObjectItem(i), (i + index));
          }
        }
        else {
          throw new ArgumentException();
        }
      }
      
      /// <summary>
      /// Gives CopyTo an object-typed view of this class's indexer.
      /// </summary>
      private object _getObjectItem(int index) {
        return this[index];
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.Changed"]/*' />
      [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
        // Synchronized locks this instance, so concurrent subscribe and unsubscribe calls cannot
        // lose each other's updates to the combined delegate.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Combine(this.changedHandlers, value)));
        }
        // Removing a handler that was never added leaves the list as it was. Removing the last
        // handler leaves null, which raise_Changed checks for.
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Remove(this.changedHandlers, value)));
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.raise_Changed(System.Object,Cognex.VisionPro.CogChangedEventArgs)"]/*' />
      [SpecialName()]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
        // Takes a local copy before the null check, so a handler removed on another thread between
        // the check and the call cannot cause a NullReferenceException. The sender is whatever
        // value0 the caller passes, and handlers run synchronously on the raising thread.
        CogChangedEventHandler handler = this.changedHandlers;
        if ((handler != null)) {
          handler(value0, value1);
        }
      }
      
      /// <summary>
      /// The disposing flag only chooses the route; both routes reach DisposeUnmanaged because
      /// DisposeManaged forwards there.
      /// </summary>
      [HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        if (disposing) {
          this.DisposeManaged();
        }
        else {
          this.DisposeUnmanaged();
        }
      }
      
      /// <summary>
      /// Sealed, so subclasses extend disposal through Dispose(bool). GC.SuppressFinalize afterward
      /// keeps the finalizer from releasing the same resources a second time.
      /// </summary>
      public sealed override void Dispose() {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }
      
      /// <summary>
      /// Turns a native pointer into a managed wrapper through the IntPtr constructor and returns a
      /// normal GCHandle to it as an IntPtr. That handle keeps the wrapper alive until whoever
      /// receives it frees the handle, so the receiver owns it.
      /// </summary>
      [CogDocNoneAttribute()]
      protected class CreatorClass : ICogComanagedCreator {
        
        public virtual IntPtr CreateInstance(IntPtr impl) {
          return ((IntPtr)(GCHandle.Alloc(new CogImageFile(impl))));
        }
      }
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.SfCount"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
      public const long SfCount = 1L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.SfFileName"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed.")]
      public const long SfFileName = 2L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.SfOpenMode"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed.")]
      public const long SfOpenMode = 4L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFile"]/CLASSDOC[@name="CogImageFile.SfProvider"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Provider may have changed.")]
      public const long SfProvider = 8L;
      
      /// <summary>
      /// Equals SfCount (1) in this class. The public Sf flags are distinct powers of two, so one
      /// Changed args value can combine several; for example, SfCount | SfFileName = 3.
      /// </summary>
      private const long Sf0 = 1L;
      
      /// <summary>
      /// Cache filled on demand by getStateFlags; read it through that method so the type lock
      /// applies to the first build.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      
      private static long forceInit;
    }
    /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC/*' />
    [CogDocSummaryAttribute("Object supporting access to .bmp files.")]
    [CogDocRemarksAttribute("<include file='CognexImageFile.merged.xml' path='//interface[@name=\"ICogImageFileBMP\"]/CONTENT' />")]
    [System.SerializableAttribute()]
    public partial class CogImageFileBMP : CogObjectBase, IDaltaVanInternal, IDisposable, ICogImageFileProvider, System.ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent {
      /// <summary>
      /// Factory shared by all CogImageFileBMP instances, used by GetComPointer to create a missing
      /// native object.
      /// </summary>
      [CogDocNoneAttribute()]
      protected unsafe static ccComFactory __factory;
      /// <summary>
      /// Native pointer, excluded from serialization for the same reason as in CogImageFile; state
      /// is carried by GetObjectData instead.
      /// </summary>
      [CogDocNoneAttribute()]
      [NonSerialized()]
      protected unsafe ICogImageFileBMP_Disp* __com;
      /// <summary>
      /// Makes GetComPointer throw ObjectDisposedException once set.
      /// </summary>
      [CogDocNoneAttribute()]
      protected bool __disposed;
      /// <summary>
      /// Static ICogComanagedCreator hook; CreatorClass below implements the interface for this
      /// type.
      /// </summary>
      [CogDocNoneAttribute()]
      protected static ICogComanagedCreator Creator;
      
      /// <summary>
      /// Delegate list behind Changed, replaced under the instance lock by add and remove.
      /// </summary>
      private CogChangedEventHandler changedHandlers;
      
      /// <summary>
      /// Same gate as in CogImageFile, typed for the BMP interface: it rejects disposed instances,
      /// attaches a factory-made native object on first use, and returns that same pointer
      /// afterward.
      /// </summary>
      [CogDocNoneAttribute()]
      internal virtual unsafe ICogImageFileBMP_Disp* GetComPointer() {
        if (__disposed) {
          throw new System.ObjectDisposedException("CogImageFileBMP");
        }
        if (__com == null) {
          this.attachCom(((ICogImageFileBMP_Disp*)(__factory.CreateInstance())));
        }
        return __com;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.CogImageFileBMP"]/*' />
      private unsafe CogImageFileBMP(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Restores state into a native object that GetComPointer creates at this point, since the
        // pointer itself was never written.
        ComSerialization.ReadObject(((IUnknown*)(GetComPointer())), info, context);
        // Keeps the wrapper alive until ReadObject has finished with the raw pointer.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.CogImageFileBMP"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogImageFileBMP() : 
              base() {
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.CogImageFileBMP_System.IntPtr"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogImageFileBMP(System.IntPtr impl) {
        // Takes over an existing native object through SetImpl; this is the overload CreatorClass
        // calls.
        this.SetImpl(impl);
      }
      
      /// <summary>
      /// Going through GetComPointer means this can create the native object or throw after
      /// disposal.
      /// </summary>
      [CogDocNoneAttribute()]
      unsafe  System.IntPtr IDaltaVanInternal.GetImpl() {
        IntPtr value0 = ((IntPtr)(GetComPointer()));
        return value0;
      }
      
      /// <summary>
      /// Forwards straight to DisposeUnmanaged, so both disposal routes do identical work.
      /// </summary>
      [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void DisposeManaged() {
        this.DisposeUnmanaged();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.IsSynchronized"]/*' />
      [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
      public virtual bool IsSynchronized {
        // Reports false, so callers must take SyncRoot themselves for multi-step access.
        [return: MarshalAs(UnmanagedType.U1)]
        get {
          return false;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SyncRoot"]/*' />
      [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
      public virtual object SyncRoot {
        // Returns this, which is also the lock taken by the Synchronized Changed accessors.
        get {
          return this;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.CopyTo(System.Array,System.Int32)"]/*' />
      [CogDocParamAttribute("array", "The array into which to copy.")]
      [CogDocParamAttribute("index", "The index from which to start copying.")]
      [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
      public virtual void CopyTo(Array array, int index) {
        // Null and negative-index checks run before Count is read or anything is written.
        if ((array == null)) {
          throw new ArgumentNullException();
        }
        if ((index < 0)) {
          throw new ArgumentOutOfRangeException();
        }
        int i;
        // A single read of Count drives both the size check and the loop.
        int c = this.Count;
        // Only single-dimension arrays with Count + index ≤ length pass. Example: Count 2 at index
        // 1 needs length 3 or more and fills slots 1 and 2.
        if (((array.Rank <= 1) 
                    && ((c + index) <= array.GetLength(0)))) {
          for (i = 0; (i < c); i = (i + 1)) {
            // Copies items in index order, each boxed as object from the indexer.
            array.SetValue(_getObjectItem(i), (i + index));
          }
        }
        else {
          throw new ArgumentException();
        }
      }
      
      /// <summary>
      /// Object-typed access to the indexer for CopyTo.
      /// </summary>
      private object _getObjectItem(int index) {
        return this[index];
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Forwards to the virtual overload so subclasses can change what is serialized.
        this.GetObjectData(info, context);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Writes native state, creating the native object first if none exists.
        ComSerialization.WriteObject(((IUnknown*)(GetComPointer())), info, context);
        // A save whose context includes the Persistence bit marks the object unchanged; other
        // contexts such as Clone or CrossAppDomain keep HasChanged as it was.
        if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
          ((ICogHasChanged)(this)).HasChanged = false;
        }
        // Keeps this wrapper reachable through the end of the native write.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.System.ICloneable.Clone"]/*' />
      object System.ICloneable.Clone() {
        // ICloneable goes through the virtual Clone so overrides apply.
        return this.Clone();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.Clone"]/*' />
      [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
        // Always constructs exactly a CogImageFileBMP from this instance, whatever the runtime
        // type of this.
        return new CogImageFileBMP(this);
      }
      
      /// <summary>
      /// Lazily builds the per-type flag collection under the type lock, so it is created only once
      /// even with concurrent first calls.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
        if ((_stateFlags == null)) {
          _stateFlags = new StateFlagsCollection(typeof(Cognex.VisionPro.ImageFile.CogImageFileBMP));
        }
        return _stateFlags;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.Cognex.VisionPro.Implementation.ICogChangedEvent.StateFlags"]/*' />
      StateFlagsCollection ICogChangedEvent.StateFlags {
        get {
          // Shared collection for the type, not per instance.
          return getStateFlags();
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.Changed"]/*' />
      [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
        // Instance lock keeps concurrent Combine calls from dropping a subscriber.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Combine(this.changedHandlers, value)));
        }
        // Delegate.Remove leaves null after the last handler goes, which raise_Changed tests for.
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Remove(this.changedHandlers, value)));
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.raise_Changed(System.Object,Cognex.VisionPro.CogChangedEventArgs)"]/*' />
      [SpecialName()]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
        // The snapshot keeps a concurrent unsubscribe from nulling the delegate between the test
        // and the call.
        CogChangedEventHandler handler = this.changedHandlers;
        if ((handler != null)) {
          handler(value0, value1);
        }
      }
      
      /// <summary>
      /// Either value of disposing ends in DisposeUnmanaged.
      /// </summary>
      [HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        if (disposing) {
          this.DisposeManaged();
        }
        else {
          this.DisposeUnmanaged();
        }
      }
      
      /// <summary>
      /// Runs Dispose(true), then suppresses finalization so release does not happen twice.
      /// </summary>
      public sealed override void Dispose() {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }
      
      /// <summary>
      /// Wraps a native pointer in a new CogImageFileBMP and returns a GCHandle to it as an IntPtr.
      /// The handle pins the wrapper's lifetime until the receiver frees it.
      /// </summary>
      [CogDocNoneAttribute()]
      protected class CreatorClass : ICogComanagedCreator {
        
        public virtual IntPtr CreateInstance(IntPtr impl) {
          return ((IntPtr)(GCHandle.Alloc(new CogImageFileBMP(impl))));
        }
      }
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SfCount"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
      public const long SfCount = 1L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SfFileName"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed.")]
      public const long SfFileName = 2L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SfOpenMode"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed.")]
      public const long SfOpenMode = 4L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SfXPelsPerMeter"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by XPelsPerMeter may have changed.")]
      public const long SfXPelsPerMeter = 8L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileBMP"]/CLASSDOC[@name="CogImageFileBMP.SfYPelsPerMeter"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by YPelsPerMeter may have changed.")]
      public const long SfYPelsPerMeter = 16L;
      
      /// <summary>
      /// Equals SfXPelsPerMeter (8) here. Flags combine bitwise in Changed args; for example,
      /// SfXPelsPerMeter | SfYPelsPerMeter = 24.
      /// </summary>
      private const long Sf0 = 8L;
      
      /// <summary>
      /// Filled only by getStateFlags under its lock.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      
      private static long forceInit;
    }
    /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC/*' />
    [CogDocSummaryAttribute("Object supporting access to .cdb /.idb files.")]
    [CogDocRemarksAttribute("<include file='CognexImageFile.merged.xml' path='//interface[@name=\"ICogImageFileCDB\"]/CONTENT' />")]
    [System.SerializableAttribute()]
    public partial class CogImageFileCDB : CogObjectBase, IDaltaVanInternal, IDisposable, ICogImageFileProvider, System.ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent {
      /// <summary>
      /// Factory shared across CogImageFileCDB instances for creating native objects on demand.
      /// </summary>
      [CogDocNoneAttribute()]
      protected unsafe static ccComFactory __factory;
      /// <summary>
      /// Native pointer, never serialized; a deserialized wrapper gets a new native object filled
      /// from the stream.
      /// </summary>
      [CogDocNoneAttribute()]
      [NonSerialized()]
      protected unsafe ICogImageFileCDB_Disp* __com;
      /// <summary>
      /// Checked first in GetComPointer, which throws ObjectDisposedException once this is set.
      /// </summary>
      [CogDocNoneAttribute()]
      protected bool __disposed;
      /// <summary>
      /// Static creator hook; CreatorClass below implements ICogComanagedCreator for this type.
      /// </summary>
      [CogDocNoneAttribute()]
      protected static ICogComanagedCreator Creator;
      
      /// <summary>
      /// Delegate list behind Changed, guarded by the instance lock on add and remove.
      /// </summary>
      private CogChangedEventHandler changedHandlers;
      
      /// <summary>
      /// Gate for the CDB interface: it throws after disposal, creates and attaches a native object
      /// on first call, and returns the same pointer on later calls.
      /// </summary>
      [CogDocNoneAttribute()]
      internal virtual unsafe ICogImageFileCDB_Disp* GetComPointer() {
        if (__disposed) {
          throw new System.ObjectDisposedException("CogImageFileCDB");
        }
        if (__com == null) {
          this.attachCom(((ICogImageFileCDB_Disp*)(__factory.CreateInstance())));
        }
        return __com;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.CogImageFileCDB"]/*' />
      private unsafe CogImageFileCDB(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // The native object is created here by GetComPointer, then populated from info.
        ComSerialization.ReadObject(((IUnknown*)(GetComPointer())), info, context);
        // Prevents the wrapper from being collected while ReadObject still uses the raw pointer.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.CogImageFileCDB"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogImageFileCDB() : 
              base() {
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.CogImageFileCDB_System.IntPtr"]/*' />
      [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogImageFileCDB(System.IntPtr impl) {
        // Wraps a caller-supplied native object through SetImpl; used by CreatorClass.
        this.SetImpl(impl);
      }
      
      /// <summary>
      /// Goes through GetComPointer, so it can create the native object or throw after disposal.
      /// </summary>
      [CogDocNoneAttribute()]
      unsafe  System.IntPtr IDaltaVanInternal.GetImpl() {
        IntPtr value0 = ((IntPtr)(GetComPointer()));
        return value0;
      }
      
      /// <summary>
      /// Only forwards to DisposeUnmanaged, so both disposal routes release the same resources.
      /// </summary>
      [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void DisposeManaged() {
        this.DisposeUnmanaged();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.IsSynchronized"]/*' />
      [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
      public virtual bool IsSynchronized {
        // False, so callers do their own locking through SyncRoot.
        [return: MarshalAs(UnmanagedType.U1)]
        get {
          return false;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.SyncRoot"]/*' />
      [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
      public virtual object SyncRoot {
        // The instance is the lock, shared with the Synchronized Changed accessors.
        get {
          return this;
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.CopyTo(System.Array,System.Int32)"]/*' />
      [CogDocParamAttribute("array", "The array into which to copy.")]
      [CogDocParamAttribute("index", "The index from which to start copying.")]
      [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
      public virtual void CopyTo(Array array, int index) {
        // Argument checks come first, so bad input throws before anything is written.
        if ((array == null)) {
          throw new ArgumentNullException();
        }
        if ((index < 0)) {
          throw new ArgumentOutOfRangeException();
        }
        int i;
        // Count is read once and used for both the bound check and the loop.
        int c = this.Count;
        // Multi-dimensional arrays and arrays too short for Count items starting at index throw
        // ArgumentException. Example: Count 4 at index 0 needs length 4 or more.
        if (((array.Rank <= 1) 
                    && ((c + index) <= array.GetLength(0)))) {
          for (i = 0; (i < c); i = (i + 1)) {
            // Item i lands at i + index, boxed from the indexer.
            array.SetValue(_getObjectItem(i), (i + index));
          }
        }
        else {
          throw new ArgumentException();
        }
      }
      
      /// <summary>
      /// Object-typed indexer access used by CopyTo.
      /// </summary>
      private object _getObjectItem(int index) {
        return this[index];
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Delegates to the protected virtual overload so subclasses can override it.
        this.GetObjectData(info, context);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"]/*' />
      protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        // Serializes native state, creating the native object first if needed.
        ComSerialization.WriteObject(((IUnknown*)(GetComPointer())), info, context);
        // Persistence in the context means the object was saved, so HasChanged is cleared; a
        // context without that bit keeps it.
        if (((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) 
                        != 0)) {
          ((ICogHasChanged)(this)).HasChanged = false;
        }
        // Keeps the wrapper alive until the native write and the flag update finish.
        GC.KeepAlive(this);
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.System.ICloneable.Clone"]/*' />
      object System.ICloneable.Clone() {
        // Calls the virtual Clone so derived overrides are honored.
        return this.Clone();
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.Clone"]/*' />
      [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
        // Returns a new CogImageFileCDB built from this instance, not an instance of any derived
        // type.
        return new CogImageFileCDB(this);
      }
      
      /// <summary>
      /// Builds the shared per-type flag collection exactly once, under the type lock.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
        if ((_stateFlags == null)) {
          _stateFlags = new StateFlagsCollection(typeof(Cognex.VisionPro.ImageFile.CogImageFileCDB));
        }
        return _stateFlags;
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.Cognex.VisionPro.Implementation.ICogChangedEvent.StateFlags"]/*' />
      StateFlagsCollection ICogChangedEvent.StateFlags {
        get {
          // Returns the per-type collection shared by every instance.
          return getStateFlags();
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.Changed"]/*' />
      [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed {
        // The instance lock serializes subscribers so no Combine result is lost.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Combine(this.changedHandlers, value)));
        }
        // Removal under the same lock; after the last handler goes the field is null.
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
          this.changedHandlers = ((CogChangedEventHandler)(Delegate.Remove(this.changedHandlers, value)));
        }
      }
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.raise_Changed(System.Object,Cognex.VisionPro.CogChangedEventArgs)"]/*' />
      [SpecialName()]
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1) {
        // Reads a local copy, so a concurrent removal cannot null the delegate between the check
        // and the call.
        CogChangedEventHandler handler = this.changedHandlers;
        if ((handler != null)) {
          handler(value0, value1);
        }
      }
      
      /// <summary>
      /// Both branches reach DisposeUnmanaged; the flag changes only the route.
      /// </summary>
      [HandleProcessCorruptedStateExceptions()]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        if (disposing) {
          this.DisposeManaged();
        }
        else {
          this.DisposeUnmanaged();
        }
      }
      
      /// <summary>
      /// Disposes through Dispose(true), then tells the GC to skip finalization so release happens
      /// once.
      /// </summary>
      public sealed override void Dispose() {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }
      
      /// <summary>
      /// Creates a CogImageFileCDB around a native pointer and returns a GCHandle to it as an
      /// IntPtr; the receiver owns the handle and must free it to let the wrapper be collected.
      /// </summary>
      [CogDocNoneAttribute()]
      protected class CreatorClass : ICogComanagedCreator {
        
        public virtual IntPtr CreateInstance(IntPtr impl) {
          return ((IntPtr)(GCHandle.Alloc(new CogImageFileCDB(impl))));
        }
      }
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.SfCount"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed.")]
      public const long SfCount = 1L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.SfFileName"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed.")]
      public const long SfFileName = 2L;
      
      /// <include file='CognexImageFile.merged.xml' path='//class[@name="CogImageFileCDB"]/CLASSDOC[@name="CogImageFileCDB.SfOpenMode"]/*' />
      [CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed.")]
      public const long SfOpenMode = 4L;
      
      /// <summary>
      /// Equals 8, one bit above SfOpenMode (4), and matches none of this class's public flags.
      /// </summary>
      private const long Sf0 = 8L;
      
      /// <summary>
      /// Cache written only inside getStateFlags under the type lock.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      
      private static long forceInit;
    }
}
