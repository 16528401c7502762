namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    ///<summary>The CogIPOneImageFlipRotateClass type.</summary>
    [Guid("12BD0629-3DAB-4C72-B430-3CA38ED76C87"), ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageFlipRotateClass : ICogIPOneImageFlipRotate, CogIPOneImageFlipRotate, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {

        /// <summary>ICogIPOneImageOperator.Execute method.</summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask), In, System.Runtime.InteropServices.OptionalAttribute] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In, System.Runtime.InteropServices.OptionalAttribute] ICogRegion Region);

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

    ///<summary>CogIPOneImageFlipRotateOperationConstants type.</summary>
    public enum CogIPOneImageFlipRotateOperationConstants {

        ///<summary>cogIPOneImageFlipRotateOperationNone</summary>
        cogIPOneImageFlipRotateOperationNone = 0,

        ///<summary>cogIPOneImageFlipRotateOperationRotate90Deg</summary>
        cogIPOneImageFlipRotateOperationRotate90Deg = 1,

        ///<summary>cogIPOneImageFlipRotateOperationRotate180Deg</summary>
        cogIPOneImageFlipRotateOperationRotate180Deg = 2,

        ///<summary>cogIPOneImageFlipRotateOperationRotate270Deg</summary>
        cogIPOneImageFlipRotateOperationRotate270Deg = 3,

        ///<summary>cogIPOneImageFlipRotateOperationFlip</summary>
        cogIPOneImageFlipRotateOperationFlip = 4,

        ///<summary>cogIPOneImageFlipRotateOperationFlipAndRotate90Deg</summary>
        cogIPOneImageFlipRotateOperationFlipAndRotate90Deg = 5,

        ///<summary>cogIPOneImageFlipRotateOperationFlipAndRotate180Deg</summary>
        cogIPOneImageFlipRotateOperationFlipAndRotate180Deg = 6,

        ///<summary>cogIPOneImageFlipRotateOperationFlipAndRotate270Deg</summary>
        cogIPOneImageFlipRotateOperationFlipAndRotate270Deg = 7,
    }

    ///<summary>CogIPOneImageFlipRotateStateIDs type.</summary>
    public enum CogIPOneImageFlipRotateStateIDs {

        ///<summary>cogIPOneImageFlipRotate_Enabled</summary>
        cogIPOneImageFlipRotate_Enabled = 0x101515D,

        ///<summary>cogIPOneImageFlipRotate_OperatorName</summary>
        cogIPOneImageFlipRotate_OperatorName = 0x101515E,

        ///<summary>cogIPOneImageFlipRotate_ControlProgID</summary>
        cogIPOneImageFlipRotate_ControlProgID = 0x1015192,

        ///<summary>cogIPOneImageFlipRotate_OperationInPixelSpace</summary>
        cogIPOneImageFlipRotate_OperationInPixelSpace = 0x10151A0,
    }
}
