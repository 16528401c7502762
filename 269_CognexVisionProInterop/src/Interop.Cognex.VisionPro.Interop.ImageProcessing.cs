/*
 * Declares managed wrappers for COM image-processing objects that take two input images, plus the
 * integer enumerations used by their settings and records. Each class is a ComImport coclass, so
 * there is no managed logic here: every extern InternalCall member is forwarded by the runtime to
 * the COM object registered under the class Guid. The tool class reaches the same native
 * operations through public members and explicit interface members. The min/max class adds a
 * direct Execute call that returns an output image from two inputs and optional regions.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so callers reach members only through
    /// the implemented interfaces. SuppressUnmanagedCodeSecurity skips the unmanaged-code
    /// permission stack walk on each call. ComSourceInterfaces names the event interface this
    /// object raises, which ICogChangeEvent_Event exposes as managed events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), Guid("C54CEDB6-B96B-44D1-8AE5-2DAC6BCCA4CE"), ComImport, SuppressUnmanagedCodeSecurity]
    public class CogIPTwoImageAddParamsClass : ICogIPTwoImageAddParams, CogIPTwoImageAddParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// An InternalCall extern has no managed body; the call goes straight to the COM object,
        /// and a failing HRESULT reaches the caller as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Typed as int rather than bool, so callers compare it numerically instead of treating it
        /// as a managed flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// The numeric values, not the names, are what any integer comparison or marshaled call sees,
    /// so renumbering a member changes behavior even if every name stays the same.
    /// </summary>
    public enum CogIPTwoImageAddStateIDs
    {
        cogIPTwoImageAdd_RegionModeA = 0x10151b5,
        cogIPTwoImageAdd_RegionModeB = 0x10151b6,
        cogIPTwoImageAdd_ImageAlignmentEnabled = 0x10151b9,
        cogIPTwoImageAdd_ImageAAlignmentX = 0x10151ba,
        cogIPTwoImageAdd_ImageAAlignmentY = 0x1015250,
        cogIPTwoImageAdd_ImageBAlignmentX = 0x1015252,
        cogIPTwoImageAdd_ImageBAlignmentY = 0x1015253,
        cogIPTwoImageAdd_SpaceTreeMode = 0x10152ce,
        cogIPTwoImageAdd_MergedSpaceTreeName = 0x10152d1,
        cogIPTwoImageAdd_OverflowMode = 0x10151d6,
        cogIPTwoImageAdd_OutputImageFormat = 0x10151d8
    }

    /// <summary>
    /// Using new on this ComImport class creates the COM object registered under its Guid;
    /// FCanCreate marks the coclass as creatable in the type library.
    /// </summary>
    [Guid("57C07712-AA55-4AB7-8B78-D46DE063A91C"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogIPTwoImageAddToolClass : ICogIPTwoImageAddTool, CogIPTwoImageAddTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// The DispId lets late-bound IDispatch callers find this member. Calls made through an
        /// ICogTool reference go to the explicit ICogTool.Run below instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101d00a)]
        public virtual extern void Run();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101d00b)]
        public virtual extern void Terminate();

        /// <summary>
        /// The getter returns an interface pointer wrapped as a managed CogRunStatus object.
        /// </summary>
        extern CogRunStatus ICogTool.RunStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();
        /// <summary>
        /// The name crosses the boundary as a COM BSTR in both directions.
        /// </summary>
        extern string ICogTool.ToolName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();

        /// <summary>
        /// SpecialName marks these get_/set_ methods as property accessors, so languages that
        /// understand it present each pair as a single property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);
        /// <summary>
        /// The collection comes back as a live COM interface wrapper, so it is not a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        /// <summary>
        /// Each call asks the COM object for a record and hands back an interface wrapper for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_ControlProgID([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
        /// <summary>
        /// The name returns as a BSTR and arrives as a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The string is passed as a BSTR and the result returns as a bare IUnknown. Callers cast
        /// it to the interface they expect, and a wrong cast fails at that cast rather than here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag is marshaled as a COM VARIANT, so any value that fits in a VARIANT can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag and set_Tag map to the COM property put and put-by-reference forms. Both take
        /// the same VARIANT, and they differ only in which native accessor runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// When the caller omits Options, the default value is passed unchanged to the native
        /// Persist.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        /// <summary>
        /// The flag is passed to the native object as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        /// <summary>
        /// SpecialName pairs this with set_HasChanged as one read/write property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        /// <summary>
        /// Serves IPersistStream callers. The explicit IPersist.GetClassID below serves callers
        /// holding an IPersist reference, and both go to the native implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty follows the COM BOOL convention: a nonzero value asks the object to clear
        /// its dirty state after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The size estimate returns through the out parameter as a 64-bit unsigned COM structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Only reached through an IPersist-typed reference; class-typed calls use the public
        /// GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// Values must stay as declared; they are opaque identifiers with no ordering, so arithmetic on
    /// them has no meaning.
    /// </summary>
    public enum CogIPTwoImageAddToolStateIDs
    {
        cogIPTwoImageAddTool_RunStatus = 0x101d000,
        cogIPTwoImageAddTool_ToolName = 0x101d002,
        cogIPTwoImageAddTool_LastRunRecordEnable = 0x101d004,
        cogIPTwoImageAddTool_LastRunRecordDiagEnable = 0x101d005,
        cogIPTwoImageAddTool_CurrentRecordEnable = 0x101d006,
        cogIPTwoImageAddTool_InputImageA = 0x1015258,
        cogIPTwoImageAddTool_InputImageB = 0x1015259,
        cogIPTwoImageAddTool_OutputImage = 0x101525a,
        cogIPTwoImageAddTool_RunParams = 0x101525b,
        cogIPTwoImageAddTool_RegionA = 0x101525c,
        cogIPTwoImageAddTool_RegionB = 0x101525d
    }

    /// <summary>
    /// Unlike the Params classes, this class combines the operation itself, its parameter
    /// interface, persistence and change events. Settings made through ICogIPTwoImageMinMaxParams
    /// live on the same COM object that Execute runs on.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), Guid("3087034E-4714-457D-851D-812D16A7B437"), TypeLibType(TypeLibTypeFlags.FCanCreate), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogIPTwoImageMinMaxClass : ICogIPTwoImageMinMax, CogIPTwoImageMinMax, ICogChangeEvent_Event, ICogIPTwoImageMinMaxParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// RegionA and RegionB carry Optional, so late-bound or optional-aware callers may leave
        /// them out; both images are required. The result returns as a new interface wrapper around
        /// the COM image.
        /// </summary>
        [DispId(0x10152c6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImageA, [MarshalAs(UnmanagedType.Interface), In] ICogImage InputImageB, [Optional, MarshalAs(UnmanagedType.Interface), In] ICogRegion RegionA, [MarshalAs(UnmanagedType.Interface), In, Optional] ICogRegion RegionB);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Same default as the tool class: an omitted Options value is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xffffff);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Explicit IPersist version; it shares the native implementation with the public
        /// GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// Event-configuration members sit on the same object as Execute, so suspending delivery
        /// here affects change events raised by this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Members are distinct bits meant to be ORed, for example InputImages | Regions = 1 | 2 = 3,
    /// even though the enum carries no Flags attribute.
    /// </summary>
    public enum CogIPTwoImageMinMaxCurrentRecordConstants
    {
        cogIPTwoImageMinMaxCurrentRecordNone = 0,
        cogIPTwoImageMinMaxCurrentRecordInputImages = 1,
        cogIPTwoImageMinMaxCurrentRecordRegions = 2,
        cogIPTwoImageMinMaxCurrentRecordAlignmentPoints = 4,
        /// <summary>
        /// -1 has every bit set, so it includes each listed flag and any bits not named here.
        /// </summary>
        cogIPTwoImageMinMaxCurrentRecordAll = -1
    }

    /// <summary>
    /// 0 is the default for a zero-initialized field, so an unset format means
    /// DeepestOfInputImages.
    /// </summary>
    public enum CogIPTwoImageMinMaxFormatConstants
    {
        cogIPTwoImageMinMaxFormatDeepestOfInputImages = 0,
        cogIPTwoImageMinMaxFormat8Grey = 1
    }

    /// <summary>
    /// OutputImage uses bit 2, and no member here uses bit 1; All is -1 and so also covers unnamed
    /// bits.
    /// </summary>
    public enum CogIPTwoImageMinMaxLastRunRecordConstants
    {
        cogIPTwoImageMinMaxLastRunRecordNone = 0,
        cogIPTwoImageMinMaxLastRunRecordOutputImage = 2,
        cogIPTwoImageMinMaxLastRunRecordAll = -1
    }

    /// <summary>
    /// Bit flags again, for example Regions | OverlapMasks = 0x100 | 0x400 = 0x500. The gaps
    /// between values leave bits with no name in this enum.
    /// </summary>
    public enum CogIPTwoImageMinMaxLastRunRecordDiagConstants
    {
        cogIPTwoImageMinMaxLastRunRecordDiagNone = 0,
        /// <summary>
        /// ByReference (1) and DeepCopy (4) are separate bits, so a combined value can hold both;
        /// the enum itself does not prevent that.
        /// </summary>
        cogIPTwoImageMinMaxLastRunRecordDiagInputImagesByReference = 1,
        cogIPTwoImageMinMaxLastRunRecordDiagInputImagesDeepCopy = 4,
        cogIPTwoImageMinMaxLastRunRecordDiagTransformedRegionImages = 0x20,
        cogIPTwoImageMinMaxLastRunRecordDiagRegions = 0x100,
        cogIPTwoImageMinMaxLastRunRecordDiagImageAlignmentPoints = 0x200,
        cogIPTwoImageMinMaxLastRunRecordDiagOverlapMasks = 0x400,
        cogIPTwoImageMinMaxLastRunRecordDiagAll = -1
    }

    /// <summary>
    /// With no explicit values, Min is 0 and Max is 1, so a default-initialized value means Min.
    /// </summary>
    public enum CogIPTwoImageMinMaxOperationConstants
    {
        cogIPTwoImageMinMaxOperationMin,
        cogIPTwoImageMinMaxOperationMax
    }

    /// <summary>
    /// The only members declared in this body are event-delivery calls forwarded to the COM object;
    /// the Params interfaces are reached through casts. It lacks the FCanCreate flag that the tool
    /// and min/max classes carry.
    /// </summary>
    [Guid("8919736D-5FF6-469E-B09D-F20C755915F3"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogIPTwoImageMinMaxParamsClass : ICogIPTwoImageMinMaxParams, CogIPTwoImageMinMaxParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// Identifiers for the min/max parameters. They are not sequential, so code that checks a range
    /// or iterates by increment would skip or misread members.
    /// </summary>
    public enum CogIPTwoImageMinMaxStateIDs
    {
        cogIPTwoImageMinMax_RegionModeA = 0x1015270,
        cogIPTwoImageMinMax_RegionModeB = 0x1015271,
        cogIPTwoImageMinMax_ImageAlignmentEnabled = 0x1015272,
        cogIPTwoImageMinMax_ImageAAlignmentX = 0x1015273,
        cogIPTwoImageMinMax_ImageAAlignmentY = 0x1015274,
        cogIPTwoImageMinMax_ImageBAlignmentX = 0x1015275,
        cogIPTwoImageMinMax_ImageBAlignmentY = 0x1015276,
        cogIPTwoImageMinMax_SpaceTreeMode = 0x10152d0,
        cogIPTwoImageMinMax_MergedSpaceTreeName = 0x10152d3,
        cogIPTwoImageMinMax_Operation = 0x1015277,
        cogIPTwoImageMinMax_OutputImageFormat = 0x10152ca
    }
}
