/*
 * Declares a managed proxy for a native COM caliper result object. Each method is an extern
 * InternalCall stub, so the runtime forwards every call to the COM instance identified by the
 * class GUID instead of running managed code. The class joins the result's own members (point
 * lookup and graphics creation) with the generic object, archive persistence and IStream
 * persistence interfaces it implements. It declares no fields, so all state lives in the native
 * object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None (value 0) means no class interface is generated, so callers reach
    /// the members through the listed interfaces. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [ComImport, Guid("35D6DA82-804B-427C-8D9E-6E917763928E"), ClassInterface((short) 0), SuppressUnmanagedCodeSecurity]
    public class CogCaliperResultClass : ICogCaliperResult, CogCaliperResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// T is 0.5 when omitted, and the native side fills X and Y. PreserveSig is not set, so a
        /// failing HRESULT is thrown as an exception.
        /// </summary>
        [DispId(0x1013054), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PositionXY([In, Optional, DefaultParameterValue(0.5)] double T, [Optional] out double X, [Optional] out double Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013017)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape CreateResultGraphics([In] CogCaliperResultGraphicConstants GraphicOptions);
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is exposed as raw accessors. UnmanagedType.Struct marshals the object as a VARIANT,
        /// and let_Tag and set_Tag map to the COM by-value and by-reference property-put forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Options takes the listed constant when omitted, so callers who want anything else must
        /// pass an explicit CogPersistOptionConstants value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// IPersistStream derives from IPersist, so this explicit implementation fills the IPersist
        /// slot and also forwards to the native GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
}
