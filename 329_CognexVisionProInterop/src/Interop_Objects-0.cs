/*
 * Declares managed wrappers for COM acquisition classes. Each ComImport class is bound by its Guid
 * to a COM coclass, and its extern members have no managed body, so the runtime forwards every
 * call to the COM object, using the DispId where one is given. Two FIFO classes share the same
 * acquisition members and raise events through the interfaces named in ComSourceInterfaces. Small
 * hidden enums give those events their IDs. The tool class adds tool and COM stream persistence
 * interfaces, and a final enum fixes numeric identifiers for its state.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Creating this class with new asks COM for the coclass with this Guid. ClassInterface None
    /// means no class interface is generated, so callers reach the object only through the
    /// interfaces it lists. ComSourceInterfaces names four event interfaces, which the runtime
    /// bridges to the _Event interfaces implemented here so handlers attach as ordinary .NET
    /// events. SuppressUnmanagedCodeSecurity skips the code access security stack walk on each
    /// transition into unmanaged code.
    /// </summary>
    [ComImport, SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None), Guid("48C7B1E5-472C-4B51-B23D-72BE42AB7817"), ComSourceInterfaces(typeof(ICogAcqOverrunEvent), typeof(ICogAcqFifoEvents), typeof(ICogAcqCompleteEvent), typeof(ICogAcqMovePartEvent))]
    public class CogAcqOverrunEventClass : ICogAcqFifo, CogAcqOverrunEvent, ICogAcqOverrunEvent_Event, ICogChangeEventConfiguration, ICogAcqFifoEvents_Event, ICogAcqCompleteEvent_Event, ICogAcqMovePartEvent_Event
    {
        /// <summary>
        /// Each member is extern with InternalCall and Runtime code type, so there is no managed
        /// body and the runtime marshals the call to the COM object. The DispId is the dispatch
        /// identifier for late-bound calls, and the same numbers appear on the matching members of
        /// CogAcqMovePartEventClass.
        /// </summary>
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogImagePixelFormatConstants AcquiredPixelFormat();
        /// <summary>
        /// The frame grabber is marshalled as a COM interface pointer, not as a managed object
        /// reference.
        /// </summary>
        [DispId(0x1001a18), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Connect([In, MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Fg);
        /// <summary>
        /// The ProgID or class ID string goes across as a BSTR, and the result comes back as a raw
        /// IUnknown typed object, so the caller must cast it to the interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001107)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// TriggerNumber is an out parameter marked Optional in the COM metadata, and the image
        /// arrives as a COM interface pointer typed ICogImage.
        /// </summary>
        [DispId(0x1001808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Acquire([Optional] out int TriggerNumber);
        /// <summary>
        /// Takes the same trigger-number output as Acquire, but the result is typed IPellaRioData
        /// instead of ICogImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100104e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);
        /// <summary>
        /// StartAcquire returns a plain int and has no out parameters. The three CompleteAcquire
        /// members below take an int RequestedTicket and hand back an int Ticket.
        /// </summary>
        [DispId(0x1001809), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int StartAcquire();
        /// <summary>
        /// When RequestedTicket is omitted, DefaultParameterValue supplies -1. Ticket and
        /// TriggerNumber are outputs that the COM side fills.
        /// </summary>
        [DispId(0x100180a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquire([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);
        /// <summary>
        /// Has the same inputs and outputs as CompleteAcquire, plus a long Timestamp output.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100180f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquireEx([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        /// <summary>
        /// Mirrors CompleteAcquireEx, including the -1 default and the Timestamp output, but
        /// returns IPellaRioData rather than ICogImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a38)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData CompleteAcquireVisionDataEx([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [DispId(0x100180b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Flush();
        /// <summary>
        /// Returns three values in one call through out parameters: two int counts and a bool, each
        /// marked Optional.
        /// </summary>
        [DispId(0x100180d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);
        [DispId(0x100180e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Prepare();
        /// <summary>
        /// GetInternal and SetInternal both key a double by an int Select and return a bool.
        /// GetInternal writes its value through out Val, and SetInternal takes the value in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a14)]
        public virtual extern bool GetInternal(out double Val, [In] int Select);
        [DispId(0x1001a15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetInternal([In] double Val, [In] int Select);
        /// <summary>
        /// This pair has no DispId attribute, unlike the acquisition members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// FHidden hides this enum from type library browsers. Its only member has the explicit value
    /// 1.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogAcqOverrunEventIDs
    {
        cogAcqOverrun_Overrun = 1
    }

    /// <summary>
    /// Bound by Guid to its coclass like the other classes here, with ClassInterface None and no
    /// event source interfaces.
    /// </summary>
    [ComImport, Guid("95004881-7922-4980-B511-92042445B771"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class CogAcqLookupTableClass : ICogAcqLookupTable, CogAcqLookupTable
    {
        /// <summary>
        /// set_LookupTable and get_LookupTable share one DispId and are marked SpecialName, so
        /// together they form the put and get accessors of one indexed property, and the table
        /// travels as a byte array passed by ref. When Index is omitted the setter passes -1 but
        /// the getter passes 0, so omitting it on both calls does not send the same index value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x1001880)]
        public virtual extern void set_LookupTable([Optional, In, DefaultParameterValue(-1)] int Index, [In] ref byte[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x1001880)]
        public virtual extern byte[] get_LookupTable([In] int Index = 0);
    }

    [ComImport, Guid("6E401435-DA59-496A-8AED-78374211A94F"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class CogAcqLineScanClass : ICogAcqLineScan, CogAcqLineScan
    {
        /// <summary>
        /// Both counts come back through optional out ints. SetStepsPerLine below takes the same
        /// pair, and Step16thsPerLine defaults to 0 when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10010fa)]
        public virtual extern void GetStepsPerLine([Optional] out int StepsPerLine, [Optional] out int Step16thsPerLine);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10010fb)]
        public virtual extern void SetStepsPerLine([In] int StepsPerLine, [In] int Step16thsPerLine = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001019)]
        public virtual extern void ResetCounter();
    }

    /// <summary>
    /// TypeLibType FCanCreate marks the coclass as creatable, and ComSourceInterfaces exposes
    /// ICogToolEvents as .NET events through ICogToolEvents_Event. Besides the tool interfaces, the
    /// class implements IPersistStream and IPersist, so the object can also be saved to and loaded
    /// from COM streams.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(ICogToolEvents)), Guid("9657C41A-48DE-11D3-8508-0060082EB7E8"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogAcqFifoToolClass : ICogAcqFifoTool, CogAcqFifoTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
    {
        /// <summary>
        /// Run and Terminate are public here and carry DispIds. Separate explicit ICogTool
        /// implementations further down receive the calls made through an ICogTool reference.
        /// </summary>
        [DispId(0x101d00a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Run();
        [DispId(0x101d00b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Terminate();
        /// <summary>
        /// Both record factories take no parameters and return CogRecord marshalled as a COM
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateLastRunRecord();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        /// <summary>
        /// The result is typed only as ICogObject, so callers cast it back to whichever tool
        /// interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// Like CreateEventSink on the FIFO classes, this takes a BSTR identifier and returns a raw
        /// IUnknown that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// let_Tag is the VB-style let accessor for Tag. MarshalAs Struct sends the object across
        /// as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// The archive is passed as a COM interface, and Options defaults to cogPersistOptionAll
        /// when the caller omits it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PreLoad();
        /// <summary>
        /// PostLoad receives a single bool, CreatedDuringLoad, while PreLoad takes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        /// <summary>
        /// The IPersistStream and IPersist members start here. Unlike most members above, they have
        /// no DispId and are reached through those IUnknown-based interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        /// <summary>
        /// fClearDirty is a COM BOOL carried as an int. Zero keeps the dirty state, and any nonzero
        /// value asks the object to clear it after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The maximum size comes back in the _ULARGE_INTEGER struct rather than in a managed
        /// integer type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        /// <summary>
        /// Calls made through an IPersist reference land on this explicit member, not on the public
        /// GetClassID above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// Calls made through an ICogTool reference land on these explicit members rather than on
        /// the public Run and Terminate above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICogTool.Run();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void ICogTool.Terminate();
        /// <summary>
        /// In this class RunStatus and ToolName appear only as explicit ICogTool members, so they
        /// are reached through an ICogTool reference. Every accessor is InternalCall: RunStatus
        /// returns an interface pointer, and ToolName is marshalled as a BSTR in both directions.
        /// </summary>
        extern global::Cognex.VisionPro.Interop.CogRunStatus ICogTool.RunStatus { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        extern string ICogTool.ToolName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// CreateSlaveAcqFifo returns the FIFO typed as ICogAcqFifo. AutoPrepare is true when the
    /// caller omits it.
    /// </summary>
    [Guid("6938AE8D-66C3-448D-A84C-0224A423369A"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogAcqSimultaneousClass : ICogAcqSimultaneous, CogAcqSimultaneous
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001922)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogAcqFifo CreateSlaveAcqFifo([In] bool AutoPrepare = true);
    }

    /// <summary>
    /// All four queries take the same int SettingID, so one ID can be passed to IsPresent and to
    /// the three value queries, which return doubles.
    /// </summary>
    [Guid("541DD5E6-7DA5-475D-9A4F-CA8DB22D0AEB"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogAcqSettingInfoClass : ICogAcqSettingInfo, CogAcqSettingInfo
    {
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsPresent([In] int SettingID);
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double DefaultValue([In] int SettingID);
        [DispId(0x60020002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double MinValue([In] int SettingID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020003)]
        public virtual extern double MaxValue([In] int SettingID);
    }

    [ClassInterface(ClassInterfaceType.None), Guid("027BF209-E40C-4605-8F17-847DA47625F2"), SuppressUnmanagedCodeSecurity, ComImport]
    public class CogAcqProfileCameraClass : ICogAcqProfileCamera, CogAcqProfileCamera
    {
        /// <summary>
        /// Takes four doubles by value as two Base and Height pairs. There are no In attributes,
        /// but value-type parameters are input-only anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a0b)]
        public virtual extern void Set2ZDetectionZones(double Base, double Height, double Base2, double Height2);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("4F0E8058-DF4D-4E9E-AC17-E70E96B24B71"), SuppressUnmanagedCodeSecurity]
    public class CogAcqROIClass : ICogAcqROI, CogAcqROI
    {
        /// <summary>
        /// The region comes back as four optional out ints. SetROIXYWidthHeight takes the same four
        /// values in the same X, Y, Width, Height order.
        /// </summary>
        [DispId(0x1001910), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetROIXYWidthHeight([Optional] out int X, [Optional] out int Y, [Optional] out int Width, [Optional] out int Height);
        [DispId(0x1001911), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetROIXYWidthHeight([In] int X, [In] int Y, [In] int Width, [In] int Height);
        /// <summary>
        /// Mode is a CogAcqROIModeConstants value, cogAcqROIModeAutomatic (0) or
        /// cogAcqROIModeManual (1), passed as the enum's underlying int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001913)]
        public virtual extern bool IsROIModeSupported([In] CogAcqROIModeConstants Mode);
    }

    /// <summary>
    /// Has the same attributes as CogAcqOverrunEventClass, but ICogAcqMovePartEvent is listed first
    /// in ComSourceInterfaces, and the first listed source interface is treated as the default
    /// event interface.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, ComImport, ClassInterface(ClassInterfaceType.None), Guid("E3BDBFE0-6D44-11D3-8512-0060082EB7E8"), ComSourceInterfaces(typeof(ICogAcqMovePartEvent), typeof(ICogAcqFifoEvents), typeof(ICogAcqCompleteEvent), typeof(ICogAcqOverrunEvent))]
    public class CogAcqMovePartEventClass : ICogAcqFifo, CogAcqMovePartEvent, ICogAcqMovePartEvent_Event, ICogChangeEventConfiguration, ICogAcqFifoEvents_Event, ICogAcqCompleteEvent_Event, ICogAcqOverrunEvent_Event
    {
        /// <summary>
        /// The members repeat those of CogAcqOverrunEventClass with the same signatures and
        /// DispIds. A change to a member in one class normally needs the same change in the other.
        /// </summary>
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CogImagePixelFormatConstants AcquiredPixelFormat();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a18)]
        public virtual extern void Connect([In, MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Fg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a14)]
        public virtual extern bool GetInternal(out double Val, [In] int Select);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001a15)]
        public virtual extern bool SetInternal([In] double Val, [In] int Select);
        [DispId(0x1001107), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [DispId(0x1001808), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Acquire([Optional] out int TriggerNumber);
        [DispId(0x100104e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1001809)]
        public virtual extern int StartAcquire();
        /// <summary>
        /// As in the other FIFO class, -1 is the default RequestedTicket for each CompleteAcquire
        /// member here.
        /// </summary>
        [DispId(0x100180a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquire([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);
        [DispId(0x1001a38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData CompleteAcquireVisionDataEx([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100180f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquireEx([In, DefaultParameterValue(-1), Optional] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [DispId(0x100180b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Flush();
        [DispId(0x100180d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100180e)]
        public virtual extern void Prepare();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// Hidden like CogAcqOverrunEventIDs and also using the value 1, so the two event IDs share a
    /// number and differ only by enum type.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogAcqMovePartEventIDs
    {
        cogAcqMovePart_MovePart = 1
    }

    /// <summary>
    /// Every value is explicit and the values are not consecutive, so each entry must keep its
    /// exact number. Moving members around changes nothing, but editing a value does.
    /// </summary>
    public enum CogAcqFifoToolStateIDs
    {
        /// <summary>
        /// The first five IDs share the numeric range that also holds the DispIds of Run and
        /// Terminate above.
        /// </summary>
        cogAcqFifoTool_RunStatus = 0x101d000,
        cogAcqFifoTool_ToolName = 0x101d002,
        /// <summary>
        /// The values skip 0x101d001 and 0x101d003, so those two numbers are unused in this enum.
        /// </summary>
        cogAcqFifoTool_LastRunRecordEnable = 0x101d004,
        cogAcqFifoTool_LastRunRecordDiagEnable = 0x101d005,
        cogAcqFifoTool_CurrentRecordEnable = 0x101d006,
        /// <summary>
        /// From Operator onward the values move to a second range and rise by one each, up to
        /// OutputVisionData.
        /// </summary>
        cogAcqFifoTool_Operator = 0x100100d,
        cogAcqFifoTool_OutputImage = 0x100100e,
        cogAcqFifoTool_InvokeStartInSemiMode = 0x100100f,
        cogAcqFifoTool_OutputVisionData = 0x1001010
    }
}
