/*
 * Wraps a VisionPro tool COM object. Run and Terminate are forwarded to COM, and
 * CreateCurrentRecord and CreateLastRunRecord return CogRecord interfaces built by that object.
 * RunStatus and ToolName are COM properties read, and in ToolName's case written, through interop.
 * The enums give state, event and record-selection IDs, and several state IDs equal the DispIds of
 * the members above.
 */
namespace Cognex.VisionPro.Interop
{

    using System;
    using SRuntimeInterop = System.Runtime.InteropServices;
    using SSecurityInterop = System.Security;
    using SRuntimeCualifierInterop = System.Runtime.CompilerServices;


    /// <summary>
    /// Unlike the other wrappers, this class carries no TypeLibType FCanCreate flag.
    /// ComSourceInterfaces connects ICogToolEvents_Event handlers to the tool's ICogToolEvents
    /// connection point.
    /// </summary>
    [SSecurityInterop.SuppressUnmanagedCodeSecurity(), SRuntimeInterop.ComImport(), SRuntimeInterop.Guid("D6435820-54B9-11D3-8CEE-006008C06765"), SRuntimeInterop.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents\0\0"), SRuntimeInterop.ClassInterface(SRuntimeInterop.ClassInterfaceType.None)]
    public class CogToolClass : ICogTool, CogTool, ICogToolEvents_Event
    {

        [SRuntimeInterop.DispId(16896010)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        [SRuntimeInterop.DispId(16896011)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        
        /// <summary>
        /// The record is created by the COM object and returned as an interface, so each call
        /// yields the object's record at that moment.
        /// </summary>
        [SRuntimeInterop.DispId(16896020)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        
        [SRuntimeInterop.DispId(16896021)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();

        /// <summary>
        /// RunStatus is read-only. Its DispId 16896000 equals cogTool_RunStatus, just as ToolName's
        /// 16896002 equals cogTool_ToolName.
        /// </summary>
        [SRuntimeInterop.DispId(16896000)]
        public virtual extern CogRunStatus RunStatus { [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)] [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] get; }

        /// <summary>
        /// The string crosses as a BSTR in both directions.
        /// </summary>
        [SRuntimeInterop.DispId(16896002)]
        public virtual extern string ToolName { [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)] [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] get; [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)] [param: SRuntimeInterop.In, SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// 0 has no bits set and -1 has every bit set, so these two values are the none and all
    /// extremes if the COM object reads the value as flags.
    /// </summary>
    public enum CogToolCurrentRecordConstants
    {
        cogToolCurrentRecordNone = 0,
        cogToolCurrentRecordAll = -1,
    }

    /// <summary>
    /// The event IDs 7456–7459 are consecutive and sit far below the state-ID range.
    /// </summary>
    [SRuntimeInterop.TypeLibType(SRuntimeInterop.TypeLibTypeFlags.FHidden)]
    public enum CogToolEventIDs
    {
        cogToolEvents_Change = 7456,
        cogToolEvents_PreRun = 7457,
        cogToolEvents_PostRun = 7458,
        cogToolEvents_Terminating = 7459,
    }

    public enum CogToolLastRunRecordConstants
    {
        cogToolLastRunRecordNone = 0,
        cogToolLastRunRecordAll = -1,
    }

    public enum CogToolLastRunRecordDiagConstants
    {
        cogToolLastRunRecordDiagNone = 0,
        cogToolLastRunRecordDiagAll = -1,
    }

    /// <summary>
    /// cogTool_CurrentRecord and cogTool_LastRunRecord equal the DispIds of CreateCurrentRecord and
    /// CreateLastRunRecord.
    /// </summary>
    public enum CogToolStateIDs
    {
        cogTool_RunStatus = 16896000,
        cogTool_ToolName = 16896002,
        cogTool_LastRunRecordEnableBase = 16896004,
        cogTool_LastRunRecordDiagEnableBase = 16896005,
        cogTool_CurrentRecordEnableBase = 16896006,
        cogTool_ExposedInputProperties = 16896018,
        cogTool_ExposedOutputProperties = 16896019,
        cogTool_CurrentRecord = 16896020,
        cogTool_LastRunRecord = 16896021,
        cogTool_ControlProgID = 16896022,
    }
}
