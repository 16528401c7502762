/*
 * Wraps a creatable COM coclass for an interlaced 8-bit image. The runtime builds it from the
 * class GUID, and every extern member forwards to the native object. It implements ICogImage8Grey
 * and ICogImageInterlaced, so code written against the grey image interface accepts it. Its
 * DispIds repeat those of CogImage8GreyClass, so late-bound IDispatch calls use the same member
 * IDs on both classes. Change events come through ICogChangeEvent_Event, and persistence goes
 * through IPersistStream or a CogArchive.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("81876EA5-160A-4CB0-9CC2-78512225077B")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogImage8InterlacedClass : Cognex.VisionPro.Interop.ICogImage8Grey, Cognex.VisionPro.Interop.CogImage8Interlaced, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogImageInterlaced, Cognex.VisionPro.Interop.ICogImage, Cognex.VisionPro.Interop.ICogImage8GreyData, Cognex.VisionPro.Interop.IPellaRioData, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration {
        
        /// <summary>
        /// Forwards Width and Height as 32-bit integers. A failing HRESULT is raised as an
        /// exception, so a caller checks for nothing on return.
        /// </summary>
        [DispId(16805892)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Allocate([In()] int Width, [In()] int Height);
        
        /// <summary>
        /// Hidden in the type library and typed as the base ICogImage. An omitted CopyMode becomes
        /// cogImageCopyModeCopyPixels at the call site, not inside the native code.
        /// </summary>
        [DispId(16805896)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage CopyBase([In()] Cognex.VisionPro.Interop.CogImageCopyModeConstants CopyMode = Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        /// <summary>
        /// Each space name is sent as a BSTR; a null string crosses as a null BSTR. The transform
        /// comes back as a wrapped ICogTransform2D interface pointer.
        /// </summary>
        [DispId(16805908)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetTransform([In()][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
        
        /// <summary>
        /// Even on this interlaced class the copy is typed as ICogImage8Grey. A caller needing the
        /// interlaced interface must cast the result, which queries the native object.
        /// </summary>
        [DispId(16805900)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage8Grey Copy([In()] Cognex.VisionPro.Interop.CogImageCopyModeConstants CopyMode = Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        /// <summary>
        /// Takes the root as a COM interface pointer. GetRoot returns a root through an out
        /// parameter.
        /// </summary>
        [DispId(16805903)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRoot([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogImage8Root Root);
        
        [DispId(16805909)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetRoot([Out()][MarshalAs(UnmanagedType.Interface)] out Cognex.VisionPro.Interop.CogImage8Root Root);
        
        /// <summary>
        /// Used only for calls through an ICogImage reference. Calls through the class or
        /// ICogImage8Grey reach the public Allocate above instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImage.Allocate([In()] int Width, [In()] int Height);
        
        /// <summary>
        /// The default written here is ignored by C#. Callers through ICogImage get whatever
        /// CopyMode default that interface declares.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern Cognex.VisionPro.Interop.ICogImage Cognex.VisionPro.Interop.ICogImage.CopyBase([In()] Cognex.VisionPro.Interop.CogImageCopyModeConstants CopyMode = Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        /// <summary>
        /// Serves GetTransform calls made through an ICogImage reference, with the same BSTR
        /// marshalling as the public method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern Cognex.VisionPro.Interop.ICogTransform2D Cognex.VisionPro.Interop.ICogImage.GetTransform([In()][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
        
        /// <summary>
        /// DataMode and the X, Y, Width, Height rectangle go to the native side unchanged. The
        /// pixel memory interface that comes back has a Dispose method on
        /// CogImage8PixelMemoryClass.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogImage8PixelMemory Get8GreyPixelMemory([In()] Cognex.VisionPro.Interop.CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height);
        
        /// <summary>
        /// The marshaller copies the BSTR result into a .NET string and frees the native BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Returns the clone only as ICogObject. A cast to an image interface is needed before
        /// image members can be used.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// Accepts either a ProgID or a class ID in one BSTR and returns the new object's IUnknown
        /// as a plain object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks the Tag property accessor. The value goes across as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Writes or reads state through the given archive. Options falls back to
        /// cogPersistOptionAll at compile time when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [In()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// The bool is marshalled as a VARIANT_BOOL under COM interop defaults. Changing it to int
        /// would alter the size sent to the native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Fills the Guid with the class ID through an out parameter. The explicit IPersist version
        /// below handles IPersist callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Expects this library's IStream type, so a System.Runtime.InteropServices.ComTypes stream
        /// does not fit without conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int to match the 4-byte BOOL of IPersistStream. Under that standard,
        /// nonzero clears the dirty flag and zero keeps it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Under IPersistStream, returns the maximum byte count Save might write, as an unsigned
        /// 64-bit _ULARGE_INTEGER.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Both calls forward to the native object with no managed bookkeeping, so matching each
        /// suspend with a resume is the caller's job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
