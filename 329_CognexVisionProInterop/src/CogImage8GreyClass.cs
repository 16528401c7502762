/*
 * Wraps a creatable COM coclass for an 8-bit grey image. Constructing it makes the runtime create
 * the native object from the class GUID, and every extern member forwards its call to that object
 * through the matching interface slot; SuppressUnmanagedCodeSecurity skips the runtime's
 * unmanaged-code permission demand on those calls. Calls take two routes. Public virtual methods
 * are reached through the class and its interfaces, while explicit members are reached only
 * through an ICogImage or IPersist reference. Events from the ICogChangeEvent source interface
 * surface through ICogChangeEvent_Event, and state is saved and loaded through IPersistStream or a
 * CogArchive.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("3F1A6C33-79A0-11D2-AD15-006097FE57F1")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogImage8GreyClass : Cognex.VisionPro.Interop.ICogImage8Grey, Cognex.VisionPro.Interop.CogImage8Grey, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogImage, Cognex.VisionPro.Interop.ICogImage8GreyData, Cognex.VisionPro.Interop.IPellaRioData, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration {
        
        /// <summary>
        /// Width and Height cross as plain 32-bit integers. Any failing HRESULT from the native
        /// allocation comes back as a .NET exception rather than a return code.
        /// </summary>
        [DispId(16805892)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Allocate([In()] int Width, [In()] int Height);
        
        /// <summary>
        /// The result is typed as the base ICogImage and the method is hidden in the type library.
        /// When CopyMode is left out, the C# compiler writes cogImageCopyModeCopyPixels into the
        /// call site.
        /// </summary>
        [DispId(16805896)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogImage CopyBase([In()] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        /// <summary>
        /// Both space names are marshalled as BSTRs, and a null string crosses as a null BSTR. The
        /// returned ICogTransform2D interface pointer is wrapped for .NET.
        /// </summary>
        [DispId(16805908)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogTransform2D GetTransform([In()][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
        
        /// <summary>
        /// Takes a CopyMode with the same compile-time default as CopyBase, but types the result as
        /// ICogImage8Grey, so callers need no cast.
        /// </summary>
        [DispId(16805900)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ICogImage8Grey Copy([In()] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        /// <summary>
        /// The root crosses as a COM interface pointer. GetRoot below hands one back through an out
        /// parameter instead of a return value.
        /// </summary>
        [DispId(16805903)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRoot([In()][MarshalAs(UnmanagedType.Interface)] CogImage8Root Root);
        
        [DispId(16805909)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetRoot([Out()][MarshalAs(UnmanagedType.Interface)] out CogImage8Root Root);
        
        /// <summary>
        /// Explicit ICogImage slots run only when the object is called through an ICogImage
        /// reference; they forward to the native object just as the public members do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogImage.Allocate([In()] int Width, [In()] int Height);
        
        /// <summary>
        /// Calls through an ICogImage reference use the CopyMode default declared on that
        /// interface. C# ignores the default written on an explicit implementation.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern ICogImage ICogImage.CopyBase([In()] CogImageCopyModeConstants CopyMode = CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern ICogTransform2D ICogImage.GetTransform([In()][MarshalAs(UnmanagedType.BStr)] string ToSpaceName, [In()][MarshalAs(UnmanagedType.BStr)] string FromSpaceName);
        
        /// <summary>
        /// Returns a CogImage8PixelMemory for the X, Y, Width, Height region under the chosen
        /// DataMode. CogImage8PixelMemoryClass implements that interface and exposes Dispose.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern CogImage8PixelMemory Get8GreyPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height);
        
        /// <summary>
        /// The marshaller turns the returned BSTR into a .NET string and frees the native BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is typed as ICogObject. Reaching image members needs a cast, which becomes a
        /// QueryInterface on the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The created object's IUnknown comes back as a plain object, to be cast to whatever
        /// interface the caller needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks this as the Tag property accessor. The value is marshalled as a
        /// VARIANT, so it can be any type a VARIANT can carry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// The archive crosses as an interface pointer. Options defaults at compile time to
        /// cogPersistOptionAll when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// COM interop marshals the bool CreatedDuringLoad as a VARIANT_BOOL. Save's fClearDirty is
        /// an int instead, matching the 4-byte BOOL of IPersistStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Writes the CLSID through the out Guid. The explicit IPersist.GetClassID below serves
        /// calls made through an IPersist reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// The stream type is this library's own IStream, not the one in
        /// System.Runtime.InteropServices.ComTypes, so a ComTypes stream must be converted before
        /// it can be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// Under IPersistStream, a nonzero fClearDirty clears the dirty flag after the save, while
        /// zero leaves it set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Under IPersistStream, reports through a _ULARGE_INTEGER the largest byte count a Save
        /// may need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Both event calls go straight to the native object. No managed state records whether
        /// delivery is suspended, so pairing them is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
