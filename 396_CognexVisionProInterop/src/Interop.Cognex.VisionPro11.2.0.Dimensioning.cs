/*
 * Declares COM import interfaces through which managed code drives native distance tools. Two
 * small interfaces carry only Run and Terminate, and two larger _Disp interfaces extend a tool
 * interface with inputs, get-only double outputs, record flags, event suspension and object
 * services. No type here holds managed state: every member is marked InternalCall on a ComImport
 * interface, so the runtime forwards each call to the native object behind its runtime callable
 * wrapper and marshals arguments as the MarshalAs attributes direct. With no InterfaceType
 * attribute the interfaces are treated as dual, and the runtime maps members to slots in
 * declaration order, so reordering members sends calls to the wrong native methods.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Casting a wrapper to this interface makes the runtime call QueryInterface with this GUID,
    /// and an unsupported identifier surfaces as InvalidCastException.
    /// SuppressUnmanagedCodeSecurity skips the per-call stack walk for unmanaged code permission
    /// under .NET Framework code access security.
    /// </summary>
    [TypeLibTypeAttribute(((short)(4288)))]
    [ComImportAttribute()]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [GuidAttribute("E2C6B1B2-03B8-407F-B736-BC6EC28CD783")]
    public interface ICogDistanceSegmentEllipseTool {
        
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from the native method is thrown as a managed
        /// exception rather than returned.
        /// </summary>
        [DispId(0x0101d00a)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// Declared second, so it takes the slot after Run; swapping the two would route each call
        /// to the other native method.
        /// </summary>
        [DispId(0x0101d00b)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Terminate();
    }
    
    /// <summary>
    /// Same two members as the ellipse interface, so the two interfaces differ only by the GUID
    /// sent to QueryInterface.
    /// </summary>
    [TypeLibTypeAttribute(((short)(4288)))]
    [ComImportAttribute()]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [GuidAttribute("2AA597C4-50FF-4750-BA3C-117C3B3A92EA")]
    public interface ICogDistanceSegmentCircleTool {
        
        [DispId(0x0101d00a)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Run();
        
        [DispId(0x0101d00b)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Terminate();
    }
    
    /// <summary>
    /// Extends ICogDistancePointSegmentTool, whose slots come first, followed by the members below
    /// in order. Most members carry a DispId for late-bound IDispatch callers, but several methods,
    /// including Run, Terminate, Clone and CreateObject, have none.
    /// </summary>
    [TypeLibTypeAttribute(((short)(4112)))]
    [ComImportAttribute()]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [GuidAttribute("EAEFACCA-CF53-4455-9CA9-5EC3BA79AC95")]
    public interface ICogDistancePointSegmentTool_Disp : Cognex.VisionPro.Interop.ICogDistancePointSegmentTool {
        
        /// <summary>
        /// Get-only; the result is marshaled as a COM interface pointer and reaches managed code as
        /// a CogRunStatus wrapper.
        /// </summary>
        [DispId(0x0101d000)]
        Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Redeclared here, so a reference typed as this interface binds Run to this declaration
        /// and its slot rather than the base interface's.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// Crosses as BSTR both ways; InAttribute on the setter marshals the value inward only.
        /// </summary>
        [DispId(0x0101d002)]
        string ToolName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Terminate();
        
        /// <summary>
        /// Enum-typed properties marshal as their underlying integer, so a value not defined in the
        /// enum is still passed through with no managed check.
        /// </summary>
        [DispId(0x0101d004)]
        Cognex.VisionPro.Interop.CogDistancePointSegmentLastRunRecordConstants LastRunRecordEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d005)]
        Cognex.VisionPro.Interop.CogDistancePointSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d006)]
        Cognex.VisionPro.Interop.CogDistancePointSegmentCurrentRecordConstants CurrentRecordEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Setter takes a COM interface pointer; assigning null sends a null pointer, and what the
        /// tool does with it is decided on the native side.
        /// </summary>
        [DispId(0x0102e133)]
        Cognex.VisionPro.Interop.ICogImage InputImage {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// With Y, a settable pair of doubles passed by value, unlike Distance, SegmentX and
        /// SegmentY below, which have only getters.
        /// </summary>
        [DispId(0x0102e2e9)]
        double X {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0102e2ea)]
        double Y {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Marshaled as an interface pointer in both directions, like InputImage.
        /// </summary>
        [DispId(0x0102e2eb)]
        Cognex.VisionPro.Interop.CogLineSegment Segment {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// No managed code computes this value: each read is a native call, so reading it
        /// repeatedly in a loop crosses the interop boundary every time.
        /// </summary>
        [DispId(0x0102e2ec)]
        double Distance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x0102e2ee)]
        double SegmentX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x0102e2ef)]
        double SegmentY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A second set of record flags typed with the general tool constants, at DispIds distinct
        /// from the tool-specific LastRunRecordEnable family above.
        /// </summary>
        [DispId(0x0101d00c)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordConstants LastRunRecordEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d00d)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d00e)]
        Cognex.VisionPro.Interop.CogToolCurrentRecordConstants CurrentRecordEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Get-only; both exposed-property collections come back as interface pointers typed
        /// CogStringCollection.
        /// </summary>
        [DispId(0x0101d012)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(0x0101d013)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns a CogRecord interface; if the native call fails, an exception is thrown in place
        /// of a result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
        
        /// <summary>
        /// Another BSTR string property with getter and setter, reachable by DispId.
        /// </summary>
        [DispId(0x0101d016)]
        string ControlProgID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Declared immediately before ResumeAndFireEvent, which fixes both slots;
        /// EventDeliverySuspended below reports the native state as an int, not a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        [DispId(0x01003007)]
        int EventDeliverySuspended {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The BSTR returned by the native side is converted to a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The argument goes in as BSTR and the result is marshaled as a raw IUnknown typed object,
        /// so callers cast it to a specific interface, which triggers QueryInterface and throws
        /// InvalidCastException if unsupported.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        object CreateObject([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Marshaled as VARIANT in both directions, with managed values mapped to variant types by
        /// the runtime's standard rules; it carries no DispId.
        /// </summary>
        object Tag {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// A separate method taking the same VARIANT argument; its slot follows the Tag accessors,
        /// so it must stay after them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Tag([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so the native side
        /// receives -1 for true and 0 for false.
        /// </summary>
        [DispId(0x0100b011)]
        bool HasChanged {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// Extends ICogDistanceSegmentCircleTool above, so its first slots are that interface's Run and
    /// Terminate, followed by the members below. The general tool members reuse the point-segment
    /// interface's DispIds, while tool-specific members use different ones.
    /// </summary>
    [TypeLibTypeAttribute(((short)(4112)))]
    [ComImportAttribute()]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [GuidAttribute("26F16475-CCF5-4642-B4F7-E85E5A2EF398")]
    public interface ICogDistanceSegmentCircleTool_Disp : Cognex.VisionPro.Interop.ICogDistanceSegmentCircleTool {
        
        [DispId(0x0101d000)]
        Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Redeclared without a DispId; a reference typed as this interface binds Run here, while
        /// the inherited Run keeps its own DispId and slot.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Run();
        
        [DispId(0x0101d002)]
        string ToolName {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Like Run, this redeclaration takes a new slot separate from the inherited Terminate.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Terminate();
        
        [DispId(0x0101d004)]
        Cognex.VisionPro.Interop.CogDistanceSegmentCircleLastRunRecordConstants LastRunRecordEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d005)]
        Cognex.VisionPro.Interop.CogDistanceSegmentCircleLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d006)]
        Cognex.VisionPro.Interop.CogDistanceSegmentCircleCurrentRecordConstants CurrentRecordEnable {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// Same name as in the point-segment interface but a different DispId, so late-bound code
        /// cannot reuse one number for both tools.
        /// </summary>
        [DispId(0x0102e024)]
        Cognex.VisionPro.Interop.ICogImage InputImage {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(0x0102e035)]
        Cognex.VisionPro.Interop.CogLineSegment Segment {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Takes and returns a COM interface pointer typed CogCircle; like Segment, it is an input
        /// the caller sets.
        /// </summary>
        [DispId(0x0102e036)]
        Cognex.VisionPro.Interop.CogCircle InputCircle {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Get-only doubles; SegmentX and SegmentY here sit at different DispIds from their
        /// point-segment namesakes.
        /// </summary>
        [DispId(0x0102e038)]
        double SegmentX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x0102e039)]
        double SegmentY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Two further get-only doubles, each read being a separate native call.
        /// </summary>
        [DispId(0x0102e03a)]
        double CircleX {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x0102e03b)]
        double CircleY {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared after the coordinate getters here but before them in the point-segment
        /// interface, so the two interfaces do not share a slot layout.
        /// </summary>
        [DispId(0x0102e040)]
        double Distance {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// These base record flags use the same DispIds as in the point-segment interface, so
        /// late-bound code can set them the same way on either tool.
        /// </summary>
        [DispId(0x0101d00c)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordConstants LastRunRecordEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d00d)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d00e)]
        Cognex.VisionPro.Interop.CogToolCurrentRecordConstants CurrentRecordEnableBase {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
        
        [DispId(0x0101d012)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(0x0101d013)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
        
        [DispId(0x0101d016)]
        string ControlProgID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        [DispId(0x01003007)]
        int EventDeliverySuspended {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The returned BSTR becomes a managed string, and a failing HRESULT becomes an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Returns an ICogObject interface pointer wrapped for managed code; reaching the circle
        /// tool's members needs a cast, which performs QueryInterface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        object CreateObject([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Marshaled as VARIANT both ways and with no DispId, as in the point-segment interface.
        /// </summary>
        object Tag {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAsAttribute(UnmanagedType.Struct)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.Struct)]
            set;
        }
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void let_Tag([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Read and written as VARIANT_BOOL by default COM marshaling, so a native value other than
        /// 0 reads as true.
        /// </summary>
        [DispId(0x0100b011)]
        bool HasChanged {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: InAttribute()]
            set;
        }
    }
}
