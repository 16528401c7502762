/*
 * Declares the COM-imported quantize operator class and the enums that go with it. Constructing
 * the class activates the COM object through its Guid. Execute and Execute2 send that object an
 * input image, an optional region mode and an optional region, and get back a result image;
 * Execute2 also returns an int array through Thresholds. The Levels property takes a value from
 * CogIPOneImageQuantizeLevelConstants. The state-ID enums list integer identifiers for this
 * operator's state and for the pixel map's Map state, and the other members share the persistence
 * and change-event contract of the other operator classes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("EEB6DF30-BD29-4806-9D72-61D8CE11BC67")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class CogIPOneImageQuantizeClass : ICogIPOneImageQuantize, CogIPOneImageQuantize, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [DispId(0x101511E)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute(
            [In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage,
            [In] [Optional] [DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode,
            [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        /// <summary>
        /// Thresholds is an out array created on the COM side and marshaled back as a SAFEARRAY of
        /// ints; this declaration does not fix its length. RegionMode and Region default the same
        /// way as in Execute.
        /// </summary>
        [DispId(0x10152D5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute2(
            [In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage,
            [In] [Optional] [DefaultParameterValue((CogRegionModeConstants)1)] CogRegionModeConstants RegionMode,
            [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region,
            [Out] [Optional] out int[] Thresholds);

        /// <summary>
        /// Levels is a COM property with DispId 0x1015171, which differs from the Levels state ID
        /// 0x1015181 further down, so the two numbers are not interchangeable when the property is
        /// addressed by id.
        /// </summary>
        [DispId(0x1015171)]
        public virtual extern CogIPOneImageQuantizeLevelConstants Levels
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// This explicit interface implementation routes calls made through the generic operator
        /// interface to the same COM Execute, with the same RegionMode default of 1.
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

    /// <summary>
    /// Holds a single state identifier for the pixel map's Map. Its value 0x101530E differs from
    /// the Map property's DispId 0x101530B, so one cannot stand in for the other.
    /// </summary>
    public enum CogIPOneImagePixelMapStateIDs
    {
        cogIPOneImagePixelMap_Map = 0x101530E
    }

    /// <summary>
    /// The stored values run from 0 to 6 while the names count levels in powers of two, so value n
    /// names 2^(n+1) levels. For example, value 3 is cogIPOneImageQuantizeLevels16 because 2^(3+1)
    /// is 16, and value 6 gives 128.
    /// </summary>
    public enum CogIPOneImageQuantizeLevelConstants
    {
        cogIPOneImageQuantizeLevels2 = 0,
        cogIPOneImageQuantizeLevels4 = 1,
        cogIPOneImageQuantizeLevels8 = 2,
        cogIPOneImageQuantizeLevels16 = 3,
        cogIPOneImageQuantizeLevels32 = 4,
        cogIPOneImageQuantizeLevels64 = 5,
        cogIPOneImageQuantizeLevels128 = 6
    }

    /// <summary>
    /// These are state identifiers for the quantize operator, kept separate from its DispIds; the
    /// Levels entry here is 0x1015181, not the 0x1015171 used by the property.
    /// </summary>
    public enum CogIPOneImageQuantizeStateIDs
    {
        cogIPOneImageQuantize_Enabled = 0x101515D,
        cogIPOneImageQuantize_OperatorName = 0x101515E,
        cogIPOneImageQuantize_ControlProgID = 0x1015192,
        cogIPOneImageQuantize_Levels = 0x1015181
    }
}
