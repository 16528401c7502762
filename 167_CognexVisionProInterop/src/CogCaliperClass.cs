/*
 * Exposes a COM caliper object to managed code. Creating the class activates the COM object
 * registered under its GUID. Every member is an extern InternalCall whose work runs inside the
 * component, so the class keeps no managed state of its own. A caller passes an 8-bit grey image,
 * and optionally an affine rectangle, to Execute and gets back a results object. The Tag,
 * HasChanged, clone, archive, stream-persistence and change-event members come from the shared
 * interfaces the class also implements, and they all act on the one underlying COM object.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport with this Guid makes new go through COM activation of that class id.
    /// ClassInterfaceType.None exposes no class interface, so members are reached through the
    /// listed interfaces. The ComSourceInterfaces string is a null-separated list closed by a
    /// double null; it names the event interface whose events the runtime connects to handlers
    /// added through ICogChangeEvent_Event.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("9214F4C6-0DE7-46CF-9F39-3CDBD521B4DC")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version" +
        "=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogCaliperClass : ICogCaliper, CogCaliper, ICogChangeEvent_Event, ICogCaliperParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
        /// <summary>
        /// Both arguments are in-only COM interface pointers, and Region carries Optional, so
        /// callers may leave it out. No PreserveSig is set, so a failing HRESULT from the component
        /// arrives as an exception rather than a return value, and the results come back as a
        /// wrapped interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16855109)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogCaliperResults Execute([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogImage8Grey InputImage, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangleAffine Region);
        
        /// <summary>
        /// The name comes back as a BSTR, which the marshaller copies into a managed string and
        /// then frees.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The copy is typed as the base ICogObject, so callers cast it to whichever interface they
        /// need.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The identifier goes in as a BSTR and the object comes back as a bare IUnknown wrapper;
        /// casting it to an interface the object lacks throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag travels as a VARIANT, so only values the marshaller can turn into a VARIANT
        /// round-trip through it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// Tag has two write accessors: let_Tag maps to a by-value property put and set_Tag to a
        /// by-reference put, and both hand the value over as a VARIANT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When Options is omitted, 16777215 is passed to the component unchanged; the archive is
        /// an in-only interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// CreatedDuringLoad has no MarshalAs, so the bool crosses in the default COM boolean form,
        /// a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern bool get_HasChanged();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void set_HasChanged([global::System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// The class id arrives through the out Guid, and the marshaller turns a failing HRESULT
        /// into an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// Under IPersistStream rules, a nonzero fClearDirty asks the object to clear its dirty
        /// state after saving, and zero leaves it as it was.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.InAttribute()] int fClearDirty);

        /// <summary>
        /// The upper bound on the bytes Save would write comes back through the out parameter as a
        /// 64-bit _ULARGE_INTEGER.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Because this implementation is explicit, a call made through an IPersist reference binds
        /// here, while a call on the class itself binds to the public GetClassID.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// The suspended state comes back as an int, not a bool, so test it against zero rather
        /// than casting.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
