/*
 * Declares managed wrappers for three COM classes (the PatInspect result, run-parameter and tool
 * objects) and two enums of integer state identifiers. Each class is marked ComImport with a CLSID
 * Guid, so constructing one asks COM to create the native object. The runtime routes every extern
 * InternalCall member to that object, and the classes hold no managed fields or logic of their
 * own. Data leaves through interface-typed return values, which the runtime wraps in further
 * wrappers, and through BSTR and VARIANT values converted by the marshaler.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ClassInterface((short) 0) is ClassInterfaceType.None, so no extra class interface is
    /// generated and the object is reached only through the listed interfaces. TypeLibType((short)
    /// 2) is the FCanCreate flag. SuppressUnmanagedCodeSecurity skips the security stack walk on
    /// each transition into native code, where the code-access security model honors it.
    /// </summary>
    [ComImport, Guid("2FB45A5E-79B3-49E4-AEC1-C3A3284FC193"), TypeLibType((short) 2), ClassInterface((short) 0), SuppressUnmanagedCodeSecurity]
    public class CogPatInspectResultClass : ICogPatInspectResult, CogPatInspectResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor
    {
        /// <summary>
        /// The argument selects which difference image is returned. The runtime wraps the interface
        /// pointer that comes back, and a null pointer arrives as null. DispId only matters when
        /// the member is invoked through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x104003C), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogImage8Grey get_DifferenceImage([In] CogPatInspectDifferenceImageConstants WhichImage);
        /// <summary>
        /// This takes the same selector as get_DifferenceImage but has its own dispatch identifier,
        /// so the two are distinct calls on the native object.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x104002E)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogImage8Grey get_DifferenceImageRaw([In] CogPatInspectDifferenceImageConstants WhichImage);
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and releases the native
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The identifier string is passed as a BSTR. The result comes back as a raw IUnknown typed
        /// as object, so the caller must cast it to the interface it expects, and a cast the object
        /// does not support throws InvalidCastException.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        /// <summary>
        /// Tag travels as a VARIANT (UnmanagedType.Struct), so any value the marshaler can map to a
        /// VARIANT can be stored and read back as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        /// <summary>
        /// let_Tag and set_Tag are the by-value and by-reference put accessors of the same
        /// property, following the COM propput and propputref convention, and both take a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// The default for Options is compiled into each caller that omits the argument, so
        /// changing it here does not affect assemblies already built against this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xFFFFFF);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);
        /// <summary>
        /// GetClassID writes the CLSID through an out parameter instead of returning it. This
        /// public member serves class-typed and IPersistStream references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        /// <summary>
        /// Load and Save work on a caller-supplied COM IStream, reading or writing from its current
        /// position. A nonzero fClearDirty passed to Save asks the object to clear its dirty state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The upper bound on the bytes Save would write comes back in a 64-bit _ULARGE_INTEGER out
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// This explicit implementation is reached only through an IPersist reference, and it
        /// forwards to the same native object as the public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// Each ConstructRecord method receives a CogRecord interface, a key string passed as a
        /// BSTR, and an integer Flags value that is handed to the native object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([MarshalAs(UnmanagedType.Interface), In] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        /// <summary>
        /// Unlike Clone, which is typed as ICogObject, Copy returns the object typed as the
        /// record-construction interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();
    }

    /// <summary>
    /// Besides persistence, this class lists ICogChangeEvent as its COM event source. The
    /// ComSourceInterfaces string names the assembly-qualified interface, and the trailing double
    /// null terminates the null-separated list the attribute expects. Implementing
    /// ICogChangeEvent_Event lets managed handlers subscribe through the runtime's event glue.
    /// </summary>
    [ComImport, Guid("2AAC457E-DA55-4E8A-889E-DDEAD5E3BA74"), TypeLibType((short) 2), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), SuppressUnmanagedCodeSecurity, ClassInterface((short) 0)]
    public class CogPatInspectRunParamsClass : ICogPatInspectRunParams, CogPatInspectRunParams, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xFFFFFF);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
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
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// The wrapper keeps no state, so the native object does all bookkeeping for suspending and
        /// resuming delivery, including any nesting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// This returns an int rather than a bool, so callers test it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }

    /// <summary>
    /// These are identifiers of the run-parameter state items. The values are neither contiguous
    /// nor in declaration order, so use the names rather than ranges or arithmetic.
    /// </summary>
    public enum CogPatInspectRunParamsStateIDs
    {
        cogPatInspectRunParams_NormalizationMode = 0x1040030,
        /// <summary>
        /// TailHigh is numerically one above TailLow even though it is listed first.
        /// </summary>
        cogPatInspectRunParams_TailHigh = 0x1040032,
        cogPatInspectRunParams_TailLow = 0x1040031,
        cogPatInspectRunParams_MatchImages = 0x104003e,
        cogPatInspectRunParams_DifferenceImages = 0x104003f,
        cogPatInspectRunParams_DifferenceImagesRaw = 0x1040040,
        cogPatInspectRunParams_ComputeCorrelationScore = 0x1040046,
        cogPatInspectRunParams_NeighborhoodWidth = 0x104004d,
        cogPatInspectRunParams_NeighborhoodHeight = 0x104004e
    }

    /// <summary>
    /// This class adds ICogToolEvents as its event source along with the ICogTool contract, so the
    /// tool can be run and terminated through its own interface and through ICogTool.
    /// </summary>
    [ComImport, ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), TypeLibType((short) 2), Guid("056B5CB8-52FC-4158-B2FB-F401E64219E5"), SuppressUnmanagedCodeSecurity, ClassInterface((short) 0)]
    public class CogPatInspectToolClass : ICogPatInspectTool, CogPatInspectTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor
    {
        /// <summary>
        /// Calls on a class-typed reference bind to this public Run, which carries an explicit
        /// DispId. Calls through an ICogTool reference bind to the explicit ICogTool.Run below, and
        /// both forward to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101D00A)]
        public virtual extern void Run();
        [DispId(0x101D00B), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        /// <summary>
        /// Only a getter is declared, so RunStatus is read-only and reachable only through an
        /// ICogTool reference. The status object comes back as an interface wrapper.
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
        /// Both accessors are explicit, so ToolName can be read and written only through an
        /// ICogTool reference. The setter's value is passed as a BSTR.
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
        /// The three EnableBase get and set pairs pass their enum values as the underlying integer
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);
        /// <summary>
        /// ExposedInputProperties and ExposedOutputProperties are declared with getters only, each
        /// returning a collection interface from the native tool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a new CogRecord interface
        /// produced by the native tool on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        /// <summary>
        /// ControlProgID is a string property split into get_ and set_ methods, marshalled as a
        /// BSTR in both directions.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_ControlProgID([In, MarshalAs(UnmanagedType.BStr)] string pVal);
        /// <summary>
        /// The tool keeps no managed state either, so suspend and resume handling for its change
        /// events rests entirely with the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// As with the run-parameter class, this flag comes back as an int, so compare it against
        /// zero.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The result is a raw IUnknown typed as object, so cast it to the expected interface
        /// before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants) 0xFFFFFF);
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
        /// This explicit IPersist member lets an IPersist-typed reference reach the same native
        /// GetClassID as the public one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// The tool builds records through the same three-step contract as the result class:
        /// content, annotation and items, each given a record, a key and pass-through flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([MarshalAs(UnmanagedType.Interface), In] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        /// <summary>
        /// Copy yields the tool as an ICogRecordConstructor, separate from Clone's ICogObject view.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();
    }

    /// <summary>
    /// The tool state identifiers come from two numeric ranges, 0x101dxxx and 0x104xxxx, with gaps
    /// inside each, so treat them as opaque constants.
    /// </summary>
    public enum CogPatInspectToolStateIDs
    {
        /// <summary>
        /// RunStatus, ToolName and the three record-enable identifiers share the lower range, while
        /// the identifiers for pose, result, image, pattern and run parameters sit in the higher
        /// one.
        /// </summary>
        cogPatInspectTool_RunStatus = 0x101d000,
        cogPatInspectTool_Pose = 0x1040034,
        cogPatInspectTool_Result = 0x1040036,
        cogPatInspectTool_ToolName = 0x101d002,
        cogPatInspectTool_InputImage = 0x1040007,
        cogPatInspectTool_Pattern = 0x1040035,
        cogPatInspectTool_RunParams = 0x1040048,
        cogPatInspectTool_LastRunRecordEnable = 0x101d004,
        cogPatInspectTool_CurrentRecordEnable = 0x101d006,
        cogPatInspectTool_LastRunRecordDiagEnable = 0x101d005
    }

}
