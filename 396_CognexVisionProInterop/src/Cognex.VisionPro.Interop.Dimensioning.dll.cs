/*
 * Declares managed COM interop interfaces through which .NET code drives three native geometry
 * tools: one takes two CogLine inputs, one a CogLineSegment and a CogCircle, and one is shown only
 * by its Run and Terminate members. No member has a managed body, and the interfaces hold no
 * managed state. The runtime turns each call into a COM call on the wrapped native object,
 * converting strings, interface pointers and variants as each MarshalAs attribute says. Each _Disp
 * interface extends a small dual interface and declares Run and Terminate again before the tool's
 * inputs, results and shared tool members. Because the runtime maps a ComImport interface's calls
 * in declaration order, the order of members in every interface is part of the contract.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// ComImport tells the runtime that this interface belongs to an existing COM object, and the
    /// Guid is the interface ID it requests from that object. FHidden only keeps the interface out
    /// of type browsers, and FDispatchable marks it as reachable through IDispatch.
    /// SuppressUnmanagedCodeSecurity drops the per-call permission stack walk that code access
    /// security would otherwise do on each call into native code.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("1588CF0A-9C5D-4976-BD49-6D7BE6A616A7")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogIntersectLineLineTool_Disp : Cognex.VisionPro.Interop.ICogIntersectLineLineTool {
        /// <summary>
        /// Getter only. The status object comes back as a COM interface pointer wrapped in a
        /// runtime callable wrapper, so callers get a live view of the native object rather than a
        /// managed snapshot. The DispId is the number a late-bound IDispatch caller uses to reach
        /// this member, and the segment-circle interface uses the same number for its RunStatus.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896000)]
        Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            // InternalCall with no body means the runtime supplies the implementation and forwards
            // the call to the COM object. A failing HRESULT from the native side comes back as a
            // COMException, because no member here uses PreserveSig.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Declared again here so that this interface has a slot of its own for Run. A ComImport
        /// interface does not take over the methods of the interface it extends, so removing or
        /// moving this line would shift every later member onto a different native entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// Both accessors pass the name as a BSTR. The In attribute on the setter states that the
        /// string goes to the native side only and is not copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896002)]
        string ToolName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Like Run, it is listed again at this exact position. The method order in this interface
        /// must match the native layout, or calls would reach the wrong entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Terminate();
        
        /// <summary>
        /// Typed with an enum specific to this tool, which marshals as its underlying integer. The
        /// setter passes the value in only, so the native object keeps its own copy of the setting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896004)]
        Cognex.VisionPro.Interop.CogIntersectLineLineLastRunRecordConstants LastRunRecordEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Same shape as LastRunRecordEnable but with the diagnostic-record enum. Keep the two
        /// apart, since each has its own DispId and slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896005)]
        Cognex.VisionPro.Interop.CogIntersectLineLineLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Tool-specific enum for the current-record setting. It sits beside the generic
        /// CurrentRecordEnableBase further down, which reads and writes through a different DispId
        /// and enum type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896006)]
        Cognex.VisionPro.Interop.CogIntersectLineLineCurrentRecordConstants CurrentRecordEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The image travels as a COM interface pointer in both directions. Assigning a managed
        /// wrapper passes the underlying native object, and reading it back returns a wrapper
        /// around whatever the native tool holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16965893)]
        Cognex.VisionPro.Interop.ICogImage InputImage {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// First line input, passed as an interface pointer. The setter hands over a reference to
        /// the caller's CogLine object rather than a serialized value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966413)]
        Cognex.VisionPro.Interop.CogLine LineA {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Second line input, with the same marshalling as LineA. The DispIds of the two are
        /// consecutive, so late-bound code must keep them paired with the right property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966414)]
        Cognex.VisionPro.Interop.CogLine LineB {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only count returned as a 32-bit integer. Callers cannot set it, and any value comes
        /// from the native tool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966415)]
        int NumPoints {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double with no setter. Each read is a separate COM call, so reading X, Y and
        /// Angle takes three calls to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966416)]
        double X {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only companion to X with the next DispId. Like X, it can only be produced by the
        /// native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966417)]
        double Y {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double fetched by its own COM call, in the same way as X and Y.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966418)]
        double Angle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface marshals as a VARIANT_BOOL. The native side
        /// reports it, and callers cannot set it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966419)]
        bool Intersects {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Uses the tool enum shared by the two _Disp interfaces rather than this tool's own
        /// LastRunRecordEnable type. Its DispId is the same as the matching member of the
        /// segment-circle interface, so late-bound code can reach it with one number on either
        /// tool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896012)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordConstants LastRunRecordEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Generic diagnostic-record counterpart of LastRunRecordDiagEnable. It has a separate
        /// DispId and slot, so it must not be merged with the tool-specific property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896013)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Generic current-record setting with a DispId shared by both _Disp interfaces. Enum
        /// values pass as integers in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896014)]
        Cognex.VisionPro.Interop.CogToolCurrentRecordConstants CurrentRecordEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Getter only. It returns a COM string collection, so callers change the set of names
        /// through that collection object, not by assigning the property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896018)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Output-side counterpart of ExposedInputProperties, with the next DispId in sequence and
        /// the same read-only interface-pointer marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896019)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns a record object as an interface pointer. Each call asks the native object for a
        /// record, and the call carries no DispId attribute, so only early-bound calls through this
        /// slot reach it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        /// <summary>
        /// Same signature as CreateCurrentRecord, but it must stay in this slot. Swapping the two
        /// declarations would make each call reach the other native method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
        
        /// <summary>
        /// Read and written as a BSTR. The setter passes the string in only, in the same way as
        /// ToolName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896022)]
        string ControlProgID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// No parameters or result. Callers see only the returned call or a COMException when the
        /// native side fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Declared directly after SuspendEventDelivery, and the pair must keep this order in the
        /// interface layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Typed as int, not bool, so callers get the raw 32-bit value the native side reports and
        /// must compare it numerically.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The result comes back as a BSTR, which the runtime turns into a managed string and frees
        /// on the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Returns the copy as an ICogObject interface pointer. Callers must cast the wrapper to a
        /// more specific interface to use tool members on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The identifier goes in as a BSTR, and the created object returns as a bare IUnknown
        /// typed as object. Callers must cast it to the interface they expect, which makes the
        /// runtime query the COM object for it and fails with an InvalidCastException when the
        /// interface is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ProgIDOrClassID);
        
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT, so any value that fits in a VARIANT
        /// can be stored and read back. The property has no DispId attribute.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// SpecialName marks this as a property-let accessor, kept apart from the set accessor
        /// above, which the type library importer maps to the by-reference put. The two reach
        /// different native entries, so both must remain and stay in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object pVal);
        
        /// <summary>
        /// The getter and setter both pass a VARIANT_BOOL. The setter lets callers assign the value
        /// directly as well as read it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Dual interface: calls go either through its own slots or through IDispatch by DispId.
    /// FNonExtensible states that the object adds no members at run time beyond those described. It
    /// declares only Run and Terminate, and its GUID is the ID requested when the runtime casts a
    /// wrapper to it.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("F5C8EE48-3EA0-47BF-82C1-94AACCF9A82B")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogIntersectSegmentCircleTool {
        /// <summary>
        /// Early-bound calls use this slot, and late-bound callers use this DispId. The
        /// ellipse-tool interface declares the same number for its Run.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896010)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// Second and last slot of this interface. Its DispId follows Run's by one, and the same
        /// pair appears in the ellipse-tool interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Terminate();
    }
    
    /// <summary>
    /// Extends ICogIntersectSegmentCircleTool and then lists Run and Terminate again before its own
    /// members. A ComImport interface needs every inherited method declared again in order, because
    /// the runtime builds its call mapping only from this interface's own declarations.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("52B12459-66CA-41E3-97DB-731E376F4BA2")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogIntersectSegmentCircleTool_Disp : Cognex.VisionPro.Interop.ICogIntersectSegmentCircleTool {
        /// <summary>
        /// Same DispId and marshalling as RunStatus on the line-line interface, so late-bound
        /// status code can treat both tools alike.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896000)]
        Cognex.VisionPro.Interop.CogRunStatus RunStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Hides the base interface's Run and fills the same position in this interface's layout.
        /// This declaration has no DispId attribute, unlike the one in the base interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// BSTR in and out, matching ToolName on the line-line interface, including its DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896002)]
        string ToolName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Repeated here for the slot layout in the same way as Run. Removing it would shift every
        /// following member one entry earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Terminate();
        
        /// <summary>
        /// Uses this tool's own last-run enum type, which differs from the line-line enum even
        /// though the DispId is the same.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896004)]
        Cognex.VisionPro.Interop.CogIntersectSegmentCircleLastRunRecordConstants LastRunRecordEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Tool-specific diagnostic enum passed as an integer. The setter's In attribute means no
        /// value is copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896005)]
        Cognex.VisionPro.Interop.CogIntersectSegmentCircleLastRunRecordDiagConstants LastRunRecordDiagEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Current-record setting typed with this tool's enum. The generic CurrentRecordEnableBase
        /// below controls the same area through another slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896006)]
        Cognex.VisionPro.Interop.CogIntersectSegmentCircleCurrentRecordConstants CurrentRecordEnable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Image input as a COM interface pointer. Its DispId is not the same as the line-line
        /// tool's InputImage, so late-bound callers cannot reuse that number here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966100)]
        Cognex.VisionPro.Interop.ICogImage InputImage {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Segment input passed as a CogLineSegment interface pointer. The setter hands the native
        /// object a reference to the caller's segment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966435)]
        Cognex.VisionPro.Interop.CogLineSegment Segment {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Circle input with the same interface-pointer marshalling. Its DispId directly follows
        /// Segment's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966436)]
        Cognex.VisionPro.Interop.CogCircle InputCircle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Read-only integer count reported by the native tool, in the same shape as NumPoints on
        /// the line-line interface but under a different DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966437)]
        int NumPoints {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// First of four read-only doubles. Each is fetched by a separate COM call, so reading all
        /// four costs four calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966438)]
        double X0 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double paired by name with X0. Like it, this value comes only from the native
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966439)]
        double Y0 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only double whose DispId continues the sequence started at X0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966440)]
        double X1 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Last of the four coordinate getters. It has no setter, so callers cannot set it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966441)]
        double Y1 {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Reported as a VARIANT_BOOL by default bool marshalling. Its DispId is specific to this
        /// tool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16966442)]
        bool Intersects {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Generic last-run setting whose DispId is shared with the line-line interface. It uses
        /// the shared tool enum rather than this tool's own type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896012)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordConstants LastRunRecordEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Generic diagnostic setting. Enum values pass in both directions as integers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896013)]
        Cognex.VisionPro.Interop.CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Generic current-record setting, kept separate from the tool-specific
        /// CurrentRecordEnable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896014)]
        Cognex.VisionPro.Interop.CogToolCurrentRecordConstants CurrentRecordEnableBase {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns a live string collection. The property itself cannot be assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896018)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedInputProperties {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Output-name collection with the same marshalling as ExposedInputProperties and the next
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896019)]
        Cognex.VisionPro.Interop.CogStringCollection ExposedOutputProperties {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns a new record object as an interface pointer. It has no DispId attribute, so it
        /// is reached by slot only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateCurrentRecord();
        
        /// <summary>
        /// Must keep its position after CreateCurrentRecord, because the two share a signature and
        /// are told apart only by slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.CogRecord CreateLastRunRecord();
        
        /// <summary>
        /// String property marshalled as a BSTR in both directions, with the same DispId as on the
        /// line-line interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896022)]
        string ControlProgID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Takes and returns nothing. Native failures come back as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Must stay directly after SuspendEventDelivery to keep the slot order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns a raw int rather than a bool, under the same DispId as the line-line interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The BSTR result is converted to a managed string, and its native buffer is released by
        /// the marshaller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Returns an ICogObject wrapper. Callers cast it to reach tool-specific members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The argument goes in as a BSTR, and the result is a bare IUnknown wrapper. Casting it
        /// asks the COM object for the requested interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ProgIDOrClassID);
        
        /// <summary>
        /// Stored and read as a VARIANT. It has no DispId attribute, so early-bound callers reach
        /// it through its slots.
        /// </summary>
        object Tag {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Property-let entry for Tag, separate from the by-reference put behind the set accessor.
        /// Both must remain in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object pVal);
        
        /// <summary>
        /// Last member of the interface. Both accessors marshal as a VARIANT_BOOL, and the setter
        /// passes the value in only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16822289)]
        bool HasChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// Dual, non-extensible interface declaring only Run and Terminate, under the same DispIds as
    /// the segment-circle dual interface. Casting a wrapper to this type makes the runtime ask the
    /// COM object for this GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("2C10E405-DA20-4070-951D-900A7E7D3520")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogIntersectSegmentEllipseTool {
        /// <summary>
        /// This slot serves early-bound calls, and the DispId serves late-bound IDispatch calls.
        /// The DispId matches Run on the segment-circle interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896010)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Run();
        
        /// <summary>
        /// Second slot, directly after Run. Keeping this order keeps early-bound calls on the right
        /// native entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16896011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Terminate();
    }
}
