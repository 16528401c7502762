namespace MivaNix.ImageFile
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
    using MivaNix;
    using MivaNix.Meta;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    /// <summary> This control is used to read images from a file. </summary>
    public sealed class ImageFileOperator : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<MivaNix.IImage>
    {
        /// <summary> The Interop Support Class </summary>
        private class InteropSupport
        {
            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Construct_ </summary>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Construct_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Construct_(out InstanceData _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_Count </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_Count")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_Count(IntPtr instance, out int _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_FileName </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_FileName")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_FileName(IntPtr instance, out IntPtr _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_FilterText </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_FilterText")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_FilterText(IntPtr instance, out IntPtr _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_OpenMode </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_OpenMode")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_OpenMode(IntPtr instance, out MivaNix.ImageFile.ImageFileModeConstants _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_Provider </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_Provider")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_Provider(IntPtr instance, out InstanceData _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_SupportedFileTypes </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_SupportedFileTypes")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_SupportedFileTypes(IntPtr instance, out InstanceData _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Get_ChangedEventSuspended </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Item_0_int32_tconst_ </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="index"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Item_0_int32_tconst_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Append_0_const_MivaNix_IImage_ref_ </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="newImage"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Append_0_const_MivaNix_IImage_ref_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Append_0_const_MivaNix_IImage_ref_(IntPtr instance, IntPtr newImage);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Close_ </summary>
            /// <param name="instance"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Close_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Close_(IntPtr instance);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Delete_0_const_MivaNix_Int32Collection_ref_ </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="imageIndices"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Delete_0_const_MivaNix_Int32Collection_ref_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Delete_0_const_MivaNix_Int32Collection_ref_(IntPtr instance, IntPtr imageIndices);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_DeleteImage_0_int32_t </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="imageIndex"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_DeleteImage_0_int32_t")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_DeleteImage_0_int32_t(IntPtr instance, int imageIndex);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="fileName"> native function parameter </param>
            /// <param name="mode"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String fileName
, MivaNix.ImageFile.ImageFileModeConstants mode);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_ResumeAndRaiseChangedEvent_ </summary>
            /// <param name="instance"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_ResumeAndRaiseChangedEvent_(IntPtr instance);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_SuspendChangedEvent_ </summary>
            /// <param name="instance"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_SuspendChangedEvent_(IntPtr instance);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_GetTypeMeta_const_ </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_ToString_ </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_ToString_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Member_Get_SfCount </summary>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Member_Get_SfCount")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Member_Get_SfCount(out long _OutResult_);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Member_Get_SfFileName </summary>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Member_Get_SfFileName")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Member_Get_SfFileName(out long _OutResult_);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Member_Get_SfOpenMode </summary>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Member_Get_SfOpenMode")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Member_Get_SfOpenMode(out long _OutResult_);

            /// <summary> P/Invoke Declaration for MivaNix_ImageFile_ImageFileOperator_Member_Get_SfProvider </summary>
            /// <param name="_OutResult_"> outparam </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_Member_Get_SfProvider")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_Member_Get_SfProvider(out long _OutResult_);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Subscribe </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="subscriberId"> native function parameter </param>
            /// <param name="callback"> native function parameter </param>
            /// <param name="releaseGCHandle"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ImageFileOperatorChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary> P/Invoke Declaration for ImageFileOperator.MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Unsubscribe </summary>
            /// <param name="instance"> native function parameter </param>
            /// <param name="subscriberId"> native function parameter </param>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary> Callback for ImageFileOperator.ChangedEvent </summary>
            /// <param name="sender"> native function parameter </param>
            /// <param name="arg0"> native function parameter </param>
            public delegate void ImageFileOperatorChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary> Class to raise events from unmanaged code (ImageFileOperator.ChangedEvent) </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                private ImageFileOperator.InteropSupport.ImageFileOperatorChangedEventCallback callback;

                /// <summary> Initializes a new instance of the ChangedEvent class. Wires up the callback. </summary>
                public ChangedEvent()
                {
                    // The lambda is kept in a field, not passed inline, so the delegate stays
                    // reachable for as long as this object lives. Native code holds only a
                    // function pointer to it, and the garbage collector cannot see that pointer.
                    // The raw sender and argument data are converted to managed objects before the
                    // managed handlers run.
                    this.callback = (sender, arg0) => this.Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary> Subscribes a callback (implemented in the FFI layer) to the event in ImageFileOperator </summary>
                /// <param name="eventSource"> Event source </param>
                /// <param name="subscriberId"> Id of the subscriber </param>
                /// <param name="releaseGCHandleFP"> Function pointer that releases a GC Handle handle </param>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The same stored delegate instance is handed over on every subscription, so
                    // native code always calls back into an object this class keeps alive. The
                    // release function pointer goes to native code with it, so native code can
                    // free the GC handle once it no longer needs the subscription.
                    ImageFileOperator.InteropSupport.MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary> Unsubscribes a callback from the FFI layer to the event in ImageFileOperator </summary>
                /// <param name="eventOwner"> Event owner </param>
                /// <param name="subscriberId"> Id of the subscriber </param>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Unsubscribing is keyed only by the event owner and subscriber id, so the id
                    // must match the one used in Subscribe.
                    ImageFileOperator.InteropSupport.MivaNix_ImageFile_ImageFileOperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        /// <summary> The handle to the native C++ object </summary>
        private InteropHandle _interopHandle;

        /// <summary> handle </summary>
        public override IInteropHandle Handle
        {
            // This is null once the handle is gone. Every member below checks for that first and
            // throws ObjectDisposedException, so no call reaches native code with a missing
            // instance.
            get { return this._interopHandle; }
        }

        /// <summary> SfCount </summary>
        public const long SfCount = 1;

        /// <summary> SfFileName </summary>
        public const long SfFileName = 2;

        /// <summary> SfOpenMode </summary>
        public const long SfOpenMode = 4;

        /// <summary> SfProvider </summary>
        public const long SfProvider = 8;
        /// <summary> Initializes a new instance of the ImageFileOperator class. By declaration, the parameterless constructor allocates the native C++ object </summary>
        public ImageFileOperator()
        {
            InstanceData outerror;
            InstanceData outhandle;
            // The native call returns an error record and writes the new object through the out
            // parameter.
            outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Construct_(out outhandle);
            outerror.ThrowIfError();
            // The handle is wrapped only after ThrowIfError has passed, so a failed construction
            // leaves this object without a handle.
            this._interopHandle = new InteropHandle(outhandle);
        }

        /// <summary> Initializes a new instance of the ImageFileOperator class, taking ownership of the native C++ object </summary>
        /// <param name="handle">The handle. managed InteropHandle will take ownership</param>
        internal ImageFileOperator(InteropHandle handle)
        {
            // The wrapper takes ownership of the given handle as it is. The caller must not
            // release the native object afterwards.
            this._interopHandle = handle;
        }

        /// <summary> Raised when the operator changes </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Subscriber id 0 is used for every handler on this event. The remove accessor
                // passes the same 0, and the two must stay in step or handlers cannot be detached.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses the same subscriber id 0 as the add accessor, so the handler is found and
                // removed.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
            }
        }

        /// <summary> Gets the number of images in the sequence </summary>
        public Int32 Count
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                Int32 outresult;
                // Conversion.ToHandle(this) supplies the native instance pointer. Any native
                // failure comes back in outerror and is thrown before the count is returned.
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_Count(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                return outresult;
            }
        }

        /// <summary> Gets the current image file name </summary>
        public System.String FileName
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                IntPtr outresult;
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_FileName(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                // The native string pointer is turned into a managed string only after the error
                // check, so a failed call never reads outresult.
                return Conversion.GetString(outresult);
            }
        }

        /// <summary> Gets the filter text for the image file dialog box </summary>
        public System.String FilterText
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                IntPtr outresult;
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_FilterText(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                return Conversion.GetString(outresult);
            }
        }

        /// <summary> Gets the image file mode.
        /// For return, see <see cref="MivaNix.ImageFile.ImageFileModeConstants"/>. </summary>
        public MivaNix.ImageFile.ImageFileModeConstants OpenMode
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                MivaNix.ImageFile.ImageFileModeConstants outresult;
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_OpenMode(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                return outresult;
            }
        }

        /// <summary> Gets the image file provider. For return, see <see cref="MivaNix.ImageFile.IImageFileProvider"/>. </summary>
        public MivaNix.ImageFile.IImageFileProvider Provider
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                InstanceData outresult;
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_Provider(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                // The provider is converted from native instance data into the managed interface
                // type after the error check.
                return Conversion.GetObject<MivaNix.ImageFile.IImageFileProvider>(outresult);
            }
        }

        /// <summary> Gets the supported file types returned by image file provider. For return, see StringCollection. </summary>
        public MivaNix.StringCollection SupportedFileTypes
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                InstanceData outresult;
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_SupportedFileTypes(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                // The native collection is wrapped as a managed StringCollection after the error
                // check.
                return Conversion.GetObject<MivaNix.StringCollection>(outresult);
            }
        }

        /// <summary> Gets the suspension count of the changed event </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData outerror;
                Int32 outresult;
                // This is a suspension count, not a flag. Each SuspendChangedEvent call is
                // expected to be matched by a ResumeAndRaiseChangedEvent call.
                outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Get_ChangedEventSuspended(Conversion.ToHandle(this), out outresult);
                outerror.ThrowIfError();
                return outresult;
            }
        }

        /// <summary> Gets the image at the specified index of the sequence </summary>
        /// <param name="index">zero-based index of the image</param>
        /// <returns>the image at the index</returns>
        public MivaNix.IImage GetItem(Int32 index)
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData outerror;
            InstanceData outresult;
            // The index goes to native code unchanged, with no range check here. An out-of-range
            // index surfaces only as the error thrown by ThrowIfError.
            outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out outresult);
            outerror.ThrowIfError();
            return Conversion.GetObject<MivaNix.IImage>(outresult);
        }

        /// <summary> Appends an image to end of sequence </summary>
        public void Append(MivaNix.IImage newImage)
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The image is passed as its native handle. Append writes into the file opened by
            // Open, and native errors such as an unsuitable open mode are thrown here.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_Append_0_const_MivaNix_IImage_ref_(Conversion.ToHandle(this), Conversion.ToHandle(newImage)).ThrowIfError();
        }

        /// <summary> Closes the image file </summary>
        public void Close()
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InteropSupport.MivaNix_ImageFile_ImageFileOperator_Close_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary> Deletes images in the collection if the image indices collection.
        /// For input, see <see cref="MivaNix.Int32Collection"/>. </summary>
        public void Delete(MivaNix.Int32Collection imageIndices)
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The whole index collection goes to native code as one handle. How duplicate or
            // out-of-range indices are treated is up to the native side.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_Delete_0_const_MivaNix_Int32Collection_ref_(Conversion.ToHandle(this), Conversion.ToHandle(imageIndices)).ThrowIfError();
        }

        /// <summary> Deletes a single image </summary>
        public void DeleteImage(Int32 imageIndex)
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The index is passed without a range check. Native failures are thrown by
            // ThrowIfError.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_DeleteImage_0_int32_t(Conversion.ToHandle(this), imageIndex).ThrowIfError();
        }

        /// <summary> Opens an image file in the specified mode </summary>
        public void Open(System.String fileName, MivaNix.ImageFile.ImageFileModeConstants mode)
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The P/Invoke declaration marshals fileName as a UTF-8 string, so names with
            // non-ASCII characters reach native code encoded as UTF-8.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(Conversion.ToHandle(this), fileName, mode).ThrowIfError();
        }

        /// <summary> Resumes the changed event and raises it </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // This resumes one level of suspension and raises Changed. The matching
            // SuspendChangedEvent must have been called first.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary> Suspends the changed event </summary>
        public override void SuspendChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Each call raises ChangedEventSuspended by one level. Pair it with
            // ResumeAndRaiseChangedEvent.
            InteropSupport.MivaNix_ImageFile_ImageFileOperator_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary> Gets the type metadata of this object </summary>
        /// <returns> For return, see <see cref="MivaNix.Meta.TypeMeta"/>. </returns>
        public override Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData outerror;
            InstanceData outresult;
            outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_GetTypeMeta_const_(Conversion.ToHandle(this), out outresult);
            outerror.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(outresult);
        }

        /// <summary> Returns a string that represents the current ImageFileOperator object </summary>
        /// <returns>string that shows the entire contents of the current ImageFileOperator object</returns>
        public override System.String ToString()
        {
            if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData outerror;
            IntPtr outresult;
            outerror = InteropSupport.MivaNix_ImageFile_ImageFileOperator_ToString_(Conversion.ToHandle(this), out outresult);
            outerror.ThrowIfError();
            return Conversion.GetString(outresult);
        }

        /// <summary> Returns a 32-bit signed integer hash code, so that using objects of this type is safe with code designed to operate with hash values 
        /// (e.g. System.Collections.Generic.HashSet&lt;T&gt;). </summary>
        /// <returns>hash code of object </returns>
        public override int GetHashCode()
        {
            if (this.Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash comes from the native object's address, so two wrappers around the same
            // native object give the same hash.
            return this.Handle.Address.GetHashCode();
        }

        /// <summary> Determines whether the specified System.Object is equal to the current System.Object. </summary>
        /// <param name="obj"> The object to compare with this instance. </param>
        /// <returns> true if the specified System.Object is equal to this instance; otherwise, false. </returns>
        public override bool Equals(object obj)
        {
            if (!(obj is ImageFileOperator other))
            {
                return false;
            }

            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary> Returns a value that indicates whether two references to the ImageFileOperator class are equal </summary>
        /// <param name="a">first reference for comparison</param>
        /// <param name="b">second reference for comparison</param>
        /// <returns>true if the references are to the same ImageFileOperator instance; otherwise false.</returns>
        public static bool operator ==(ImageFileOperator a, ImageFileOperator b)
        {
            if (((object)a) == null)
            {
                return ((object)b) == null;
            }

            return a.Equals(b);
        }

        /// <summary> Returns a value that indicates whether two references to the ImageFileOperator class are not equal </summary>
        /// <param name="a">first reference for comparison</param>
        /// <param name="b">second reference for comparison</param>
        /// <returns>true if the specified references are not to the same ImageFileOperator instance; otherwise false.</returns>
        public static bool operator !=(ImageFileOperator a, ImageFileOperator b)
        {
            return !(a == b);
        }

        /// <summary> Copies the elements of the collection to a one-dimensional array, starting at a particular array index. </summary>
        /// <param name="array">The one-dimensional array that is the destination of the elements copied from the collection. The array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        /// <exception cref="System.ArgumentNullException">
        /// array is null
        /// </exception>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// arrayIndex is less than 0 or arrayIndex +  Count is greater than array.Length.
        /// </exception>
        public void CopyTo(MivaNix.IImage[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }

            // arrayIndex equal to array.Length is accepted, so an empty sequence can be copied to
            // the end of an array.
            if (arrayIndex < 0 || arrayIndex > array.Length)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            // Checks that the images fit in the space left. For example, with an array of length
            // 10 and arrayIndex 7, 3 images fit, but 4 throw.
            if (array.Length - arrayIndex < this.Count)
            {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }

            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                // Each element is fetched from native code through GetItem, one call per image.
                array[arrayIndex + i] = this.GetItem(i);
            }
        }

        /// <summary> Returns an enumerator that iterates through the collection. </summary>
        /// <returns>A System.Collections.Generic.IEnumerator&lt;MivaNix.IImage&gt; that can be used to iterate through the collection.</returns>
        public IEnumerator<MivaNix.IImage> GetEnumerator()
        {
            // Count is read once when enumeration starts. Images appended during iteration are not
            // yielded, and deleting images during iteration makes later GetItem calls fail.
            int count = this.Count;
            for (int i = 0; i < count; i++)
            {
                // Because this uses yield, nothing is read until the caller advances the
                // enumerator, and each step makes one native call.
                yield return this.GetItem(i);
            }
        }

        /// <summary> Returns an enumerator that iterates through the collection. </summary>
        /// <returns>A System.Collections.IEnumerator that can be used to iterate through the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary> Provides an indexed read-only access to child elements. </summary>
        public MivaNix.IImage this[int index]
        {
            get
            {
                // The indexer is read-only and forwards to GetItem, with the same native range
                // handling.
                return this.GetItem(index);
            }
        }

        /// <summary> Debugger view proxy class for collections </summary>
        internal class DebugView
        {
            /// <summary> The target collection </summary>
            private System.Collections.Generic.IEnumerable<MivaNix.IImage> _target;

            /// <summary> Initializes a new instance of the DebugView class </summary>
            /// <param name="t">collection object</param>
            public DebugView(System.Collections.Generic.IEnumerable<MivaNix.IImage> t)
            {
                this._target = t;
            }

            /// <summary> Gets the items of the collection </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.RootHidden)]
            public MivaNix.IImage[] Items
            {
                get
                {
                    if (this._target != null)
                    {
                        // ToArray enumerates the whole sequence, so opening the debugger view
                        // makes one native call per image.
                        return this._target.ToArray();
                    }

                    // A null target gives an empty array instead of throwing inside the debugger.
                    return new MivaNix.IImage[0];
                }
            }
        }
    }
}
