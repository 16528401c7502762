/*
 * Exposes a COM object that holds blob segmentation settings. Each mode is set in one call through
 * a SetSegmentation method whose name matches a member of CogBlobSegmentationModeConstants. The
 * pre-map, post-map and map tables also have their own property accessors. The object raises
 * change events through ICogChangeEvent, and the event-delivery methods from
 * ICogChangeEventConfiguration control when those events are delivered. As with the results class,
 * every member is runtime-implemented and forwards to the COM object.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces names the event source interface by its assembly-qualified type name.
    /// The string is a null-separated list that the trailing null characters end, so that type in
    /// the Core assembly must resolve for event hookup to work.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ComImport, Guid("B0EE9E64-BBC0-4A5B-A30A-0CE90F8C5737"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogBlobSegmentationParamsClass : ICogBlobSegmentationParams, CogBlobSegmentationParams, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// The getter and setter share dispatch ID 0x10100bc, the same value as
        /// cogBlobSegmentationParams_PreMap in CogBlobSegmentationParamsStateIDs. PostMap and Map
        /// follow the same pattern with 0x10100bd and 0x10100be.
        /// </summary>
        [DispId(0x10100bc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern byte[] get_PreMap();
        /// <summary>
        /// The table is passed by ref, so the marshaler sends it as a SAFEARRAY pointer. There is
        /// no length check on the managed side.
        /// </summary>
        [DispId(0x10100bc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_PreMap([In] ref byte[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10100bd)]
        public virtual extern byte[] get_PostMap();
        /// <summary>
        /// This line also carries the attributes of get_Map, which reads the third table under
        /// dispatch ID 0x10100be.
        /// </summary>
        [DispId(0x10100bd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_PostMap([In] ref byte[] pVal);[DispId(0x10100be), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern byte[] get_Map();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10100be)]
        public virtual extern void set_Map([In] ref byte[] pVal);
        /// <summary>
        /// The eight SetSegmentation methods use consecutive dispatch IDs from 0x1010072 to
        /// 0x1010079, in the same order as the mode constants 0 to 7. ScalingValue appears only on
        /// the None, Map and SubtractionImage variants.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010072)]
        public virtual extern void SetSegmentationNone([In] int ScalingValue);
        [DispId(0x1010073), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSegmentationMap([In] ref byte[] Map, [In] int ScalingValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010074)]
        public virtual extern void SetSegmentationHardFixedThreshold([In] int HardFixedThreshold, [In] CogBlobSegmentationPolarityConstants Polarity);
        /// <summary>
        /// TailLow and TailHigh appear on each relative or dynamic variant and match the TailLow
        /// and TailHigh state IDs. Polarity takes one of the two
        /// CogBlobSegmentationPolarityConstants values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010075)]
        public virtual extern void SetSegmentationHardRelativeThreshold([In] int TailLow, [In] int TailHigh, [In] int HardRelativeThreshold, [In] CogBlobSegmentationPolarityConstants Polarity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1010076)]
        public virtual extern void SetSegmentationHardDynamicThreshold([In] int TailLow, [In] int TailHigh, [In] CogBlobSegmentationPolarityConstants Polarity);
        /// <summary>
        /// The soft variants take a low and a high threshold plus Softness in place of a single
        /// hard threshold.
        /// </summary>
        [DispId(0x1010077), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSegmentationSoftFixedThreshold([In] int SoftFixedThresholdLow, [In] int SoftFixedThresholdHigh, [In] int Softness, [In] CogBlobSegmentationPolarityConstants Polarity);
        [DispId(0x1010078), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSegmentationSoftRelativeThreshold([In] int TailLow, [In] int TailHigh, [In] int SoftRelativeThresholdLow, [In] int SoftRelativeThresholdHigh, [In] int Softness, [In] CogBlobSegmentationPolarityConstants Polarity);
        /// <summary>
        /// PreMap and PostMap go by ref, like the property setters, and both image offsets default
        /// to 0 when omitted.
        /// </summary>
        [DispId(0x1010079), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSegmentationSubtractionImage([In] ref byte[] PreMap, [In, MarshalAs(UnmanagedType.Interface)] CogImage8Grey SubtractionImage, [In] ref byte[] PostMap, [In] int ScalingValue, [In] int SubtractionImageOffsetX = 0, [In] int SubtractionImageOffsetY = 0);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag is the property-put form and set_Tag the property-putref form of the VARIANT
        /// Tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save use a COM IStream, and fClearDirty is a COM BOOL passed as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// This explicit IPersist implementation is needed because IPersist and IPersistStream each
        /// declare GetClassID as separate .NET interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// The suspended state comes back as an int rather than a bool, so test it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
