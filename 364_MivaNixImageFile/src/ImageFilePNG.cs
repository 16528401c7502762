namespace MivaNix.ImageFile
{
  using System;
  using System.Collections.Generic;
  
  ///<summary>Object that wraps reading from and writing to PNG image files.
  ///</summary>
  public sealed partial class ImageFilePNG : ChangedEventShareableBase, IImageFileProvider, IChangedEvent, global::Cognex.Rbbt.IObject, global::Cognex.Rbbt.IReadOnlyCollection<global::MivaNix.IImage>, global::System.Collections.Generic.IReadOnlyList<global::MivaNix.IImage>
  {
    /// <summary>
    /// Null after construction means the object counts as disposed; every member checks it first
    /// and throws ObjectDisposedException rather than pass a null handle to the native library.
    /// </summary>
    private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
    /// <summary>
    /// Constructor
    /// </summary>
    /// <example>
    /// // Create a PNG file provider object
    /// var pngFile = new ImageFilePNG();
    /// // Save the image to a PNG file and open that file to read images back
    /// pngFile.Open("image.png", ImageFileModeConstants.Write);
    /// pngFile.Append(imageSource.Image);
    /// pngFile.Close();
    /// pngFile.Open("image.png", ImageFileModeConstants.Read);
    /// Console.WriteLine(pngFile.FileTypes);
    /// var img = pngFile.GetItem(0);  
    /// pngFile.Close();
    /// <remarks>It creates an ImageFilePNG object</remarks>
    /// </example>
    public ImageFilePNG()
    {
      // The native constructor returns a status object; the new instance data comes back through
      // the out parameter and is wrapped only after the status has been checked.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Construct_(out var _local_);
      // Throwing here leaves _interopHandle unset, so no managed object ever holds a handle from a
      // failed native construction.
      _result_.ThrowIfError();
      _interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(_local_);
    }
    
    /// <summary>
    /// Wraps an existing native instance without creating a new one; the caller supplies the handle
    /// and a null handle makes every later member throw ObjectDisposedException.
    /// </summary>
    internal ImageFilePNG(global::Cognex.Rbbt.Interop.InteropHandle handle)
    { _interopHandle = handle; }
    
    
    ///<summary>
    ///This string contains a space-separated list of supported file extensions.
    ///</summary>
    public string FileTypes
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        // The native side hands back a pointer to a string, which is turned into a managed string
        // only after the status check has passed.
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_FileTypes(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(_local_);
      }
    }
    
    /// <summary>
    /// The indexer holds no logic of its own, so the indexer and GetItem always report the same
    /// errors for a bad index or a disposed object.
    /// </summary>
    public global::MivaNix.IImage this[int index]
    {
      get
      {
        return GetItem(index);
      }
    }
    
    ///<summary>Appends an IImage to the end of the current file.
    ///</summary>
    ///<example>The following example demonstrates how to read read from an image file
    ///and create a new image file with 25% of the original images.<code language="C#">var reader = (ImageFilePNG)ImageFileHelper.CreateProvider("image.png");
    ///reader.Open(ImageFileModeConstants.Read);
    ///var writer = (ImageFilePNG)ImageFileHelper.CreateProvider("image.png");
    ///writer.Open(ImageFileModeConstants.Write);
    ///Random rand = new Random();
    ///for (int i = 0; i &lt; reader.Count; i++)
    ///{
    ///   if(rand.Next(4) == 1)
    ///   {
    ///       writer.Append(reader.GetItem(i));
    ///   }
    ///}
    ///writer.Close();
    ///reader.Close();</code></example>
    /// <param name="newImage">Image to append.</param>
    public void Append(global::MivaNix.IImage newImage)
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // The image travels as a native handle; which open modes allow appending and what a null
      // image does are decided in the native library, whose failure status surfaces through
      // ThrowIfError.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Append_0_const_MivaNix_IImage_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(newImage));
      _result_.ThrowIfError();
    }
    
    ///<summary>Closes the currently open image file.
    ///</summary>
    ///<example>Given that src contains an image source, the following code shows how to
    ///write an image to an image file.<code language="C#">// Create a BMP image file provider
    ///var file = new ImageFileBMP();
    ///// Open the image file "test.bmp" in write mode
    ///file.Open("test.bmp", ImageFileModeConstants.Write);
    ///// Append an image to the image test.bmp
    ///file.Append(src.Image);
    ///// Close the image file
    ///file.Close();</code></example>
    public void Close()
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // Closing releases the open file only, not the native object, so the same instance can be
      // opened again afterwards.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Close_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _result_.ThrowIfError();
    }
    
    ///<summary>Deletes the images whose indices are specified in the argument from an image file that is opened for
    ///writing.
    ///</summary>
    ///<example>The following code shows how to create an image file with some test images and
    ///delete the first image.<code language="C#">var src = new ImageSource();
    ///src.Run();
    ///src.AcquireOptions.NumberToAcquire = 3;
    ///src.Run();
    ///var file = ImageFileHelper.CreateProvider("test.png");
    ///file.Open(ImageFileModeConstants.Write);
    ///for(int i = 0; i &lt; file.Count; i++)
    ///{
    ///   file.Append(src.Image);
    ///}
    ///file.Close();
    ///Int32Collection toBeRemovedIndex = new Int32Collection();
    ///toBeRemovedIndex.add(2);
    ///((ImageFilePNG)file).Delete(toBeRemovedIndex);</code></example>
    /// <param name="imageIndices">A collection of image indices that are to be deleted from an image file. </param>
    public void Delete(Int32Collection imageIndices)
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // The index collection goes over as a native handle, and range checks on the indices happen
      // on the native side; any failure comes back as an error status.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Delete_0_const_MivaNix_Int32Collection_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(imageIndices));
      _result_.ThrowIfError();
    }
    
    ///<summary>Opens an image file.
    ///</summary>
    ///<example>The following code opens an image file for writing and saves an image.<code language="C#">// Create a bmp image file object
    ///ImageFileBMP fileProvider = new ImageFileBMP();
    ///// Open an image file for writing
    ///fileProvider.Open(&quot;test.bmp&quot;,ImageFileModeConstants.Write);
    ///Console.WriteLine(fileProvider.OpenMode);
    ///// Append an image to test.bmp
    ///ImageSource source = new ImageSource();
    ///source.Run();
    ///fileProvider.Append(source.Image);
    ///// Close the image file
    ///fileProvider.Close();
    ///Console.WriteLine(fileProvider.OpenMode);
    ///</code></example>
    /// <param name="fileName">The name of the image file to open.</param>
    /// <param name="mode">Specifies whether the file should be opened for reading or writing.</param>
    public void Open(string fileName, global::MivaNix.ImageFile.ImageFileModeConstants mode)
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // The file name is marshalled as a UTF-8 string, so non-ASCII paths reach the native library
      // intact.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), fileName, mode);
      _result_.ThrowIfError();
    }
    
    /// <summary>
    /// Holds the native entry points; every one returns a status object that callers must check
    /// with ThrowIfError before using any out value.
    /// </summary>
    private class InteropSupport
    {
      
      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Construct_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);


      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_Count")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_Count(global::System.IntPtr instance, out int _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_Description")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_Description(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_FileName")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_FileName(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_FileTypes")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_FileTypes(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_OpenMode")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_OpenMode(global::System.IntPtr instance, out global::MivaNix.ImageFile.ImageFileModeConstants _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Get_ChangedEventSuspended")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Item_0_int32_tconst_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Item_0_int32_tconst_(global::System.IntPtr instance, int index, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Append_0_const_MivaNix_IImage_ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Append_0_const_MivaNix_IImage_ref_(global::System.IntPtr instance, global::System.IntPtr newImage);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Close_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Close_(global::System.IntPtr instance);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Delete_0_const_MivaNix_Int32Collection_ref_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Delete_0_const_MivaNix_Int32Collection_ref_(global::System.IntPtr instance, global::System.IntPtr imageIndices);

      /// <summary>
      /// LPUTF8Str makes the runtime encode the managed string as UTF-8 for this call instead of
      /// the platform default encoding.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string fileName, global::MivaNix.ImageFile.ImageFileModeConstants mode);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_ResumeAndRaiseChangedEvent_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_SuspendChangedEvent_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_SuspendChangedEvent_(global::System.IntPtr instance);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_GetTypeMeta_const_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_GetTypeMeta_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_ToString_")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

      /// <summary>
      /// The three Sf getters take no instance, as they read class-level values that match the
      /// SfCount, SfFileName and SfOpenMode constants.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Member_Get_SfCount")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Member_Get_SfCount(out long _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Member_Get_SfFileName")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Member_Get_SfFileName(out long _OutResult_);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_Member_Get_SfOpenMode")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_Member_Get_SfOpenMode(out long _OutResult_);

      /// <summary>
      /// The callback delegate is passed to native code, so it has to stay reachable for as long as
      /// the subscription lasts or the native side would call into a collected delegate.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Subscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, ImageFilePNGChangedEventCallback callback, global::System.IntPtr releaseGCHandle);

      [global::System.Runtime.InteropServices.DllImport(@"MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Unsubscribe")]
      public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

      /// <summary>
      /// arg0 is marked Out so the marshaller copies the event argument data back across the
      /// boundary.
      /// </summary>
      public delegate void ImageFilePNGChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

      public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Kept in a field so the delegate handed to native code lives as long as this handler
        /// object and is not collected while subscribed.
        /// </summary>
        private ImageFilePNGChangedEventCallback callback;

        public ChangedEvent()
        {
            // Turns the native sender and argument data into managed objects before raising, so
            // subscribers always get managed values.
            this.callback = (sender, arg0) => { base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<global::System.Object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)); };
        }

        protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
        {
          var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
          _result_.ThrowIfError();
        }

        protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
        {
          // Unlike Subscribe, the status is checked inline, but a failure still surfaces as an
          // exception.
          InteropSupport.MivaNix_ImageFile_ImageFilePNG_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
    }
    
    ///<summary>
    ///This string contains the name of the file.
    ///</summary>
    public string FileName
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_FileName(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(_local_);
      }
    }
    
    ///<summary>Flag indicating the suspension status of the Changed event for this object.
    ///
    ///If this property is positive, the Changed event is suspended. Otherwise, the Changed event is not suspended.
    ///</summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        // The count is kept natively; a positive value means suspended, so calls to
        // SuspendChangedEvent and ResumeAndRaiseChangedEvent have to be paired for events to flow
        // again.
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return _local_;
      }
    }
    
    ///<summary>The total number of images in the image file.
    ///</summary>
    public int Count
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_Count(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return _local_;
      }
    }
    
    ///<summary>A string containing the name of the class and the image type.
    ///</summary>
    public string Description
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_Description(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return global::Cognex.Rbbt.Interop.Conversion.GetString(_local_);
      }
    }
    
    /// <inheritdoc/>
    /// <summary>Resumes setting the Changed event for this object and raises the Changed event to indicate that the object has changed.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // Each call lowers the native suspension count and raises Changed, so with nested
      // suspensions listeners can be notified before the count reaches zero.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _result_.ThrowIfError();
    }
    
    ///<summary>Returns the image file open mode type.
    ///</summary>
    public global::MivaNix.ImageFile.ImageFileModeConstants OpenMode
    {
      get
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Get_OpenMode(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_);
        _result_.ThrowIfError();
        return _local_;
      }
    }
    
    ///<summary>
    ///Occurs when this object changes.
    ///</summary>
    public override event global::System.EventHandler<ChangedEventArgs> Changed
    {
      
      add
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        // Id 0 identifies this event for the handle; add and remove must use the same id so
        // removal finds the subscription.
        global::Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, global::MivaNix.ImageFile.ImageFilePNG.InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      
      remove
      {
        if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
        global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }

    /// <summary>Returns the image at the specified index.
    /// </summary>
    /// <param name="index">The index of the image to get.</param>
    public global::MivaNix.IImage GetItem(int index)
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // The index is not checked here; out-of-range values are rejected by the native library and
      // come back as an exception.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_Item_0_int32_tconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out var _local_);
      _result_.ThrowIfError();
      return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_local_);
    }
    
    /// <inheritdoc/>
    /// <summary>This method suspends setting the Changed event for this object until the ResumeAndRaiseChangedEvent()
    /// method is called. 
    /// </summary>
    /// <remarks>When this method is called, the ChangedEventSuspended count is incremented.
    /// </remarks>
    public override void SuspendChangedEvent()
    {
      if (_interopHandle is null) { throw new global::System.ObjectDisposedException("Handle"); }
      // Calls nest: two suspends need two resumes before the count returns to zero.
      var _result_ = InteropSupport.MivaNix_ImageFile_ImageFilePNG_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
      _result_.ThrowIfError();
    }
    /// <summary>
    /// Returns null once the object counts as disposed; GetHashCode relies on that to detect
    /// disposal.
    /// </summary>
    public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
  }
}
