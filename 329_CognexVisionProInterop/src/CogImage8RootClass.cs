/*
 * Wraps a creatable COM coclass for an 8-bit root buffer, built by the runtime from its class
 * GUID, with every extern member forwarding to the native object. Initialize hands the native side
 * a buffer description. GetRawPixelMemory then returns CogImage8PixelMemory views of a region of
 * that buffer. Width and Height are readable only through an ICogImage8RootBuffer reference, and
 * state persists through IPersistStream or a CogArchive. Unlike the image classes, it declares no
 * change-event source.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;

    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("1F53ED0A-F593-4588-BF74-9CA695945D47")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogImage8RootClass : Cognex.VisionPro.Interop.ICogImage8Root, Cognex.VisionPro.Interop.CogImage8Root, Cognex.VisionPro.Interop.ICogImage8RootBuffer, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist {
        
        /// <summary>
        /// Returns the pixel memory through an out parameter rather than a return value. Any
        /// failing HRESULT, such as for a region the native side refuses, is raised as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetRawPixelMemory([In()] CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [Out()][MarshalAs(UnmanagedType.Interface)] out CogImage8PixelMemory PixelMemory);
        
        /// <summary>
        /// Being explicit, this property is visible only after casting the object to
        /// ICogImage8RootBuffer; the getter reads the value from the native object.
        /// </summary>
        extern int Cognex.VisionPro.Interop.ICogImage8RootBuffer.Width {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like Width, reachable only through an ICogImage8RootBuffer reference.
        /// </summary>
        extern int Cognex.VisionPro.Interop.ICogImage8RootBuffer.Height {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Handles calls through an ICogImage8RootBuffer reference. Calls through the class or
        /// ICogImage8Root use the public GetRawPixelMemory above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImage8RootBuffer.GetRawPixelMemory([In()] Cognex.VisionPro.Interop.CogImageDataModeConstants DataMode, [In()] int X, [In()] int Y, [In()] int Width, [In()] int Height, [Out()][MarshalAs(UnmanagedType.Interface)] out Cognex.VisionPro.Interop.CogImage8PixelMemory PixelMemory);
        
        /// <summary>
        /// Scan0 is a 64-bit integer, so a full address fits whatever the process bitness, while
        /// Stride is a 32-bit int. The IDisposable crosses as a COM interface. Native code sees the
        /// managed object through a COM-callable wrapper, and that wrapper keeps the object alive
        /// while native references remain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In()] int Width, [In()] int Height, [In()] long Scan0, [In()] int Stride, [In()][MarshalAs(UnmanagedType.Interface)] System.IDisposable Disposable);
        
        /// <summary>
        /// The BSTR result is copied into a .NET string and the native BSTR freed by the
        /// marshaller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is typed as ICogObject, so reaching root members needs a cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// Returns the created object's IUnknown as a plain object, for the caller to cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks the Tag property accessor. The value is marshalled as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll at the call site when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [In()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// COM interop marshals this bool as a VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Takes this library's IStream type, not the ComTypes one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm);
        
        /// <summary>
        /// Under IPersistStream, a nonzero fClearDirty clears the dirty flag after saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()][MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.IStream pstm, [In()] int fClearDirty);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Serves GetClassID calls made through an IPersist reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
    }
}
