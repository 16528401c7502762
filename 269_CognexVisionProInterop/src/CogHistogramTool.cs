/*
 * Declares the COM-imported histogram tool and the identifiers for its state. The tool exposes Run
 * and Terminate, record-enable settings typed with the CogTool* constant enums, factories for
 * current and last-run records, lists of exposed input and output properties, and a control
 * ProgID. It also has the clone, tag and persistence members shared with the other histogram
 * classes. Every member is an extern stub forwarded to the COM object. Its event source is
 * ICogToolEvents rather than the ICogChangeEvent used by CogHistogramClass and
 * CogHistogramParamsClass, yet it still declares the same three event-delivery members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    #region Coclass

    /// <summary>
    /// FCanCreate marks the class as creatable through its GUID. ClassInterface None leaves no
    /// generated class interface, so members are reached through the implemented interfaces.
    /// </summary>
    [ComImport]
    [Guid("5C2F3A01-1EDB-44D7-9A43-AD777F5A66F4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity]
    public class CogHistogramToolClass : ICogHistogramTool, CogHistogramTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Run and Terminate each appear twice. These public virtual entries handle calls made on
        /// the class type, and the explicit ICogTool.Run and ICogTool.Terminate below handle calls
        /// made through an ICogTool reference. All four forward to the COM object.
        /// </summary>
        [DispId(16896010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        [DispId(16896011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        /// <summary>
        /// RunStatus and ToolName are implemented only explicitly, so code holding a
        /// CogHistogramToolClass must cast to ICogTool to reach them.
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
        /// The ToolName setter marshals the incoming string as a BSTR, matching how the getter's
        /// return value is marshalled.
        /// </summary>
        extern string ICogTool.ToolName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();
        /// <summary>
        /// These Base accessors take and return CogToolLastRunRecordConstants,
        /// CogToolLastRunRecordDiagConstants and CogToolCurrentRecordConstants rather than the
        /// CogHistogram* record enums from CogHistogram.cs. A value from one enum family needs an
        /// explicit cast before it can be used as the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a CogRecord built by the COM
        /// object, which decides what the record contains.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ControlProgID([In][MarshalAs(UnmanagedType.BStr)] string pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// get_EventDeliverySuspended returns int, not bool, so C# callers must compare it with
        /// zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }

    #endregion

    #region Enums

    /// <summary>
    /// These are plain identifiers, not bit flags. Their declaration order is not numeric, for
    /// example Region (16863792) comes after RunParams (16863798), so nothing should depend on the
    /// order.
    /// </summary>
    public enum CogHistogramToolStateIDs
    {
        cogHistogramTool_RunStatus = 16896000,
        cogHistogramTool_ToolName = 16896002,
        cogHistogramTool_LastRunRecordEnable = 16896004,
        cogHistogramTool_LastRunRecordDiagEnable = 16896005,
        cogHistogramTool_CurrentRecordEnable = 16896006,
        cogHistogramTool_InputImage = 16863790,
        cogHistogramTool_Result = 16863791,
        cogHistogramTool_RunParams = 16863798,
        cogHistogramTool_Region = 16863792,
    }
    #endregion
}
