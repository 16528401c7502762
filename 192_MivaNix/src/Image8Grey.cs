/*
 * Wraps an 8-bit grey image that lives in a native library and forwards every property and method
 * to it through P/Invoke entry points collected in a private nested class. Each instance holds one
 * interop handle, and a null handle is treated as disposed. Public members check the handle first,
 * pass its raw pointer to the native function, turn the returned status into an exception with
 * ThrowIfError, and only then convert the out value into a managed object or string. Change
 * notification runs the other way: subscribing registers a nested handler whose delegate the
 * native side calls, and that handler raises the managed event. Equality, hashing and the ==
 * operators all compare native addresses, so they agree for wrappers of the same native image.
 */
using Cognex.Rbbt.Interop;

namespace MivaNix
{
  /// <summary>
  /// Sealed wrapper with no pixel data of its own: width, height, pixels, coordinate spaces and
  /// transforms are all read from and written to the native object behind the handle.
  /// </summary>
  public sealed class Image8Grey : MivaNix.ChangedEventShareableBase, MivaNix.IImage, MivaNix.IChangedEvent, Cognex.Rbbt.IObject, MivaNix.IImage8GreyData
  {
    /// <summary>
    /// The only state held here; every member reads it, and a null value makes each public member
    /// except Equals and the operators throw ObjectDisposedException.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// Used to specify the MivaNix.IImage.SelectedSpaceName() should be copied to the
    /// destination when calling
    /// MivaNix.IImage.Copy(MivaNix.ImageCopyModeConstants),
    /// MivaNix.ImageTool.RunResult.Image or
    /// MivaNix.Dataman.SymbolImage.Image.
    public const long SfSelectedSpaceName = (long) 1;

    /// Used to specify the MivaNix.IImage.CoordinateSpaceTree() should be copied to the
    /// destination when calling
    /// MivaNix.IImage.Copy(MivaNix.ImageCopyModeConstants),
    /// MivaNix.ImageTool.RunResult.Image or
    /// MivaNix.Dataman.SymbolImage.Image.
    public const long SfCoordinateSpaceTree = (long) 2;

    /// Used to specify the MivaNix.IImage.PixelFromRootTransform() should be copied to the
    /// destination when calling
    /// MivaNix.IImage.Copy(MivaNix.ImageCopyModeConstants),
    /// MivaNix.ImageTool.RunResult.Image or
    /// MivaNix.Dataman.SymbolImage.Image.
    public const long SfPixelFromRootTransform = (long) 4;

    /// <summary>
    /// Returns the same handle that the members pass through Conversion.ToHandle, and the one the
    /// event manager and GetHashCode use as the native identity.
    /// </summary>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }

    /// Constructs a new uninitialized, unallocated, empty image.
    /// Once this image is constructed you may use the
    /// MivaNix.IImage8Grey.Allocate(System.Int32,System.Int32) function to either
    /// allocate this image or to reallocate this image, depending on whether the image was
    /// previously allocated.
    public Image8Grey()
    {
      // The native call reports failure through its return value rather than by throwing, so the
      // out parameter is meaningful only after the status has been checked.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      // Checking before wrapping means a failed native construction throws from the constructor
      // and no managed object with a half-built handle is ever produced.
      _result.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    }

    /// Constructs a new unintialized, allocated, empty image of the specified width and
    /// height.
    public Image8Grey(int width, int height)
    {
      // Width and height reach the native constructor unchecked; any rejection of a negative or
      // oversized size arrives as the exception raised by ThrowIfError below.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Construct_0_int32_t_1_int32_t(width, height, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Wraps a handle that already exists without any native call, which lets conversion code build
    /// a managed image around a native object returned by another call.
    /// </summary>
    internal Image8Grey(Cognex.Rbbt.Interop.InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// Occurs when a change is made to any image (for example, after an acquisition completes
    /// or processing on an image completes).
    /// Note that some events may have very short interarrival times; applications should
    /// therefore avoid updating the UI with every event, and, generally, should queue
    /// processing to occur in the vision tool's thread.
    public override event System.EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // Subscribing on a disposed wrapper is refused, so that no native registration is
        // attempted through a null handle.
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The event manager takes this object's handle, event id 0 and the nested ChangedEvent
        // type, which supplies the native Subscribe and Unsubscribe calls and the callback that
        // raises the managed event.
        Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, (long) 0, value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // Removal uses the same handle and event id 0 as the add accessor; a different id would
        // not match the registration made there.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, (long) 0, value);
      }
    }

    /// True if the image has been allocated, false otherwise.
    public bool Allocated
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The native side writes a one-byte bool, which matches the I1 marshalling declared on
        // this entry point.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_Allocated(Conversion.ToHandle(this), out bool _OutResult_);
        _result.ThrowIfError();
        return _OutResult_;
      }
    }

    /// Returns the coordinate space tree for the image.
    public MivaNix.CoordinateSpaceTree CoordinateSpaceTree
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The tree is held by the native image; GetObject turns the returned instance data into
        // the managed wrapper type, so the caller gets a wrapper around native state rather than a
        // snapshot taken here.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_CoordinateSpaceTree(Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        _result.ThrowIfError();
        return Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The value is passed as a native handle by Conversion.ToHandle; whatever the native side
        // does with a null tree shows up only through ThrowIfError.
        MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Set_CoordinateSpaceTree(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// Returns the height (in pixels) of the image.
    public int Height
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // Height, like Width, is read fresh from native memory on each access, so it reflects the
        // latest Allocate call without any caching in this class.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_Height(Conversion.ToHandle(this), out int _OutResult_);
        _result.ThrowIfError();
        return _OutResult_;
      }
    }

    /// Gets or sets the transform from the root coordinate space to pixel coordinates.
    public MivaNix.ITransform2D PixelFromRootTransform
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // Requesting the result as ITransform2D leaves the choice of concrete transform type to
        // the conversion layer.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_PixelFromRootTransform(Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        _result.ThrowIfError();
        return Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // Assignment replaces the native transform from root space to pixel space; the getter
        // above returns whatever the native side then holds.
        MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Set_PixelFromRootTransform(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// Gets or sets the name of the coordinate space in which pixel locations are returned by
    /// IImage.GetPixel() or assigned by IImage.SetPixel().
    public string SelectedSpaceName
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The name comes back as a raw native pointer, and Conversion.GetString turns it into a
        // managed string.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_SelectedSpaceName(Conversion.ToHandle(this), out System.IntPtr _OutResult_);
        _result.ThrowIfError();
        return Conversion.GetString(_OutResult_);
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The string is sent as null-terminated UTF-8 through the LPUTF8Str marshalling declared
        // on the entry point.
        MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Set_SelectedSpaceName(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// Returns the width (in pixels) of the image.
    public int Width
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_Width(Conversion.ToHandle(this), out int _OutResult_);
        _result.ThrowIfError();
        return _OutResult_;
      }
    }

    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException("Handle");
        // The suspension value is an int read directly from native state; this class keeps no
        // counter of its own, so SuspendChangedEvent and ResumeAndRaiseChangedEvent affect what is
        // returned here only through the native side.
        Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
        _result.ThrowIfError();
        return _OutResult_;
      }
    }

    /// Allocate this image to the specified dimensions.
    /// width: the width (in pixels) of the allocated image.
    /// height: the height (in pixels) of the allocated image.
    public void Allocate(int width, int height)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Whether this is a first allocation or a reallocation is decided natively from the image's
      // current state; a failure surfaces as an exception from ThrowIfError.
      MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Allocate_0_int32_t_1_int32_t(Conversion.ToHandle(this), width, height).ThrowIfError();
    }

    /// Explicitly create a copy of the image.
    /// A deep copy of the image should be created if the source image will be modified in the future.
    public Image8Grey Copy()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The native copy comes back as new instance data, and GetObject builds the Image8Grey
      // wrapper for it, so the result is a separate managed object with its own handle.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Copy_const_(Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<Image8Grey>(_OutResult_);
    }

    /// Explicitly create a copy of this image with the given copy mode.
    /// A deep (unlinked) copy of the image should be created if source image will be modified in the future.
    public MivaNix.Image8Grey Copy(ImageCopyModeConstants copyMode)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The copy mode is passed to native code unchanged; which parts of the image the mode
      // selects is decided there, and the result is wrapped as Image8Grey.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<MivaNix.Image8Grey>(_OutResult_);
    }

    /// Internal support function.
    public MivaNix.IImage CopyBase(ImageCopyModeConstants copyMode)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Uses its own native entry point and returns the copy typed as the IImage interface rather
      // than Image8Grey, so callers that know only IImage can still copy the image.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<MivaNix.IImage>(_OutResult_);
    }

    /// Returns the memory of a pixel region.
    /// dataMode specifies whether to return the read-only or read/write pixel memory of the image block.
    /// x, y: the origin of this pixel region; width, height: the size of this pixel region.
    /// Returns the 8-bit gray pixel memory objects for read or read/write access of the image.
    public MivaNix.IImage8PixelMemory Get8GreyPixelMemory(MivaNix.ImageDataModeConstants dataMode, int x, int y, int width, int height)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The region is not bounds-checked here; x, y, width and height go to native code as given,
      // so a region outside the image can only fail through ThrowIfError.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_Get8GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_(Conversion.ToHandle(this), dataMode, x, y, width, height, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<MivaNix.IImage8PixelMemory>(_OutResult_);
    }

    /// Access a single pixel value in this image.
    /// Returns the value of the image at the specified values of x and y.
    public byte GetPixel(int x, int y)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Coordinates are passed straight to native code; an out-of-range pixel is reported by the
      // native status, not by a managed check.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_GetPixel_0_int32_t_1_int32_tconst_(Conversion.ToHandle(this), x, y, out byte _OutResult_);
      _result.ThrowIfError();
      return _OutResult_;
    }

    /// Get the MivaNix.IImage8Root owned by the image.
    public void GetRoot(out MivaNix.IImage8Root root)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Uses an out parameter rather than a return value; root is assigned only after the status
      // check, so on failure the exception leaves it unassigned for the caller.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage8Root__ref_const_(Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData root_);
      _result.ThrowIfError();
      root = Conversion.GetObject<MivaNix.IImage8Root>(root_);
    }

    /// Return the ITransform2D between two coordinate spaces in the
    /// CoordinateSpaceTree.
    /// Note that if either the toSpaceName or the fromSpaceName are invalid coordinate spaces
    /// for this image, this function will throw.
    public MivaNix.ITransform2D GetTransform(string toSpaceName, string fromSpaceName)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Both space names are sent as UTF-8; an unknown name makes the native call fail, and that
      // failure reaches the caller as the exception thrown by ThrowIfError.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(Conversion.ToHandle(this), toSpaceName, fromSpaceName, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
    }

    /// Set a single 8-bit pixel value.
    /// If the 8-bit pixel memory is read only, this function will throw.
    public void SetPixel(int x, int y, byte value)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The write goes directly to native pixel memory; a read-only image is refused by the native
      // side, and that refusal surfaces here as an exception.
      MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_SetPixel_0_int32_t_1_int32_t_2_uint8_t(Conversion.ToHandle(this), x, y, value).ThrowIfError();
    }

    /// Set the MivaNix.IImage8Root owned by the image.
    /// This operation is considered invalid if called after allocation or copying.
    public void SetRoot(MivaNix.IImage8Root root)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The root's own native handle is what gets stored; this wrapper keeps no managed reference
      // to the root object.
      MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage8Root_(Conversion.ToHandle(this), Conversion.ToHandle(root)).ThrowIfError();
    }

    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Suspension and resumption are handled natively; this method only forwards the call and
      // reports failures.
      MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    public override void SuspendChangedEvent()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Pairs with ResumeAndRaiseChangedEvent; any nesting of suspend calls is tracked natively
      // and is visible through ChangedEventSuspended.
      MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // Type metadata is produced natively and wrapped as a managed TypeMeta object.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_GetTypeMeta_const_(Conversion.ToHandle(this), out Cognex.Rbbt.Interop.InstanceData _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    public override string ToString()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The text is built natively and returned as a pointer that Conversion.GetString converts,
      // so ToString throws on a disposed wrapper instead of returning a default string.
      Cognex.Rbbt.Interop.InstanceData _result = MivaNix.Image8Grey.InteropSupport.MivaNix_Image8Grey_ToString_(Conversion.ToHandle(this), out System.IntPtr _OutResult_);
      _result.ThrowIfError();
      return Conversion.GetString(_OutResult_);
    }

    public override int GetHashCode()
    {
      // Unlike Equals, hashing a disposed wrapper throws rather than falling back to reference
      // identity.
      if (Handle == null)
        throw new System.ObjectDisposedException("Handle");
      // Hashing the native address keeps GetHashCode consistent with Equals: two wrappers over the
      // same native image hash the same.
      return Handle.Address.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      // A null argument, an object of another type or a disposed wrapper is answered directly.
      Image8Grey other = obj as Image8Grey;
      // A disposed wrapper on either side makes the result reference identity, so two disposed
      // wrappers compare equal only when they are the same managed object.
      if ((object) other == null || Handle == null || other.Handle == null)
      {
        return object.ReferenceEquals(this, obj);
      }
      // Two images compare equal when their native handle addresses match. Two wrappers around the
      // same native image are therefore equal even though they are different managed objects.
      return Handle.Address.Equals(other.Handle.Address);
    }

    public static bool operator ==(Image8Grey a, Image8Grey b)
    {
      // The cast to object keeps this null test from calling the overloaded == again, which would
      // recurse forever; two nulls are equal and null versus non-null is not.
      if ((object) a == null)
        return ((object) b == null);
      // For a non-null left side, comparison is delegated to Equals, so the operator and Equals
      // always agree.
      return a.Equals(b);
    }

    public static bool operator !=(Image8Grey a, Image8Grey b)
    {
      // Defined as the negation of == so that both operators share the same null handling and
      // address comparison.
      return !(a == b);
    }

    /// <summary>
    /// Holds the native entry points together with the event handler type; each entry point returns
    /// instance data carrying a status that callers check with ThrowIfError.
    /// </summary>
    private class InteropSupport
    {
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Construct_0_int32_t_1_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Construct_0_int32_t_1_int32_t(int width, int height, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      /// <summary>
      /// Marshalling as I1 reads the native bool as a single byte instead of the default four-byte
      /// Windows BOOL, which would read bytes the native side never wrote.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_Allocated")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_Allocated(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_CoordinateSpaceTree(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_Height")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_Height(System.IntPtr instance, out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_PixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_PixelFromRootTransform(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_SelectedSpaceName(System.IntPtr instance, out System.IntPtr _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_Width")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_Width(System.IntPtr instance, out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Set_CoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Set_CoordinateSpaceTree(System.IntPtr instance, System.IntPtr newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Set_PixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Set_PixelFromRootTransform(System.IntPtr instance, System.IntPtr newVal);

      /// <summary>
      /// LPUTF8Str converts the managed string to null-terminated UTF-8 for the call.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Set_SelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Set_SelectedSpaceName(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string newVal);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Allocate_0_int32_t_1_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Allocate_0_int32_t_1_int32_t(System.IntPtr instance, int width, int height);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Copy_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Copy_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ImageCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ImageCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Get8GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Get8GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_(System.IntPtr instance, MivaNix.ImageDataModeConstants dataMode, int x, int y, int width, int height, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_GetPixel_0_int32_t_1_int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_GetPixel_0_int32_t_1_int32_tconst_(System.IntPtr instance, int x, int y, out byte _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage8Root__ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage8Root__ref_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData root);

      /// <summary>
      /// Both names are marshalled as separate UTF-8 strings in the order to, then from, which must
      /// match the order the managed GetTransform passes them.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string toSpaceName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string fromSpaceName, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_SetPixel_0_int32_t_1_int32_t_2_uint8_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_SetPixel_0_int32_t_1_int32_t_2_uint8_t(System.IntPtr instance, int x, int y, byte value);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage8Root_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage8Root_(System.IntPtr instance, System.IntPtr root);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_ResumeAndRaiseChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_SuspendChangedEvent_(System.IntPtr instance);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Member_Get_SfSelectedSpaceName")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Member_Get_SfSelectedSpaceName(out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Member_Get_SfCoordinateSpaceTree")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Member_Get_SfCoordinateSpaceTree(out long _OutResult_);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_Member_Get_SfPixelFromRootTransform")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_Member_Get_SfPixelFromRootTransform(out long _OutResult_);

      /// <summary>
      /// Registers a managed callback for one subscriber id on a native instance, along with a
      /// function pointer that the native side receives under the name releaseGCHandle.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, InteropSupport.Image8GreyChangedEventCallback callback, System.IntPtr releaseGCHandle);

      [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image8Grey_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Image8Grey_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

      /// <summary>
      /// The callback receives the sender and the event argument as instance data, which the
      /// handler converts back into managed objects.
      /// </summary>
      public delegate void Image8GreyChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

      /// <summary>
      /// Links the event manager to the native event: Subscribe and Unsubscribe forward to the
      /// native entry points, and the stored callback raises the managed event whenever native code
      /// fires it.
      /// </summary>
      public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Holding the delegate in a field keeps it reachable for as long as this handler object
        /// is; a marshalled delegate that native code calls back into must not be collected while
        /// it is registered.
        /// </summary>
        private InteropSupport.Image8GreyChangedEventCallback callback;

        public ChangedEvent()
        {
          // The delegate is created once in the constructor and reused for every Subscribe call on
          // this handler instance.
          callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
          {
            // The sender is converted as a plain object and the argument as ChangedEventArgs
            // before Raise passes them to the managed subscribers.
            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
          };
        }

        /// <summary>
        /// The native side receives the stored callback together with the subscriber id and the
        /// pointer supplied by the base handler; a failed registration throws.
        /// </summary>
        protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Image8Grey_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        /// <summary>
        /// Removes the native registration for this subscriber id only; other subscribers on the
        /// same instance stay registered.
        /// </summary>
        protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Image8Grey_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
  }
}
