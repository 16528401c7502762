namespace MivaNix.Acquisition.ImagingDevice {
  using Cognex.Rbbt;
  using Cognex.Rbbt.Interop;
  using System;
  using System.Runtime.InteropServices;
  
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;
  
  /// <summary><para>This class represents a collection of frame grabbers, which are created from a collection of imaging devices.</para><para>The imaging device collection is owned by the application; the frame grabbers in the collection are owned by the application. </para><para>Holds a collection of frame grabber instances in an application’s address space.</para></summary>
  /// <group>MivaNix.Acquisition.ImagingDevice</group>
  public sealed class FrameGrabberImagingDeviceReadOnlyCollection : MivaNix.Acquisition.Implementation.ReadOnlyCollectionOfIFrameGrabberPtr, Cognex.Rbbt.IObject {
    /// <summary>
    /// Null means the object has no native instance. Every member that calls native code checks
    /// this first and throws ObjectDisposedException.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    
    /// <summary><para>Gets a native interop handle for this object.</para></summary>
    /// <returns>Returns a native interop handle for this object.</returns>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle {
      get {
        return _interopHandle;
      }
    }
    
    /// <summary><para>Initializes an instance of the FrameGrabberImagingDeviceReadOnlyCollection class. Normally this constructor is not used; use ImagingDeviceCollection.CreateFrameGrabberCollection to create a frame grabber collection from a collection of imaging devices.</para></summary>
    /// <remarks>The imaging device collection you use to create a frame grabber collection defines the vision application’s address space and you must keep the collection open to keep the address space valid.</remarks>
    public FrameGrabberImagingDeviceReadOnlyCollection()
             : base() {
      Cognex.Rbbt.Interop.InstanceData _InstanceHandleOut;
      // The native side creates the instance and reports failure through the returned error value.
      // ThrowIfError must run before the handle is wrapped so a failed construction never produces
      // a live object.
      Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Construct_(out _InstanceHandleOut);
      _Error.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_InstanceHandleOut);
    }
    
    /// <summary>
    /// Wraps a handle that already exists, without a native call. The handle is stored as given,
    /// and if it is null, every member that checks it will throw ObjectDisposedException.
    /// </summary>
    internal FrameGrabberImagingDeviceReadOnlyCollection(Cognex.Rbbt.Interop.InteropHandle handle) {
      _interopHandle = handle;
    }
    
    /// <summary><para>Gets the number of frame grabbers in the collection.</para></summary>
    /// <returns>Returns the number of frame grabbers in the collection.</returns>
    public override int Count {
      get {
        // A null handle is treated as disposed. Each native member repeats this check before
        // passing the handle across the interop boundary.
        if ((_interopHandle == null)) {
          throw new ObjectDisposedException("Handle");
        }
        int _OutResult;
        Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Count(Conversion.ToHandle(this), out _OutResult);
        _Error.ThrowIfError();
        return _OutResult;
      }
    }
    
    /// <summary><para>Gets the collection name.</para></summary>
    /// <returns>Returns the collection name.</returns>
    public string Name {
      get {
        if ((_interopHandle == null)) {
          throw new ObjectDisposedException("Handle");
        }
        System.IntPtr _OutResult;
        Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Name(Conversion.ToHandle(this), out _OutResult);
        _Error.ThrowIfError();
        // The native call returns a pointer to a string, and Conversion turns it into a managed
        // string. The error check must come first, because the pointer is not meaningful when the
        // call failed.
        return Conversion.GetString(_OutResult);
      }
    }
    
    /// <summary><para>Returns true if the collection successfully initialized.</para></summary>
    /// <returns>Returns true if the collection successfully initialized.</returns>
    public bool Initialized {
      get {
        if ((_interopHandle == null)) {
          throw new ObjectDisposedException("Handle");
        }
        bool _OutResult;
        Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Initialized(Conversion.ToHandle(this), out _OutResult);
        _Error.ThrowIfError();
        return _OutResult;
      }
    }
    
    /// <summary><para>Gets the initialization status message of the collection.</para></summary>
    /// <returns>Returns the initialization status message of the collection.</returns>
    public string InitializationStatus {
      get {
        if ((_interopHandle == null)) {
          throw new ObjectDisposedException("Handle");
        }
        System.IntPtr _OutResult;
        Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_InitializationStatus(Conversion.ToHandle(this), out _OutResult);
        _Error.ThrowIfError();
        return Conversion.GetString(_OutResult);
      }
    }
    
    /// <summary><para>Gets a frame grabber instance from the collection.</para></summary>
    /// <param name="index"><para>The index within the collection to retrieve. <bold>Note:</bold> Index is zero-based.</para></param>
    /// <returns>Returns the selected IFrameGrabber instance.</returns>
    public override IFrameGrabber GetItem(int index) {
      if ((_interopHandle == null)) {
        throw new ObjectDisposedException("Handle");
      }
      Cognex.Rbbt.Interop.InstanceData _OutResult;
      // The index is passed straight to the native library without a range check here, so a
      // negative or too-large index is reported only through the native error value.
      Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _OutResult);
      _Error.ThrowIfError();
      // Conversion maps the native instance data to a managed IFrameGrabber, so the object's type
      // comes from the native side.
      return Conversion.GetObject<IFrameGrabber>(_OutResult);
    }
    
    /// <summary><para>Refreshes the collection.</para></summary>
    /// <remarks>Applications should call this function after any code that recreates the frame grabbers in the collection. Once Refresh() is called, the frame grabbers in the collection behave as if the collection had just been constructed after the last recreation operation.
    ///  <para>Example #1:</para>
    ///  
    ///  <code>
    ///         // recreate a framegrabber object
    ///          FrameGrabber fg = (FrameGrabber)idc[0].AllocateFrameGrabber();
    ///          fg.Release();  
    ///          igdc.Refresh();
    ///  </code>
    ///  <para>Example #2:</para>
    ///  
    ///  <code>
    ///         // re-search for Camera Link Serial devices
    /// ImagingDeviceCollection idc = new ImagingDeviceCollection(ImagingDeviceSearchOptions.CameraLinkCL8006);
    ///  
    /// FrameGrabberImagingDeviceReadOnlyCollection igdc = idc.CreateFrameGrabberCollection();
    ///  
    /// // Refresh the indexing of the frame grabber devices after re-detection of Camera Link Serial devices
    /// igdc.Refresh();
    ///  </code>
    /// </remarks>
    public void Refresh() {
      if ((_interopHandle == null)) {
        throw new ObjectDisposedException("Handle");
      }
      // This rebuilds the native view of the frame grabbers, so items fetched before the call may
      // no longer match the same positions afterward.
      Cognex.Rbbt.Interop.InstanceData _Error = InteropSupport.MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Refresh_(Conversion.ToHandle(this));
      _Error.ThrowIfError();
    }
    
    /// <summary><para>Implements GetHashCode for FrameGrabberImagingDeviceReadOnlyCollection.</para></summary>
    /// <returns>Returns the hash code for this instance.</returns>
    public override int GetHashCode() {
      // This reads the Handle property rather than the field, so an override of Handle would
      // change what counts as disposed here.
      if ((Handle == null)) {
        throw new ObjectDisposedException("Handle");
      }
      // The hash is taken from the native address, not from the wrapper, so it stays stable for a
      // given native object and matches the rule used by Equals.
      return Handle.Address.GetHashCode();
    }
    
    /// <summary><para>Implements Equals for FrameGrabberImagingDeviceReadOnlyCollection.</para></summary>
    /// <param name="obj"><para>Object to compare to this object.</para></param>
    /// <returns>Returns true if the FrameGrabberImagingDeviceReadOnlyCollection instance is equivalent to this instance.</returns>
    public override bool Equals(object obj) {
      if (!(obj is FrameGrabberImagingDeviceReadOnlyCollection other)) {
        return false;
      }
      // Equality compares hash codes, which are the native handle addresses, so two wrappers
      // around the same native object are equal. Calling it on a disposed instance or passing one
      // throws ObjectDisposedException rather than returning false.
      return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
    }
    
    /// <summary><para>Implements operator == for FrameGrabberImagingDeviceReadOnlyCollection, to test for equivalence.</para></summary>
    /// <param name="a"><para>First FrameGrabberImagingDeviceReadOnlyCollection instance to compare.</para></param>
    /// <param name="b"><para>Second FrameGrabberImagingDeviceReadOnlyCollection instance to compare.</para></param>
    /// <returns>Returns true if the FrameGrabberImagingDeviceReadOnlyCollection instances are equivalent.</returns>
    public static bool operator ==(FrameGrabberImagingDeviceReadOnlyCollection a, FrameGrabberImagingDeviceReadOnlyCollection b) {
      // The null test comes first so that two nulls compare equal, and a.Equals is never called on
      // a null reference.
      if (object.ReferenceEquals(a, null)) {
        return (object.ReferenceEquals(b, null) == true);
      }
      return a.Equals(b);
    }
    
    /// <summary><para>Implements operator != for FrameGrabberImagingDeviceReadOnlyCollection; tests for non-equivalence.</para></summary>
    /// <param name="a"><para>First FrameGrabberImagingDeviceReadOnlyCollection instance to compare.</para></param>
    /// <param name="b"><para>Second FrameGrabberImagingDeviceReadOnlyCollection instance to compare.</para></param>
    /// <returns>Returns true if the FrameGrabberImagingDeviceReadOnlyCollection instances are not equivalent.</returns>
    public static bool operator !=(FrameGrabberImagingDeviceReadOnlyCollection a, FrameGrabberImagingDeviceReadOnlyCollection b) {
      // Defined as the negation of == so the two operators always agree, including for null
      // operands.
      return (a == b != true);
    }
    
    /// <summary><para>Copies this collection into the specified array of type IFrameGrabber starting at the specified index.</para></summary>
    /// <param name="array"><para>A one-dimensional array of type IFrameGrabber that receives a copy of this collection. This array must have zero based indexing.</para></param>
    /// <param name="arrayIndex"><para>The zero-based array index to begin copying the the elements of this collection.</para></param>
    public override void CopyTo(MivaNix.Acquisition.IFrameGrabber[] array, int arrayIndex) {
      if ((array == null)) {
        throw new System.ArgumentNullException("array");
      }
      // arrayIndex equal to array.Length is allowed, so copying an empty collection to the end of
      // an array succeeds.
      if (((arrayIndex < 0) 
                  || (arrayIndex > array.Length))) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // The free space from arrayIndex must hold every item. For example, a 5-slot array with
      // arrayIndex 3 leaves 2 slots, so a collection of 3 items throws here before anything is
      // written.
      if (((array.Length - arrayIndex) 
                  < this.Count)) {
        throw new System.ArgumentOutOfRangeException("arrayIndex");
      }
      // Count is read again here and each GetItem makes a native call. If the native collection
      // changes between the size check and the loop, the check no longer holds.
      int count = Count;
      for (int index = 0; (index < count); index = (index + 1)) {
        array[(arrayIndex + index)] = this.GetItem(index);
      }
    }
    
    /// <summary><para>Returns an enumerator that supports simple iteration over the collection, as an IEnumerable of type IFrameGrabber.</para></summary>
    /// <returns>Returns an enumerator that supports simple iteration over the collection, as an IEnumerable of type IFrameGrabber.</returns>
    public override System.Collections.Generic.IEnumerator<IFrameGrabber> GetEnumerator() {
      // The count is captured once when enumeration starts. A Refresh during iteration can leave
      // this count out of step with the native collection, and GetItem then reports whatever error
      // the native side raises.
      int count=Count;
      for (int i = 0; i < count ; i++) {
        yield return GetItem(i);
      }
    }
    
    /// <summary><para>Retrieves an item from the collection.</para></summary>
    /// <param name="index"><para>The index within the collection to retrieve. <bold>Note:</bold> Index is zero-based.</para><para>This is implemented as a C# indexer (an indexed property in VB.NET ) so you can use code like: item[index].</para></param>
    /// <returns>Returns the selected IFrameGrabber instance.</returns>
    public override IFrameGrabber this[int index] {
      get {
        return GetItem(index);
      }
    }
    
    /// <summary>
    /// Gives the debugger a flat array of the items instead of the raw enumerator. Each item it
    /// shows is fetched from the native collection when the view is built.
    /// </summary>
    internal class DebugView {
      
      private System.Collections.Generic.IEnumerable<IFrameGrabber> _target;
      
      public DebugView(System.Collections.Generic.IEnumerable<IFrameGrabber> t) {
        _target = t;
      }
      
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.RootHidden)]
      public IFrameGrabber[] Items {
        get {
          if ((_target != null)) {
            // ToArray walks the enumerator, which makes one native call per item each time the
            // debugger shows this view.
            return _target.ToArray();
          }
          // A null target shows as an empty list instead of failing inside the debugger.
          return new IFrameGrabber[0];
        }
      }
    }
    
    private class InteropSupport {
      
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Count")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Count(System.IntPtr instance, out int _OutResult_);
      
      /// <summary>
      /// The entry point string is split in two, but the parts join into the same name as the
      /// managed method.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Name" +
          "")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);
      
      /// <summary>
      /// A single-byte marshalled bool is used, so the native side returns its flag as one byte
      /// instead of the default four-byte form.
      /// </summary>
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Ini" +
          "tialized")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Initialized(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_Ini" +
          "tializationStatus")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Get_InitializationStatus(System.IntPtr instance, out System.IntPtr _OutResult_);
      
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Item_0_" +
          "int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Item_0_int32_tconst_(System.IntPtr instance, System.Int32 index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      
      [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint="MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Refre" +
          "sh_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_FrameGrabberImagingDeviceReadOnlyCollection_Refresh_(System.IntPtr instance);
    }
  }
}
