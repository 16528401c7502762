/*
 * Declares a COM-imported pixel-map operator whose Execute takes an input image, with an optional
 * region mode and region, and returns an image. The operator's settable state is a byte array
 * exposed as Map. Constructing the class activates the COM object through the CLSID in its Guid
 * attribute, and Execute, the Map accessors and CreateGraphics reach it by DispId. Execute is also
 * exposed through an explicit ICogIPOneImageOperator implementation, so code that holds only the
 * generic operator interface runs the same operation. The other members repeat the object,
 * persistence and change-event contract that the other operator classes share.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3BCC62B1-81D8-415E-AC1E-AC07ADDCD67A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogIPOneImagePixelMapClass : ICogIPOneImagePixelMap, CogIPOneImagePixelMap, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// If the caller omits RegionMode, the enum value 1 is passed, and Region may be left out.
        /// The COM object reads both values together with InputImage.
        /// </summary>
        [DispId(0x101511E)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute(
            [In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage,
            [In] [Optional] [DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode,
            [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        /// <summary>
        /// get_Map and set_Map share DispId 0x101530B, so COM sees them as a single property. The
        /// byte array crosses as a SAFEARRAY, and the setter receives it by ref as its COM
        /// signature declares.
        /// </summary>
        [SpecialName]
        [DispId(0x101530B)]
        public virtual extern byte[] get_Map();

        [SpecialName]
        [DispId(0x101530B)]
        public virtual extern void set_Map([In] ref byte[] pVal);

        /// <summary>
        /// The graphics come back as a composite shape created by the COM object in the given color
        /// constant.
        /// </summary>
        [DispId(0x101530C)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCompositeShape CreateGraphics([In] CogColorConstants Color);

        /// <summary>
        /// This explicit implementation carries no DispId and has the same defaults as the public
        /// Execute, so calls made through ICogIPOneImageOperator use the same marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute(
            [In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage,
            [In] [Optional] [DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode,
            [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        [SpecialName]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        [SpecialName]
        public virtual extern void set_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);

        public virtual extern void PreLoad();

        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [SpecialName]
        public virtual extern bool get_HasChanged();

        [SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        public virtual extern void GetClassID(out Guid pClassID);

        public virtual extern void IsDirty();

        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        extern void IPersist.GetClassID(out Guid pClassID);

        public virtual extern void SuspendEventDelivery();

        public virtual extern void ResumeAndFireEvent();

        [SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
