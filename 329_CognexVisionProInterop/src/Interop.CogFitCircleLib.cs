/*
 * Declares managed proxies for a native COM circle-fitting component: a fitter object that holds
 * input points, a parameters object with the same point-editing members, a result object and a
 * tool wrapper, plus the flag and ID enumerations they use. Every member is an extern InternalCall
 * with no managed body, so the runtime forwards each call to the COM object behind the proxy. A
 * typical path is to add or set points on the fitter, call Execute to get a CogFitCircleResult,
 * then read per-point values, the circle or graphics from that result. The tool class exposes Run
 * and Terminate and builds records instead. Persistence members and the event-suppression pair
 * recur on each class that lists the matching interfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// With ComImport and this Guid, `new CogFitCircleClass()` creates the COM object by that
    /// CLSID, and FCanCreate marks the class as creatable. ComSourceInterfaces binds the
    /// ICogChangeEvent source to ICogChangeEvent_Event, so managed handlers can subscribe.
    /// SuppressUnmanagedCodeSecurity skips the code-access stack walk on each native call.
    /// ClassInterfaceType.None generates no class interface, so callers work through the listed
    /// interfaces.
    /// </summary>
    [ComImport]
    [Guid("0BCB0464-8FEB-4060-9056-23BD8709449C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogFitCircleClass : CogFitCircle, ICogFitCircle, ICogChangeEvent_Event, ICogFitCircleParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        /// <summary>
        /// get_Y and set_Y form one indexed property. Both carry the same DispId, which equals
        /// CogFitCircleStateIDs.cogFitCircle_Y, and Index picks the point whose Y coordinate is
        /// read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957494)]
        public virtual extern double get_Y([In] int Index);

        /// <summary>
        /// Only Y is passed here; SetPoint takes both X and Y for the same Index in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957494)]
        public virtual extern void set_Y([In] int Index, [In] double pVal);

        /// <summary>
        /// Takes coordinates but no index, unlike SetPoint, DeletePoint and GetPoint, which address
        /// a point by Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957509)]
        public virtual extern void AddPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957510)]
        public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957511)]
        public virtual extern void DeletePoint([In] int Index);

        /// <summary>
        /// Returns both coordinates of the point at Index through out parameters in one native
        /// call, rather than one call per coordinate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957512)]
        public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        /// <summary>
        /// Returns a CogFitCircleResult marshaled as a COM interface. SelectedSpaceName is sent as
        /// a BSTR, and "." is passed when a caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957460)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogFitCircleResult Execute([In, MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");

        /// <summary>
        /// These explicit implementations answer calls made through an ICogFitCircleParams
        /// reference. They are separate entries from the public point methods above, which carry
        /// DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitCircleParams.AddPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitCircleParams.SetPoint([In] int Index, [In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitCircleParams.DeletePoint([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitCircleParams.GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        /// <summary>
        /// The returned BSTR is converted to a managed string by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The copy is typed as ICogObject, so a caller must cast it to reach fit-circle members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Takes a ProgID or class ID as a BSTR and returns the created object as an IUnknown-based
        /// object, leaving the cast to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// This SpecialName "let" accessor sets a Tag property. The value travels as a VARIANT
        /// (UnmanagedType.Struct), so any COM-compatible value can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when the caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>
        /// GetClassID is declared twice: this public one and an explicit IPersist.GetClassID
        /// further down. IPersistStream derives from IPersist in COM, and both versions write the
        /// class GUID into the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        /// <summary>
        /// Load and Save work on a COM IStream. Save's fClearDirty is an int used as a COM BOOL,
        /// not a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// Under the standard IPersistStream contract, this reports the maximum byte count that
        /// Save may need, as a _ULARGE_INTEGER.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// Every class here that lists ICogChangeEventConfiguration declares SuspendEventDelivery
        /// and ResumeAndFireEvent together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// The non-negative values are bits, so InputImage | InputPoints = 1 | 2 = 3. All is -1, which
    /// has every bit set.
    /// </summary>
    public enum CogFitCircleCurrentRecordConstants {
        cogFitCircleCurrentRecordNone = 0,
        cogFitCircleCurrentRecordInputImage = 1,
        cogFitCircleCurrentRecordInputPoints = 2,
        cogFitCircleCurrentRecordAll = -1,
    }

    /// <summary>
    /// UsedPoints, IgnoredPoints and Circle are single bits, so for example UsedPoints | Circle = 1
    /// | 4 = 5. All is -1.
    /// </summary>
    public enum CogFitCircleLastRunRecordConstants {
        cogFitCircleLastRunRecordNone = 0,
        cogFitCircleLastRunRecordUsedPoints = 1,
        cogFitCircleLastRunRecordIgnoredPoints = 2,
        cogFitCircleLastRunRecordCircle = 4,
        cogFitCircleLastRunRecordAll = -1,
    }

    /// <summary>
    /// The Diag values are the bits 1 and 4, so ByReference | DeepCopy = 5, and All = -1 sets every
    /// bit.
    /// </summary>
    public enum CogFitCircleLastRunRecordDiagConstants {
        cogFitCircleLastRunRecordDiagNone = 0,
        cogFitCircleLastRunRecordDiagInputImageByReference = 1,
        cogFitCircleLastRunRecordDiagInputImageDeepCopy = 4,
        cogFitCircleLastRunRecordDiagAll = -1,
    }

    /// <summary>
    /// Uses the same COM wrapping as the fitter but without FCanCreate. It lists only the
    /// point-editing, change-event and event-configuration interfaces, with no persistence or
    /// cloning.
    /// </summary>
    [ComImport]
    [Guid("439B7ED2-76DA-4842-864E-358FA05FA8C9")]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogFitCircleParamsClass : CogFitCircleParams, ICogFitCircleParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {
        /// <summary>
        /// The Y accessors and point methods carry the same DispIds as on CogFitCircleClass, so
        /// both objects expose these members under identical dispatch IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957494)]
        public virtual extern double get_Y([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957494)]
        public virtual extern void set_Y([In] int Index, [In] double pVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957509)]
        public virtual extern void AddPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957510)]
        public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957511)]
        public virtual extern void DeletePoint([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957512)]
        public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// The result object has no FCanCreate and no ComSourceInterfaces, so it declares no event
    /// source. It adds ICogRecordConstructor for building records.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("359FB15D-CA87-4A47-832D-CFC8E025F625")]
    public class CogFitCircleResultClass : CogFitCircleResult, ICogFitCircleResult, ICogRecordConstructor, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        /// <summary>
        /// get_Y, get_Used and get_Distance read single values by Index. Each one is a separate COM
        /// call with its own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957823)]
        public virtual extern double get_Y([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957824)]
        public virtual extern bool get_Used([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957825)]
        public virtual extern double get_Distance([In] int Index);

        /// <summary>
        /// Fetches X, Y, Used and Distance for one Index in a single native call instead of
        /// several.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957826)]
        public virtual extern void GetXYUsedDistance([In] int Index, [Optional] out double X, [Optional] out double Y, [Optional] out bool Used, [Optional] out double Distance);

        /// <summary>
        /// The circle comes back as a CogCircle COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957828)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogCircle GetCircle();

        /// <summary>
        /// GraphicOptions is a CogFitCircleResultGraphicConstants mask. For example, Circle |
        /// CircleCenter = 8 | 16 = 24, and -1 requests all graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16957829)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogGraphicCollection CreateResultGraphics([In] CogFitCircleResultGraphicConstants GraphicOptions);

        /// <summary>
        /// The three Construct calls share one shape: a target CogRecord, a BSTR RecordKey and an
        /// int Flags. Because Flags is a plain int, enum values must be cast to pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        /// <summary>
        /// Copy returns the duplicate as ICogRecordConstructor, whereas Clone returns it as
        /// ICogObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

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
        /// This explicit version answers calls made through an IPersist reference; the public
        /// GetClassID above serves other callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    /// <summary>
    /// The values are powers of two from 1 to 16, one per graphic kind, so they combine freely. For
    /// example, TipText | UsedPoints = 3, and All = -1 sets every bit.
    /// </summary>
    public enum CogFitCircleResultGraphicConstants {
        cogFitCircleResultGraphicTipText = 1,
        cogFitCircleResultGraphicUsedPoints = 2,
        cogFitCircleResultGraphicIgnoredPoints = 4,
        cogFitCircleResultGraphicCircle = 8,
        cogFitCircleResultGraphicCircleCenter = 16,
        cogFitCircleResultGraphicAll = -1,
    }

    /// <summary>
    /// cogFitCircle_Y has the same value as the DispId on the fitter's and params' Y accessors, so
    /// for that member the state ID and the dispatch ID coincide.
    /// </summary>
    public enum CogFitCircleStateIDs {
        cogFitCircle_NumPoints = 16957492,
        cogFitCircle_X = 16957493,
        cogFitCircle_Y = 16957494,
        cogFitCircle_NumToIgnore = 16957495,
        cogFitCircle_RadiusConstraintEnabled = 16957496,
        cogFitCircle_RadiusConstraint = 16957497,
    }

    /// <summary>
    /// This creatable COM tool sources its events from ICogToolEvents rather than ICogChangeEvent.
    /// It combines ICogTool with persistence and record-construction interfaces.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents\0\0")]
    [Guid("9F584474-AAF6-47B4-AF2B-7AA29CD1D689")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogFitCircleToolClass : CogFitCircleTool, ICogFitCircleTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor {
        /// <summary>
        /// Run and Terminate carry DispIds for dispatch callers. The explicit ICogTool versions
        /// below serve calls made through an ICogTool reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16896010)]
        public virtual extern void Run();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16896011)]
        public virtual extern void Terminate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();
        /// <summary>
        /// This explicit property is reachable only through an ICogTool reference, and its getter
        /// returns the status as a COM interface.
        /// </summary>
        extern global::Cognex.VisionPro.Interop.CogRunStatus ICogTool.RunStatus { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        /// <summary>
        /// ToolName has both a getter and a setter through ICogTool, and each marshals the name as
        /// a BSTR.
        /// </summary>
        extern string ICogTool.ToolName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// Both record factories return a CogRecord interface. Their names pair with the
        /// CurrentRecordEnable and LastRunRecordEnable state IDs at the end of this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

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

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// These are the same three Construct calls as on the result class, with the same record,
        /// key and int flags parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

        /// <summary>
        /// Copy returns the duplicate typed as ICogRecordConstructor, unlike Clone, which returns
        /// ICogObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogRecordConstructor Copy();
    }

    /// <summary>
    /// The IDs fall in two numeric blocks. The first five share the 16896xxx range with the Run and
    /// Terminate DispIds, and the last three sit beside the fitter's 16957xxx IDs.
    /// </summary>
    public enum CogFitCircleToolStateIDs {
        cogFitCircleTool_RunStatus = 16896000,
        cogFitCircleTool_ToolName = 16896002,
        cogFitCircleTool_LastRunRecordEnable = 16896004,
        cogFitCircleTool_LastRunRecordDiagEnable = 16896005,
        cogFitCircleTool_CurrentRecordEnable = 16896006,
        cogFitCircleTool_InputImage = 16957539,
        cogFitCircleTool_RunParams = 16957540,
        cogFitCircleTool_Result = 16957541,
    }
}
