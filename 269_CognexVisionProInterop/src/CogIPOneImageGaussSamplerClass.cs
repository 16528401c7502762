/*
 * Gives managed code a COM-backed one-image operator: Execute takes an input image, an optional
 * region mode and an optional region, and returns an image. Constructing the class makes the
 * runtime create the COM object from the Guid on the class. Every member is extern, so each call
 * is forwarded to that object and no logic runs here. Besides Execute it carries object services
 * (Clone, Tag, CreateObject), archive and IPersistStream persistence, and switches for
 * change-event delivery.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The ComSourceInterfaces string names the event interface behind ICogChangeEvent_Event and
    /// ends in the double null its list format uses. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call, and FCanCreate lets new create the COM
    /// object.
    /// </summary>
    [ComImport()]
    [Guid("F2A9391D-F613-4CFC-8789-446B678AEC0E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageGaussSamplerClass : ICogIPOneImageGaussSampler, CogIPOneImageGaussSampler, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Only the input image is required: RegionMode falls back to
        /// cogRegionModePixelAlignedBoundingBoxAdjustMask and Region may be left out.
        /// </summary>
        [DispId(16863518)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask), In()] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), Optional, In()] ICogRegion Region);
        
        /// <summary>
        /// A separate slot for calls made through ICogIPOneImageOperator; it repeats the same
        /// defaults so omitted arguments fill in the same way on both paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [Optional, DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask), In()] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), Optional, In()] ICogRegion Region);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// let_Tag and set_Tag share a signature and both pass the value as a VARIANT; they are the
        /// by-value and by-reference property puts, which COM keeps as separate entries.
        /// </summary>
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// Omitting Options sends cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        /// <summary>
        /// A nonzero fClearDirty asks the object to clear its dirty state once the stream is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Comes back as int, not bool, so test it against zero.
        /// </summary>
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
