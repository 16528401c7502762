/*
 * Declares COM interop wrappers for an ellipse-fitting component: four coclasses whose extern
 * members the runtime forwards to the underlying COM objects, and the enums for record flags,
 * result graphics and state identifiers. Points are edited through AddPoint, SetPoint,
 * DeletePoint, GetPoint and the indexed Y accessors. These exist on the params class and also on
 * the fit class, which implements the same params interface and whose Execute returns a result
 * object. The tool class exposes Run and Terminate and builds current and last-run records. Most
 * of the classes share archive and IStream persistence and change-event configuration.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    //
    // Interop Coclasses
    //

    [ComImport, Guid("B543114D-C2ED-40D2-8F1A-FA2BCC2C9C8D"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CogFitEllipseClass : ICogFitEllipse, CogFitEllipse, ICogChangeEvent_Event, ICogFitEllipseParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Indexed Y of a stored point. The getter and setter carry the same DispId, which is how
        /// COM Automation pairs a property's get and put, and that number equals cogFitEllipse_Y in
        /// CogFitEllipseStateIDs. The class is ComImport with ClassInterfaceType.None, so every
        /// extern member here runs in the COM object, not in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x102C010)]
        public virtual extern double get_Y([In] int Index);
        /// <summary>
        /// Index picks which stored point's Y is written; any range check on Index happens inside
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x102C010)]
        public virtual extern void set_Y([In] int Index, [In] double pVal);
        /// <summary>
        /// The DispIds of AddPoint, SetPoint, DeletePoint and GetPoint run from 0x102C041 to
        /// 0x102C044, the same numbers used on CogFitEllipseParamsClass.
        /// </summary>
        [DispId(0x102C041), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddPoint([In] double X, [In] double Y);
        /// <summary>
        /// Replaces both coordinates at Index in one call, instead of separate X and Y writes.
        /// </summary>
        [DispId(0x102C042), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C043)]
        public virtual extern void DeletePoint([In] int Index);
        /// <summary>
        /// Both outputs are marked Optional so late-bound callers may omit them; C# callers must
        /// still supply out variables.
        /// </summary>
        [DispId(0x102C044), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);
        /// <summary>
        /// Returns the fit as a CogFitEllipseResult interface. C# inserts the "." default into each
        /// caller at compile time, so changing it here leaves already compiled callers on the old
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C020)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogFitEllipseResult Execute([MarshalAs(UnmanagedType.BStr), In] string SelectedSpaceName = ".");
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// Takes either a ProgID or a class ID string and returns the raw IUnknown pointer as
        /// object, so callers must cast to the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// let_ is the Automation form of a by-value property put; UnmanagedType.Struct marshals
        /// the object as a VARIANT, so the value must be Automation-compatible.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// When Options is omitted, the caller passes cogPersistOptionAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        /// <summary>
        /// CreatedDuringLoad is passed straight through to the COM object as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// Under the IPersistStream contract, a nonzero fClearDirty asks the object to reset its
        /// dirty state after writing; the flag is an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// _ULARGE_INTEGER receives the 64-bit upper bound on the bytes Save would write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// This explicit IPersist member gives that interface its own extern entry, apart from the
        /// public GetClassID reached through IPersistStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// Part of ICogChangeEventConfiguration. The events it relates to are declared in
        /// ComSourceInterfaces, whose string is a null-separated list of event interfaces ending in
        /// a double null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Explicit ICogFitEllipseParams members give that interface its own entries alongside the
        /// public methods of the same signature; calls made through an ICogFitEllipseParams
        /// reference land here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitEllipseParams.AddPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitEllipseParams.SetPoint([In] int Index, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitEllipseParams.DeletePoint([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogFitEllipseParams.GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);
    }

    [ComImport, Guid("7444228B-F7D4-432B-B5E4-E731084F2FA3"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class CogFitEllipseParamsClass : ICogFitEllipseParams, CogFitEllipseParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        /// <summary>
        /// Same point-editing DispIds as CogFitEllipseClass. Unlike that class, it has no
        /// TypeLibType FCanCreate flag and implements no ICogObject or persistence interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x102C010)]
        public virtual extern double get_Y([In] int Index);
        [SpecialName, DispId(0x102C010), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Y([In] int Index, [In] double pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C041)]
        public virtual extern void AddPoint([In] double X, [In] double Y);
        [DispId(0x102C042), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C043)]
        public virtual extern void DeletePoint([In] int Index);
        [DispId(0x102C044), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);
        /// <summary>
        /// Comes from ICogChangeEventConfiguration, like the matching pair on the fit and tool
        /// classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    [ComImport, Guid("00ED9485-968F-4B45-A4F5-30728236ADF6"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents\0\0"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class CogFitEllipseToolClass : ICogFitEllipseTool, CogFitEllipseTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Run and Terminate carry DispIds in the 0x101D range, the same range as the first five
        /// CogFitEllipseToolStateIDs values. ICogTool.Run and ICogTool.Terminate below are separate
        /// explicit entries.
        /// </summary>
        [DispId(0x101D00A), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x101D00B)]
        public virtual extern void Terminate();
        /// <summary>
        /// Returns a new CogRecord interface; CreateLastRunRecord below has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// Accepts a ProgID or a class ID string and returns IUnknown as object, as on the fit
        /// class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Persists to a CogArchive; when Options is omitted the caller passes cogPersistOptionAll.
        /// </summary>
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
        /// <summary>
        /// A nonzero fClearDirty follows the IPersistStream meaning of clearing the dirty state
        /// after the write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// The explicit IPersist entry keeps that interface's GetClassID slot distinct from the
        /// public one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();
        /// <summary>
        /// RunStatus is reachable only through an ICogTool reference and only as a getter,
        /// marshaled as an interface pointer.
        /// </summary>
        extern global::Cognex.VisionPro.Interop.CogRunStatus ICogTool.RunStatus { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        /// <summary>
        /// ToolName is readable and writable only through ICogTool; both accessors marshal the
        /// string as a BSTR.
        /// </summary>
        extern string ICogTool.ToolName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("44609C43-51F9-4FE0-AC5D-9B88E5D9B57B"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class CogFitEllipseResultClass : ICogFitEllipseResult, CogFitEllipseResult, ICogRecordConstructor, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Every per-point member on the result is a getter indexed by point, so a result is read
        /// but never edited through these members.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C16F)]
        public virtual extern double get_Y([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x102C170), SpecialName]
        public virtual extern bool get_Used([In] int Index);
        [DispId(0x102C171), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Distance([In] int Index);
        /// <summary>
        /// Fetches X, Y, Used and Distance for one index in a single COM call instead of separate
        /// getter round trips; each output is Optional for late-bound callers.
        /// </summary>
        [DispId(0x102C172), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetXYUsedDistance([In] int Index, [Optional] out double X, [Optional] out double Y, [Optional] out bool Used, [Optional] out double Distance);
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x102C174), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogEllipse GetEllipse();
        /// <summary>
        /// GraphicOptions is a bit mask from CogFitEllipseResultGraphicConstants. For example,
        /// UsedPoints | Ellipse = 2 | 8 = 10 asks for two parts, and All (-1) sets every bit.
        /// </summary>
        [DispId(0x102C175), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogGraphicCollection CreateResultGraphics([In] CogFitEllipseResultGraphicConstants GraphicOptions);
        /// <summary>
        /// The three Construct methods take the same Record, RecordKey and Flags. RecordKey and
        /// Flags have no In attribute but are passed by value, so they still marshal only inward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);
        /// <summary>
        /// Returns the copy as ICogRecordConstructor, so callers must cast it to reach result
        /// members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogRecordConstructor Copy();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// As on the other classes, an omitted Options becomes cogPersistOptionAll at the call
        /// site.
        /// </summary>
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
    }

    //
    // Interop enums
    //

    public enum CogFitEllipseCurrentRecordConstants
    {
        /// <summary>
        /// Values 1 and 2 are distinct bits, so InputImage | InputPoints = 3. All is -1, which has
        /// every bit set in two's complement, so a bit test against it matches every flag.
        /// </summary>
        cogFitEllipseCurrentRecordNone = 0,
        cogFitEllipseCurrentRecordInputImage = 1,
        cogFitEllipseCurrentRecordInputPoints = 2,
        cogFitEllipseCurrentRecordAll = -1

    }

    public enum CogFitEllipseLastRunRecordConstants
    {
        /// <summary>
        /// Bits 1, 2 and 4 combine freely; for example, UsedPoints | Ellipse = 1 | 4 = 5. None (0)
        /// selects nothing.
        /// </summary>
        cogFitEllipseLastRunRecordNone = 0,
        cogFitEllipseLastRunRecordUsedPoints = 1,
        cogFitEllipseLastRunRecordIgnoredPoints = 2,
        cogFitEllipseLastRunRecordEllipse = 4,
        cogFitEllipseLastRunRecordAll = -1

    }

    public enum CogFitEllipseLastRunRecordDiagConstants
    {
        /// <summary>
        /// The named bits are 1 and 4, with no member for 2. A test such as (value &amp;
        /// InputImageDeepCopy) != 0 is also true for All (-1).
        /// </summary>
        cogFitEllipseLastRunRecordDiagNone = 0,
        cogFitEllipseLastRunRecordDiagInputImageByReference = 1,
        cogFitEllipseLastRunRecordDiagInputImageDeepCopy = 4,
        cogFitEllipseLastRunRecordDiagAll = -1

    }

    public enum CogFitEllipseResultGraphicConstants
    {
        /// <summary>
        /// No member is 0, so default(CogFitEllipseResultGraphicConstants) is an unnamed value. The
        /// five flags fill the low bits 1 through 16 and OR to 31, while All is -1.
        /// </summary>
        cogFitEllipseResultGraphicTipText = 1,
        cogFitEllipseResultGraphicUsedPoints = 2,
        cogFitEllipseResultGraphicIgnoredPoints = 4,
        cogFitEllipseResultGraphicEllipse = 8,
        cogFitEllipseResultGraphicEllipseCenter = 16,
        cogFitEllipseResultGraphicAll = -1
    }

    public enum CogFitEllipseStateIDs
    {
        /// <summary>
        /// cogFitEllipse_Y equals the DispId on the indexed Y accessors. The values from NumPoints
        /// to RotationConstraintEnabled are consecutive, and RotationConstraint stands apart at
        /// 0x102C049.
        /// </summary>
        cogFitEllipse_NumPoints = 0x102C00E,
        cogFitEllipse_X = 0x102C00F,
        cogFitEllipse_Y = 0x102C010,
        cogFitEllipse_NumToIgnore = 0x102C011,
        cogFitEllipse_RotationConstraintEnabled = 0x102C012,
        cogFitEllipse_RotationConstraint = 0x102C049
    }

    public enum CogFitEllipseToolStateIDs
    {
        /// <summary>
        /// The first five values share the 0x101D prefix used by the Run and Terminate DispIds; the
        /// last three share the 0x102C prefix of the fit-ellipse members.
        /// </summary>
        cogFitEllipseTool_RunStatus = 0x101D000,
        cogFitEllipseTool_ToolName = 0x101D002,
        cogFitEllipseTool_LastRunRecordEnable = 0x101D004,
        cogFitEllipseTool_LastRunRecordDiagEnable = 0x101D005,
        cogFitEllipseTool_CurrentRecordEnable = 0x101D006,
        cogFitEllipseTool_InputImage = 0x102C146,
        cogFitEllipseTool_RunParams = 0x102C147,
        cogFitEllipseTool_Result = 0x102C148
    }
}
