namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    ///<summary>The CogIPOneImageEqualizeClass type.</summary>
    [Guid("DE4FF3A5-E754-4FD4-8EC5-0C02E8C587E7"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageEqualizeClass : ICogIPOneImageOperator, CogIPOneImageEqualize, ICogChangeEvent_Event, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {

        /// <summary>Execute method.</summary>
        [DispId(0x101511E)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask), In, System.Runtime.InteropServices.OptionalAttribute] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In, System.Runtime.InteropServices.OptionalAttribute] ICogRegion Region);

        /// <summary>GetLocalComputerName method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>Clone method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>CreateObject method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>Tag property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        /// <summary>Tag property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>Tag property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>Persist method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>PreLoad method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        /// <summary>PostLoad method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>HasChanged property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();

        /// <summary>HasChanged property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);

        /// <summary>GetClassID method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        /// <summary>IsDirty method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>Load method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);

        /// <summary>Save method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);

        /// <summary>GetSizeMax method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>IPersist.GetClassID method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>SuspendEventDelivery method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>ResumeAndFireEvent method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>EventDeliverySuspended property.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
