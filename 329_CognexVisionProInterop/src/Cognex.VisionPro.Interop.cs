/*
 * Declares managed bindings for the native COM objects of an imaging and acquisition library, so
 * .NET code can call them through ordinary classes and interfaces. No member has a managed body.
 * Each one is an extern InternalCall stub, and the runtime turns every call into a COM call.
 * Strings cross as BSTRs and objects cross as interface pointers or VARIANTs, as the marshaling
 * attributes direct. One creatable class handles serialization and object creation. The interfaces
 * expose camera settings by dispatch ID, an acquisition queue whose start call returns an int and
 * whose complete calls take a RequestedTicket and report a Ticket, an event carrying that same
 * Ticket and TriggerNumber pair, and calibration space names. No state is kept on the managed
 * side; it all lives in the native objects.
 */
namespace Cognex.VisionPro.Interop {
    /// <summary>
    /// ComImport with a Guid makes new CogXMLFormatterClass() create the native object through COM
    /// activation with that class ID. ClassInterfaceType.None means no class interface is
    /// generated, so callers reach its members through ICogFormatter, CogXMLFormatter or
    /// ICogObject. FCanCreate marks the class creatable in the type library, and FHidden keeps it
    /// out of object browsers. SuppressUnmanagedCodeSecurity skips the per-call stack walk for
    /// unmanaged-code permission on runtimes that enforce code access security.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("22DA07CA-2D98-11D3-8CEB-006008C06765")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden))))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CogXMLFormatterClass : ICogFormatter, CogXMLFormatter, ICogObject {

        /// <summary>
        /// Stream is passed as a COM IStream pointer and Obj as a raw IUnknown, so any COM object
        /// can be handed in. Options is an enum passed by value, and SubFormat is a BSTR marked
        /// optional. PreserveSig is not set, so a failing HRESULT from the native side surfaces as
        /// a managed exception rather than a return code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Serialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream Stream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Obj, [System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubFormat);

        /// <summary>
        /// The result comes back as an IUnknown wrapped in a runtime callable wrapper and typed
        /// only as object, so callers must cast it to the interface they expect. Existing, Options
        /// and SubFormat are all optional inputs. Warnings is an out BSTR filled alongside the
        /// returned object, so text can be reported without failing the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object Deserialize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream Stream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Existing, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] CogPersistOptionConstants Options, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubFormat, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string Warnings);

        /// <summary>
        /// Takes no input and returns a BSTR converted to a managed string, so the value comes
        /// entirely from the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        /// <summary>
        /// The copy is returned as an ICogObject pointer rather than as this class, so a caller
        /// that needs the formatter interfaces on the result must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        /// <summary>
        /// Takes a single BSTR that, by its parameter name, may hold either a ProgID or a class ID
        /// string. The created object is returned as a plain IUnknown-based object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// This is the by-value assignment form of a Tag property, exposed as a method; SpecialName
        /// marks it as an accessor-style member. UnmanagedType.Struct on an object parameter
        /// marshals it as a VARIANT, so a string, a number or an interface pointer can all be
        /// passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
    }

    /// <summary>
    /// Each _Disp interface in this namespace extends a base interface and declares its own members
    /// with dispatch IDs. COM interop builds an interface's slots only from the members declared on
    /// that interface, not from inherited ones. FDispatchable makes the interface callable through
    /// IDispatch. With no InterfaceType attribute, interop treats it as dual.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5353B708-4A19-46AA-8BDE-6D7DB86201C8")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcq1394DCAM_Disp : ICogAcq1394DCAM {

        /// <summary>
        /// A read-write double. The property's DispId is the number late-bound callers use for both
        /// reading and writing it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783696)]
        double CameraBandwidth {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // [In] on the setter's value marks it as flowing only into the native object, so
            // nothing is copied back after the call.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("743AC693-B109-4C26-99CC-A8A76AF5233A")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqBrightnessMultiChannel_Disp : ICogAcqBrightnessMultiChannel {

        /// <summary>
        /// IndexerName publishes the indexer under the name BrightnessMultiChannel instead of the
        /// default Item, while C# callers still write obj[index]. Both accessors share one DispId,
        /// with Index sent as an extra argument on each call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783664)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("BrightnessMultiChannel")]
        double this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A read-only count declared beside the indexer. Nothing on the managed side checks an
        /// Index against it, so out-of-range handling is left to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783665)]
        int NumBrightnessChannels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("87FBC363-7FBF-47A5-9496-1ADDD287713D")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqBrightness_Disp : ICogAcqBrightness {

        /// <summary>
        /// Each get and each set is a separate call into the native object, and no value is cached
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783392)]
        double Brightness {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("244697D3-BC28-48D4-AC89-6737F0C22984")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqCameraCalibration_Disp : ICogAcqCameraCalibration {

        /// <summary>
        /// A bool without MarshalAs on a COM interface crosses as a VARIANT_BOOL, not as a one-byte
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16781555)]
        bool OutlierPixelCorrectionEnabled {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Set independently of OutlierPixelCorrectionEnabled; these bindings impose no call order
        /// between the two switches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16781556)]
        bool RowColumnCalibrationEnabled {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// Derives from no other interface. FDual allows both vtable and IDispatch calls.
    /// FNonExtensible states that the dispatch implementation exposes only the declared members, so
    /// no names can be added at run time.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6B760DC0-D563-11D2-AD1D-006097FE57F1")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual) 
                | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible) 
                | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqChargeTransferInterval {

        /// <summary>
        /// The same DispId appears on the property and on both accessors. Keep all three equal when
        /// editing, because late-bound calls find the member by that number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783472)]
        double ChargeTransferInterval {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16783472)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(16783472)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispatch interface: every call goes through
    /// IDispatch.Invoke by DispId and there are no vtable slots. This is the shape COM connection
    /// points use for event interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("E15636BB-CC5F-4FDF-8444-18D8FF26761A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogAcqCompleteEvent {

        /// <summary>
        /// A sink must answer dispatch ID 1 with two int arguments, Ticket first and then
        /// TriggerNumber. PreserveSig keeps the declared void signature, so no HRESULT-to-exception
        /// translation happens for this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Complete([System.Runtime.InteropServices.InAttribute()] int Ticket, [System.Runtime.InteropServices.InAttribute()] int TriggerNumber);
    }

    /// <summary>
    /// Has the same two int parameters, in the same order, as Complete, so a managed handler can
    /// receive them directly. ComVisible(false) keeps the delegate out of any type library exported
    /// from this assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ICogAcqCompleteEvent_CompleteEventHandler([System.Runtime.InteropServices.InAttribute()] int Ticket, [System.Runtime.InteropServices.InAttribute()] int TriggerNumber);

    /// <summary>
    /// Extends ICogAcqFifo and declares the acquisition queue members, each property with its own
    /// dispatch ID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C72B58CB-BF46-447B-B25A-5156B60F2D32")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqCompleteEvent_Disp : ICogAcqFifo {

        /// <summary>
        /// Read and written as a BSTR; a null managed string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783360)]
        string SelectedSpaceName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Marshaled as an interface pointer in both directions, so the value is a COM object
        /// reference rather than a string or VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783361)]
        CogCoordinateSpaceTree CoordinateSpaceTree {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16783362)]
        bool TimeoutEnabled {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(16783384)]
        CogImagePixelFormatConstants OutputPixelFormat {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A method rather than a property. It returns the same enum type that OutputPixelFormat
        /// accepts, so the two values can be compared directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogImagePixelFormatConstants AcquiredPixelFormat();

        /// <summary>
        /// A double held apart from TimeoutEnabled. How the two settings interact is decided by the
        /// native object, not by these bindings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783363)]
        double Timeout {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// An int port selector. NumCameraPorts further down reports how many ports there are, but
        /// no range check happens on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783364)]
        int CameraPort {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only here. Connect further down is the member declared to take a frame grabber as
        /// input.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783366)]
        CogFrameGrabber FrameGrabber {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A read-only BSTR; this interface declares no setter for it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783367)]
        string VideoFormat {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returns the image as an ICogImage and the trigger number through an out int. Unlike the
        /// split start and complete calls, it takes no ticket and reports none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogImage Acquire([System.Runtime.InteropServices.OptionalAttribute()] out int TriggerNumber);

        /// <summary>
        /// Takes no arguments and returns an int. That int is the only value a caller gets back
        /// when starting a split acquisition.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int StartAcquire();

        /// <summary>
        /// DefaultParameterValue(-1) together with Optional lets C# callers omit RequestedTicket,
        /// in which case -1 is passed. Ticket and TriggerNumber come back as out ints, the same
        /// pair the Complete event delivers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogImage CompleteAcquire([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int RequestedTicket, [System.Runtime.InteropServices.OptionalAttribute()] out int Ticket, [System.Runtime.InteropServices.OptionalAttribute()] out int TriggerNumber);

        /// <summary>
        /// Takes the same inputs and gives the same outputs as CompleteAcquire, plus an out long
        /// Timestamp, which is a 64-bit value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICogImage CompleteAcquireEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int RequestedTicket, [System.Runtime.InteropServices.OptionalAttribute()] out int Ticket, [System.Runtime.InteropServices.OptionalAttribute()] out int TriggerNumber, [System.Runtime.InteropServices.OptionalAttribute()] out long Timestamp);

        /// <summary>
        /// Has the same shape as Acquire but returns an IPellaRioData interface instead of an
        /// ICogImage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPellaRioData AcquireVisionData([System.Runtime.InteropServices.OptionalAttribute()] out int TriggerNumber);

        /// <summary>
        /// Has the same shape as CompleteAcquireEx, including the -1 default for RequestedTicket,
        /// but returns IPellaRioData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPellaRioData CompleteAcquireVisionDataEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int RequestedTicket, [System.Runtime.InteropServices.OptionalAttribute()] out int Ticket, [System.Runtime.InteropServices.OptionalAttribute()] out int TriggerNumber, [System.Runtime.InteropServices.OptionalAttribute()] out long Timestamp);

        /// <summary>
        /// Takes and returns nothing; any failure arrives only as an exception from the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Flush();

        [System.Runtime.InteropServices.DispIdAttribute(16783372)]
        int NumCameraPorts {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Reports three values in one call through out parameters: NumPending and NumReady as
        /// ints, and Busy as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetFifoState([System.Runtime.InteropServices.OptionalAttribute()] out int NumPending, [System.Runtime.InteropServices.OptionalAttribute()] out int NumReady, [System.Runtime.InteropServices.OptionalAttribute()] out bool Busy);

        /// <summary>
        /// A read-write flag declared beside Prepare. Unlike most setters in this namespace, its
        /// setter carries no [In] attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783365)]
        bool AutoPrepareEnabled {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Prepare();

        /// <summary>
        /// The frame grabber is passed in as a CogFrameGrabber interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogFrameGrabber Fg);

        /// <summary>
        /// GetInternal and SetInternal share an int Select argument. GetInternal writes its value
        /// to an out double, and SetInternal takes the value by value. Each returns a bool directly
        /// instead of through an HRESULT-only signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetInternal(out double Val, [System.Runtime.InteropServices.InAttribute()] int Select);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SetInternal([System.Runtime.InteropServices.InAttribute()] double Val, [System.Runtime.InteropServices.InAttribute()] int Select);

        /// <summary>
        /// Has the same single BSTR input as CreateObject on the formatter class, and returns the
        /// created sink as a plain IUnknown-based object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateEventSink([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent are the declared pair for pausing and
        /// resuming event delivery. The suspended state can be read back through
        /// EventDeliverySuspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// Read-only and typed int rather than bool, so callers should not assume it only ever
        /// holds 0 or 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16789511)]
        int EventDeliverySuspended {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("80D020B9-5BB0-4C1F-A988-CE7B657A66BF")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqContrastMultiChannel_Disp : ICogAcqContrastMultiChannel {

        /// <summary>
        /// Mirrors the brightness indexer. IndexerName publishes it as ContrastMultiChannel, and
        /// both accessors share one DispId with Index as an extra argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783680)]
        [System.Runtime.CompilerServices.IndexerNameAttribute("ContrastMultiChannel")]
        double this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// A read-only channel count. Index values passed to the indexer are not checked against it
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783681)]
        int NumContrastChannels {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DE8D50F3-EB02-4290-ADAF-F13686F25B9F")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqContrast_Disp : ICogAcqContrast {

        /// <summary>
        /// A single read-write double. Every access is a separate native call, and nothing is
        /// cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783408)]
        double Contrast {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E3A6B3BA-12CC-4C0F-9145-3EAC7E5A216D")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqCustomProperties_Disp : ICogAcqCustomProperties {

        /// <summary>
        /// The whole custom property set travels as one BSTR in each direction, so any parsing of
        /// its content happens on the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16781585)]
        string CustomPropsAsString {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FF7683D0-6364-4D36-8C4E-C7CD9B0D0E6D")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqDigitalCameraGain_Disp : ICogAcqDigitalCameraGain {

        /// <summary>
        /// Crosses as a VARIANT_BOOL, because it is a bool with no MarshalAs attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783600)]
        bool DigitalHighGainSelected {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2DA70539-C601-4859-8B7F-59A4E5E3BFC4")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqExposure_Disp : ICogAcqExposure {

        /// <summary>
        /// A read-write double. The setter does not compare the value against MinExposure on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16783504)]
        double Exposure {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only; this interface declares no setter for the minimum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16781568)]
        double MinExposure {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Unlike the _Disp interfaces, this one is not hidden. It is dual and non-extensible, and it
    /// uses explicit Get and Set methods keyed by a CogFieldCalibrationSpaceConstants value instead
    /// of properties.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A44B4201-F349-4460-A84E-7ACEAFDE934E")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)(((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible) 
                | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))))]
    public interface ICogAcqFieldCalibration {

        /// <summary>
        /// Returns the 3D name for the given Space as a BSTR; SetFieldCalibrationSpaceName3D is its
        /// matching setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16783915)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFieldCalibrationSpaceName3D([System.Runtime.InteropServices.InAttribute()] CogFieldCalibrationSpaceConstants Space);

        /// <summary>
        /// Takes the same Space key as the 3D getter, plus the new name as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16783924)]
        void SetFieldCalibrationSpaceName3D([System.Runtime.InteropServices.InAttribute()] CogFieldCalibrationSpaceConstants Space, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string NewValue);

        /// <summary>
        /// The 2D counterpart of the 3D getter, keyed by the same enum; 2D and 3D names are read
        /// and written through separate methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16783916)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFieldCalibrationSpaceName2D([System.Runtime.InteropServices.InAttribute()] CogFieldCalibrationSpaceConstants Space);

        /// <summary>
        /// Pairs with GetFieldCalibrationSpaceName2D, with the same Space key and a BSTR for the
        /// new name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16783925)]
        void SetFieldCalibrationSpaceName2D([System.Runtime.InteropServices.InAttribute()] CogFieldCalibrationSpaceConstants Space, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string NewValue);

        /// <summary>
        /// Keyed by an int Index rather than by a space constant, and read-only: this interface
        /// declares no setter for the sensor ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16783926)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetFieldCalibrationSensorId([System.Runtime.InteropServices.InAttribute()] int Index);
    }
}
