#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// ComImport with this Guid makes new CogImageSharpnessToolClass() ask COM to create the
    /// registered class instead of building managed state, and creation throws a COMException if
    /// that class is not registered. The ComSourceInterfaces string is a null-separated list of
    /// assembly-qualified event interfaces, closed by an extra null. Here it names only
    /// ICogToolEvents, which backs the ICogToolEvents_Event events. ClassInterfaceType.None means
    /// no class interface is generated, so COM and late-bound callers reach members only through
    /// the listed interfaces. SuppressUnmanagedCodeSecurity skips the code access security stack
    /// walk on calls into unmanaged code.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47" +
        ".0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("C299A746-D7B8-441E-ACC8-DBA8D39CFE98")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogImageSharpnessToolClass : ICogImageSharpnessTool, CogImageSharpnessTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        
        /// <summary>
        /// Run and the explicit ICogTool.Run both forward to the COM object, and the static type
        /// decides which one the compiler binds: the class type gives this one, an ICogTool
        /// reference gives the explicit one. The DispId is the member ID that late-bound IDispatch
        /// callers use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896010)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        /// <summary>
        /// Terminate splits the same way as Run: this public member serves calls through the class
        /// type, and the explicit ICogTool.Terminate serves calls through the interface. Its DispId
        /// is the one after Run's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        
        /// <summary>
        /// RunStatus exists only as an explicit ICogTool member with no setter, so code holding the
        /// class type must cast to ICogTool to read it. The result crosses as a COM interface
        /// pointer, which the runtime wraps before returning.
        /// </summary>
        extern Cognex.VisionPro.Interop.CogRunStatus Cognex.VisionPro.Interop.ICogTool.RunStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogTool.Run();
        
        /// <summary>
        /// ToolName is also reachable only through ICogTool; the getter and the setter both marshal
        /// the string as a COM BSTR.
        /// </summary>
        extern string Cognex.VisionPro.Interop.ICogTool.ToolName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogTool.Terminate();
        
        /// <summary>
        /// The SpecialName get_ and set_ methods stand in for COM properties, so C# code calls them
        /// as ordinary methods, one getter and one setter per property. These three pairs take the
        /// generic CogTool record constants rather than enums specific to this tool.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogToolLastRunRecordConstants get_LastRunRecordEnableBase();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordEnableBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogToolLastRunRecordConstants pVal);
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LastRunRecordDiagEnableBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants pVal);
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Cognex.VisionPro.Interop.CogToolCurrentRecordConstants get_CurrentRecordEnableBase();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CurrentRecordEnableBase([System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogToolCurrentRecordConstants pVal);

        /// <summary>
        /// Only getters exist for the two exposed-property collections, so callers can read the
        /// CogStringCollection the COM object returns but cannot replace it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogStringCollection get_ExposedInputProperties();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogStringCollection get_ExposedOutputProperties();
        
        /// <summary>
        /// Both record factories return a CogRecord interface produced on the COM side; the managed
        /// class builds nothing itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ControlProgID();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ControlProgID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// SuspendEventDelivery, ResumeAndFireEvent and get_EventDeliverySuspended hold no managed
        /// state, so any pairing or nesting rule between suspend and resume lives in the COM
        /// object. The suspended state comes back as a plain int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Clone returns the copy typed as ICogObject. Casting it to ICogImageSharpnessTool makes
        /// the runtime query the COM object for that interface, and the cast throws
        /// InvalidCastException if the interface is not supported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// CreateObject takes either a ProgID or a class ID in one BSTR and returns the new object
        /// as bare IUnknown, so the caller receives a plain object and must cast it to the
        /// interface it needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is marshaled as a VARIANT in both directions, so any value convertible to a VARIANT
        /// can be stored and read back.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are the COM propput and propputref setters: let assigns by value,
        /// set assigns an object reference.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll, so omitting it persists every part of the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// PreLoad and PostLoad do no managed work; PostLoad hands CreatedDuringLoad unchanged to
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged has both a getter and a setter, so callers can read the flag and also write
        /// it directly.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// GetClassID returns the CLSID through the out Guid. This public member serves class-typed
        /// and IPersistStream calls, while the explicit IPersist.GetClassID at the end serves
        /// IPersist references, because .NET declares the two interfaces separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load reads the object's state from a COM IStream passed as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int used as a COM BOOL, so under IPersistStream any nonzero value asks
        /// the object to clear its dirty state after writing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// GetSizeMax reports through the out _ULARGE_INTEGER the largest byte count Save may need,
        /// so a caller can size a stream before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
    }
    
    /// <summary>
    /// State IDs are plain integers, not flags. The tool-level values are 16896000, 16896002 and
    /// 16896004 to 16896006, leaving 16896001 and 16896003 unused. The remaining four form the
    /// consecutive run 17022992 to 17022995.
    /// </summary>
    public enum CogImageSharpnessToolStateIDs {
        
        cogImageSharpnessTool_RunStatus = 16896000,
        
        cogImageSharpnessTool_ToolName = 16896002,
        
        cogImageSharpnessTool_LastRunRecordEnable = 16896004,
        
        cogImageSharpnessTool_LastRunRecordDiagEnable = 16896005,
        
        cogImageSharpnessTool_CurrentRecordEnable = 16896006,
        
        /// <summary>
        /// The step from 16896006 to 17022992 is 126986, so these four IDs cannot collide with the
        /// tool-level ones above.
        /// </summary>
        cogImageSharpnessTool_InputImage = 17022992,
        
        cogImageSharpnessTool_RunParams = 17022993,
        
        cogImageSharpnessTool_Region = 17022994,
        
        cogImageSharpnessTool_Score = 17022995,
    }
}
