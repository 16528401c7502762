/*
 * Binds the COM class for the image file tool to .NET: creating it creates the COM object named by
 * the class Guid, and every extern member forwards to that object through the runtime. A caller
 * calls Run, can stop it with Terminate, and reads RunStatus and ToolName through ICogTool.
 * Alongside these sit get and set pairs for three record-enable settings and ControlProgID, lists
 * of exposed input and output property names, and two methods that return CogRecord objects. The
 * class also carries the same cloning, Tag, persistence and event-suspension members as the TIFF
 * file class, and tool events reach .NET handlers through ICogToolEvents_Event.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// ComSourceInterfaces names ICogToolEvents as the outgoing interface, so subscribing to the
    /// ICogToolEvents_Event events sets up a COM event connection to this object.
    /// </summary>
    [ComImport()]
    [Guid("8B7905F6-97F0-432C-8CA0-9F426EF89C61")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version" +
        "=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogImageFileToolClass : ICogImageFileTool, CogImageFileTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        
        /// <summary>
        /// Run and Terminate each appear twice: these public versions carry DispIds for late-bound
        /// callers, and the explicit ICogTool versions below receive calls made through an ICogTool
        /// reference; both forms reach the same COM object.
        /// </summary>
        [DispId(16896010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        [DispId(16896011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        
        /// <summary>
        /// RunStatus has no public counterpart, so code holding a CogImageFileToolClass must cast
        /// to ICogTool to read it; the value arrives as a COM interface pointer typed CogRunStatus.
        /// </summary>
        extern CogRunStatus Cognex.VisionPro.Interop.ICogTool.RunStatus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogTool.Run();
        
        /// <summary>
        /// ToolName is likewise reachable only through ICogTool, and both of its accessors marshal
        /// the string as a BSTR.
        /// </summary>
        extern string Cognex.VisionPro.Interop.ICogTool.ToolName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogTool.Terminate();
        
        /// <summary>
        /// Each record-enable setting is a get and set method pair over its own enum type rather
        /// than a C# property, so callers invoke the methods directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordEnableBase([In()] CogToolLastRunRecordConstants pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordDiagEnableBase([In()] CogToolLastRunRecordDiagConstants pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_CurrentRecordEnableBase([In()] CogToolCurrentRecordConstants pVal);
        
        /// <summary>
        /// Both property-name lists come back as CogStringCollection interface objects whose
        /// contents are supplied by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        
        /// <summary>
        /// Each of these two calls returns a CogRecord interface object produced by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        
        /// <summary>
        /// ControlProgID is a BSTR string that is read and written through a get and set method
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ControlProgID([In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// get_EventDeliverySuspended returns an int rather than a bool, so compare its result with
        /// zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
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
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options passes 16777215 cast to CogPersistOptionConstants, not a named
        /// constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = ((CogPersistOptionConstants)(16777215)));
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        /// <summary>
        /// For these IPersistStream members, Save treats any nonzero fClearDirty as true, as COM
        /// BOOLs do, and GetSizeMax reports its size through _ULARGE_INTEGER.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// An IPersist reference resolves GetClassID to this explicit member rather than the public
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
    }
}
