/*
 * Wraps three imported COM classes, one that subtracts one image from another and two that average
 * a series of 8-bit grey images, together with the enums that name their state items and record
 * options. None of the class members has a managed body: each is an extern the runtime routes
 * through the interface that declares it to the native object identified by the class Guid. The
 * subtract tool and the averager share the same groups of members for event suspension, tagging,
 * cloning, archive persistence and stream persistence, layered over their own operations. The
 * record enums hold single-bit flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// Because of ComImport and the Guid, calling new on this class creates the native coclass
    /// registered under that Guid instead of a managed object. FCanCreate marks the class as
    /// creatable, and ClassInterfaceType.None means no class interface is generated, so callers
    /// reach the members through the listed interfaces.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces(typeof(ICogToolEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B1998211-C3F2-447F-A934-E9DF7515F2C0")]
    public class CogIPTwoImageSubtractToolClass : ICogIPTwoImageSubtractTool, CogIPTwoImageSubtractTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        /// <summary>
        /// The public Run carries a DispId for late-bound callers, and the explicit ICogTool.Run
        /// below fills that interface's slot, so calls from either route reach the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896010)]
        public extern virtual void Run();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16896011)]
        public extern virtual void Terminate();

        /// <summary>
        /// RunStatus is implemented explicitly, so it is only reachable after casting to ICogTool,
        /// and it comes back as a COM interface reference rather than a copied value.
        /// </summary>
        extern CogRunStatus ICogTool.RunStatus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();

        /// <summary>
        /// ToolName is converted between a .NET string and a BSTR in both directions, and the In
        /// marker means the setter sends the string to the native object without marshalling it
        /// back.
        /// </summary>
        extern string ICogTool.ToolName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();

        /// <summary>
        /// SpecialName get_ and set_ methods are the accessor halves of interface properties; on
        /// the class they are called as plain methods, and each getter is paired with the setter of
        /// the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual CogToolLastRunRecordConstants get_LastRunRecordEnableBase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual CogToolCurrentRecordConstants get_CurrentRecordEnableBase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);

        /// <summary>
        /// Both exposed-property getters return a collection interface held by a runtime callable
        /// wrapper, which keeps the native collection alive until that wrapper is released or
        /// collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogStringCollection get_ExposedInputProperties();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogStringCollection get_ExposedOutputProperties();

        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a record object as an interface
        /// reference through its own wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRecord CreateCurrentRecord();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogRecord CreateLastRunRecord();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ControlProgID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_ControlProgID([In][MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are separate native calls; events raised
        /// through ICogToolEvents_Event go through the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();

        /// <summary>
        /// The suspended state is returned as an int instead of a bool, so test it against zero
        /// rather than comparing it with a particular true value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_EventDeliverySuspended();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogObject Clone();

        /// <summary>
        /// CreateObject accepts either a ProgID or a class ID in one BSTR and returns the result as
        /// a bare IUnknown, which the caller must cast to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Tag is marshalled as a VARIANT, so any value a VARIANT can carry fits; let_Tag is the
        /// by-value put and set_Tag the by-reference put of the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_Tag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll, so leaving it out saves every persisted part.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        /// <summary>
        /// PreLoad and PostLoad belong to ICogPersistArchive; the CreatedDuringLoad flag passed to
        /// PostLoad is sent to the native object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual bool get_HasChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_HasChanged([In] bool pVal);

        /// <summary>
        /// This GetClassID serves IPersistStream, while the explicit IPersist.GetClassID at the end
        /// fills the base interface's slot, so both interfaces hand back the class Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

        /// <summary>
        /// fClearDirty is a COM BOOL sent as an int, so any nonzero value asks the object to clear
        /// its dirty state once the stream is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// The size bound comes back as an unsigned 64-bit struct through an out parameter rather
        /// than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// The members form two numeric ranges: general tool items from 16896000 to 16896006, and
    /// image, parameter and region items from 16863873 to 16863878.
    /// </summary>
    public enum CogIPTwoImageSubtractToolStateIDs {
        cogIPTwoImageSubtractTool_RunStatus = 16896000,
        cogIPTwoImageSubtractTool_ToolName = 16896002,
        cogIPTwoImageSubtractTool_LastRunRecordEnable = 16896004,
        cogIPTwoImageSubtractTool_LastRunRecordDiagEnable = 16896005,
        cogIPTwoImageSubtractTool_CurrentRecordEnable = 16896006,
        cogIPTwoImageSubtractTool_InputImageA = 16863873,
        cogIPTwoImageSubtractTool_InputImageB = 16863874,
        cogIPTwoImageSubtractTool_OutputImage = 16863875,
        cogIPTwoImageSubtractTool_RunParams = 16863876,
        cogIPTwoImageSubtractTool_RegionA = 16863877,
        cogIPTwoImageSubtractTool_RegionB = 16863878
    }

    /// <summary>
    /// Set up the same way as the subtract tool, but its events come from ICogChangeEvent, and it
    /// implements ICogImageAverageParams directly, so its parameters are set on the averager
    /// itself.
    /// </summary>
    [Guid("72E3ECCC-7F18-4312-A82E-7D09F2F70049")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces(typeof(ICogChangeEvent))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogImageAverageClass : ICogImageAverage, CogImageAverage, ICogChangeEvent_Event, ICogImageAverageParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        /// <summary>
        /// Region is marked Optional, so late-bound callers can leave it out and COM passes a
        /// missing value in its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17047558)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] CogImage8Grey InputImage, [In][Optional][MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17047559)]
        public extern virtual void Reset();

        /// <summary>
        /// ExecuteAverage and ExecuteStandardDeviation each return a new grey image interface and
        /// take no arguments, so they work only on state already held by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17047560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogImage8Grey ExecuteAverage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17047589)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CogImage8Grey ExecuteStandardDeviation();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_Tag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual bool get_HasChanged();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_HasChanged([In] bool pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// These event-delivery members sit after the persistence members here; since every call is
        /// routed by interface, their position in the class does not affect which native method
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_EventDeliverySuspended();
    }

    /// <summary>
    /// The named values are separate bits and can be ORed together: InputImage | Region gives 6,
    /// while All is -1 and so has every bit set, including bits that have no name.
    /// </summary>
    public enum CogImageAverageCurrentRecordConstants {
        cogImageAverageCurrentRecordNone = 0,
        cogImageAverageCurrentRecordInputImage = 2,
        cogImageAverageCurrentRecordRegion = 4,
        cogImageAverageCurrentRecordAll = -1 // 0xFFFFFFFF
    }

    /// <summary>
    /// AverageImage (2) and StandardDeviationImage (4) combine to 6; None (0) records nothing.
    /// </summary>
    public enum CogImageAverageLastRunRecordConstants {
        cogImageAverageLastRunRecordNone = 0,
        cogImageAverageLastRunRecordAverageImage = 2,
        cogImageAverageLastRunRecordStandardDeviationImage = 4,
        cogImageAverageLastRunRecordAll = -1 // 0xFFFFFFFF
    }

    /// <summary>
    /// Each named value is a single bit, so InputImageDeepCopy | Region gives 4 + 16 = 20;
    /// ByReference (1) and DeepCopy (4) are separate bits, so setting both ORs them to 5.
    /// </summary>
    public enum CogImageAverageLastRunRecordDiagConstants {
        cogImageAverageLastRunRecordDiagNone = 0,
        cogImageAverageLastRunRecordDiagInputImageByReference = 1,
        cogImageAverageLastRunRecordDiagInputImageDeepCopy = 4,
        cogImageAverageLastRunRecordDiagRegion = 16, // 0x00000010
        cogImageAverageLastRunRecordDiagTransformedRegionPixels = 32, // 0x00000020
        cogImageAverageLastRunRecordDiagAll = -1 // 0xFFFFFFFF
    }

    /// <summary>
    /// Unlike the two classes above, this one has no FCanCreate flag, and it exposes only event
    /// members beyond its parameter interfaces.
    /// </summary>
    [Guid("DE0782D8-739A-49EC-9E00-B722E1F8F68B")]
    [ComImport]
    [ComSourceInterfaces(typeof(ICogChangeEvent))]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogImageAverageParamsClass : ICogImageAverageParams, CogImageAverageParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_EventDeliverySuspended();
    }

    /// <summary>
    /// These three IDs are consecutive, from 17047553 to 17047555, and sit in the same range as the
    /// averager's DispIds.
    /// </summary>
    public enum CogImageAverageStateIDs {
        cogImageAverage_RegionMode = 17047553,
        cogImageAverage_StandardDeviationEnabled = 17047554,
        cogImageAverage_NumImages = 17047555
    }
}
