/*
 * Wraps the COM class CogDisplayNoImageReference as extern stubs only, so every call goes straight
 * to COM. Besides cloning, object creation, a VARIANT tag and change-event control, it offers two
 * persistence routes. The first goes through an archive object via Persist, PreLoad, PostLoad and
 * a HasChanged flag. The second is the standard IPersistStream route: GetClassID, IsDirty, Load,
 * Save and GetSizeMax over an IStream. Change events reach .NET handlers through ICogChangeEvent,
 * resolved from the core interop assembly named in the attributes.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// IPersist is listed both directly and through IPersistStream, which is why GetClassID appears
    /// twice below, once public and once as an explicit IPersist implementation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, Guid("BC0ECC0D-DD66-47B2-B469-5D442A59B457"), ClassInterface(ClassInterfaceType.None), TypeLibType(2), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ComImport]
    public class CogDisplayNoImageReferenceClass : ICogDisplayNoImageReference, CogDisplayNoImageReference, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Options defaults to the integer 16777215 cast to CogPersistOptionConstants rather than
        /// to a named member, so omitting the argument passes that raw value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 16777215);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        /// <summary>
        /// CreatedDuringLoad is the only input; neither PreLoad nor PostLoad takes the archive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// get_HasChanged and set_HasChanged are the two accessors of one bool property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Load and Save work on a COM IStream; fClearDirty is an int in COM BOOL style, where
        /// nonzero means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The size bound comes back as the 64-bit _ULARGE_INTEGER structure, not as a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Because this is an explicit IPersist implementation, a call through an IPersist
        /// reference lands here, while the public GetClassID serves the other interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
        /// <summary>
        /// Tag is a VARIANT; let_Tag and set_Tag are the put and put-by-reference accessors of that
        /// one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
