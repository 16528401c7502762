/*
 * Declares a wrapper class for a COM caliper tool object, plus three integer enums used with it.
 * The class has no fields: every member is an extern stub marked InternalCall, so the runtime
 * forwards each call to the COM object behind it. That object holds all state, including run
 * status, tool name, record settings, tag and changed flag. Persistence goes through two routes:
 * Persist with an archive, or the IPersistStream Load, Save and GetSizeMax methods.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// The Guid is the CLSID the runtime uses to create the COM object when this class is
    /// constructed; FCanCreate marks it creatable in the type library, and ClassInterfaceType.None
    /// means no class interface is generated, so callers reach members only through the listed
    /// interfaces.
    /// </summary>
    [Guid("A8A25028-67C4-4A7F-93BB-8A860BA366B1")]
    [ComImport()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogCaliperToolClass : ICogCaliperTool, CogCaliperTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist {
        /// <summary>
        /// The DispId gives this public Run a dispatch identifier for late-bound callers; it is a
        /// separate entry from the explicit ICogTool.Run below, and both forward to the COM object.
        /// </summary>
        [DispId(16896010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        
        [DispId(16896011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        
        /// <summary>
        /// Read-only: only a getter is declared, and the result arrives as a COM interface pointer
        /// wrapped in a runtime-callable wrapper.
        /// </summary>
        extern CogRunStatus ICogTool.RunStatus {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Explicit implementation so calls through an ICogTool reference use that interface's own
        /// slot rather than the public Run above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Run();
        
        /// <summary>
        /// Marshalled as a BSTR both ways, so the string is converted on every get and set.
        /// </summary>
        extern string ICogTool.ToolName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Explicit ICogTool slot, kept apart from the public Terminate that carries a DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ICogTool.Terminate();
        
        /// <summary>
        /// The record-enable accessors come in get/set pairs for three separate settings, each
        /// typed by its own enum.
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
        /// Both exposed-property getters return a collection interface from the COM side rather
        /// than a managed copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedInputProperties();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogStringCollection get_ExposedOutputProperties();
        
        /// <summary>
        /// CreateCurrentRecord and CreateLastRunRecord each return a record object built by the COM
        /// side.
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
        public virtual extern void set_ControlProgID([In()] [MarshalAs(UnmanagedType.BStr)] string pVal);
        
        /// <summary>
        /// Event suspension is tracked by the COM object; get_EventDeliverySuspended reports it as
        /// an int, not a bool.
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
        
        /// <summary>
        /// Returns the base ICogObject interface, so callers must cast to reach tool members on the
        /// copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string is passed as a BSTR and the result comes back as a raw IUnknown, so the
        /// caller picks the interface to cast to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are distinct property-put entries, the COM by-value and by-reference
        /// forms, so neither can be dropped; the value travels as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When Options is omitted, the compiler inserts 0xFFFFFF cast to the enum at the call
        /// site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xFFFFFF);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// The bool tells the COM object whether it was created during the load.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        /// <summary>
        /// GetClassID appears twice, once here and once as the explicit IPersist slot at the end,
        /// because IPersistStream derives from IPersist and each interface needs its own entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// Under IPersistStream rules a nonzero fClearDirty clears the object's dirty state after
        /// saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
    }
    
    /// <summary>
    /// Integer identifiers of the tool's state items; the values are fixed and not in one ascending
    /// run, so each member keeps its exact number.
    /// </summary>
    public enum CogCaliperToolStateIDs {
        
        cogCaliperTool_RunStatus = 16896000,
        
        cogCaliperTool_ToolName = 16896002,
        
        cogCaliperTool_LastRunRecordEnable = 16896004,
        
        cogCaliperTool_LastRunRecordDiagEnable = 16896005,
        
        cogCaliperTool_CurrentRecordEnable = 16896006,
        
        cogCaliperTool_RunParams = 16855111,
        
        cogCaliperTool_InputImage = 16855112,
        
        cogCaliperTool_Region = 16855113,
        
        cogCaliperTool_Results = 16855114,
    }
    
    /// <summary>
    /// Each member is a distinct single bit from 2 to 256, so members can be ORed together; no
    /// member uses 1.
    /// </summary>
    public enum CogFAs_FindCircle {
        
        cogFA_FindCircle_NumCalipers = 4,
        
        cogFA_FindCircle_CaliperProjectionLength = 16,
        
        cogFA_FindCircle_CaliperSearchLength = 8,
        
        cogFA_FindCircle_CaliperSearchDirection = 32,
        
        cogFA_FindCircle_ExpectedCircularArc = 64,
        
        cogFA_FindCircle_CaliperRunParams = 128,
        
        cogFA_FindCircle_NumToIgnore = 2,
        
        cogFA_FindCircle_DecrementNumToIgnore = 256,
    }
    
    /// <summary>
    /// Same bit values as the find-circle set, with ExpectedLineSegment in the slot where that set
    /// has ExpectedCircularArc.
    /// </summary>
    public enum CogFAs_FindLine {
        
        cogFA_FindLine_NumCalipers = 4,
        
        cogFA_FindLine_CaliperProjectionLength = 16,
        
        cogFA_FindLine_CaliperSearchLength = 8,
        
        cogFA_FindLine_CaliperSearchDirection = 32,
        
        cogFA_FindLine_ExpectedLineSegment = 64,
        
        cogFA_FindLine_CaliperRunParams = 128,
        
        cogFA_FindLine_NumToIgnore = 2,
        
        cogFA_FindLine_DecrementNumToIgnore = 256,
    }
}
