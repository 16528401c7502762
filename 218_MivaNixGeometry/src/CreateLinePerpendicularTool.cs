/*
 * Wraps a native perpendicular-line tool object in a managed class, forwarding every property,
 * method and event through P/Invoke declarations in the nested private InteropSupport class to a
 * native library. Each instance member follows the same order: it rejects a null _interopHandle
 * with ObjectDisposedException, calls the native entry point with the instance pointer from
 * Conversion.ToHandle(this), passes the returned InstanceData status to ThrowIfError, and only
 * then reads and converts the out value. Native events reach .NET through four handler classes
 * whose stored delegates re-raise them, registered by EventManager under numeric ids 0 to 3.
 * Equality and hashing compare the native object's address, not the wrapper instance, so two
 * wrappers over one native object count as equal.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    
    /// <summary>
    /// Tool that creates a new line that is perpendicular to a specified line and passes through a specified point. </summary>
    public sealed class CreateLinePerpendicularTool : MivaNix.Geometry.Implementation.GeometryToolBaseOutputStyle, IObject
    {
        /// <summary>
        /// Native handle for this tool; in this code only the two constructors assign it. Every
        /// member tests it for null and throws ObjectDisposedException when it is, so null is the
        /// disposed state.
        /// </summary>
        InteropHandle _interopHandle;
        
        /// <summary>
        /// Returns the same field, so GetHashCode and Equals, which read through Handle, see the
        /// same null state as the members that test _interopHandle directly.
        /// </summary>
        override public IInteropHandle Handle {get{return _interopHandle;}} 

        /// <summary>
        /// Groups the callback delegate types, the four event bridge classes and every DllImport
        /// entry point, so the raw native signatures stay inside this class and all outside access
        /// goes through the typed members below.
        /// </summary>
        private static class InteropSupport    // must not be public!
        {
        // Declaration of delegates for events

        public delegate void CreateLinePerpendicularToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Changed and NameChanging callbacks receive the sender plus an argument payload
            /// marked [Out], while the Ran and Running callbacks below receive only the sender.
            /// </summary>
            public delegate void CreateLinePerpendicularToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void CreateLinePerpendicularToolRanEventCallback(InstanceData sender);
            public delegate void CreateLinePerpendicularToolRunningEventCallback(InstanceData sender);


        /// <summary>
        /// Bridges the native Changed event to managed handlers; EventManager receives this type as
        /// a type argument in the Changed add accessor, and the overrides register or drop this
        /// object's callback with the native event source.
        /// </summary>
        public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
        {
            /// <summary>
            /// Keeping the delegate in a field, rather than building a new one per call, keeps one
            /// delegate instance reachable for as long as this handler object is, which the runtime
            /// requires of a delegate that native code calls later.
            /// </summary>
            CreateLinePerpendicularToolChangedEventCallback callback;

            public ChangedEvent()
            {
                // Converts both native payloads to managed objects before raising: the sender
                // becomes a plain object and the argument becomes ChangedEventArgs through
                // Conversion.GetObject.
                callback = (sender, arg0) => {Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));};
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // Passes subscriberId and the release function pointer through unchanged with the
                // stored callback; the returned status goes to ThrowIfError instead of being
                // dropped.
                MivaNix_Geometry_CreateLinePerpendicularTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) 
            {
                // Unregistration identifies the subscription only by owner pointer and
                // subscriberId; no callback is passed on this path.
                MivaNix_Geometry_CreateLinePerpendicularTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
            
        /// <summary>
        /// Bridges the native Ran event; it has no payload, so handlers always receive
        /// EventArgs.Empty.
        /// </summary>
        public class RanEvent : InteropEventHandler<EventArgs>
        {
            CreateLinePerpendicularToolRanEventCallback callback;

            public RanEvent()
            {
                // Only the sender needs conversion here, because the Ran callback signature
                // carries no argument.
                callback = (sender) => {Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);};
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // Same registration shape as ChangedEvent, differing only in the native entry
                // point and the callback type.
                MivaNix_Geometry_CreateLinePerpendicularTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) 
            {
                MivaNix_Geometry_CreateLinePerpendicularTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
            
        /// <summary>
        /// Bridges the native Running event with the same shape as RanEvent; only the entry points
        /// differ, so handlers also get EventArgs.Empty.
        /// </summary>
        public class RunningEvent : InteropEventHandler<EventArgs>
        {
            CreateLinePerpendicularToolRunningEventCallback callback;

            public RunningEvent()
            {
                // Sender is converted with Conversion.GetObject<object>, so handlers see the
                // managed wrapper rather than raw InstanceData.
                callback = (sender) => {Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);};
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // Registers the stored Running callback; a failing status is handed to
                // ThrowIfError like every other native call here.
                MivaNix_Geometry_CreateLinePerpendicularTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) 
            {
                MivaNix_Geometry_CreateLinePerpendicularTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
            
        /// <summary>
        /// Bridges the native NameChanging event, whose payload is converted to
        /// CancelChangingStringEventArgs before managed handlers run.
        /// </summary>
        public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
        {
            CreateLinePerpendicularToolNameChangingEventCallback callback;

            public NameChangingEvent()
            {
                // The payload is converted once per raise and the same converted object is handed
                // to every subscriber of this bridge.
                callback = (sender, arg0) => {Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));};
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // Registers the NameChanging callback with the native source using the supplied
                // subscriberId and release pointer.
                MivaNix_Geometry_CreateLinePerpendicularTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) 
            {
                MivaNix_Geometry_CreateLinePerpendicularTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
            

        // DLL imports

        [DllImport("MivaNix.Geometry.ffi.dll")]
        public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Construct_(out InstanceData _OutResult_);
            /// <summary>
            /// Every import returns an InstanceData status; getters deliver their value through an
            /// out parameter and setters take the new value by value, so callers must check the
            /// status before trusting an out value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_CurrentRecordEnable(IntPtr instance, out CreateLinePerpendicularCurrentRecordConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_LastRunRecordDiagEnable(IntPtr instance, out CreateLinePerpendicularLastRunRecordDiagConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_LastRunRecordEnable(IntPtr instance, out CreateLinePerpendicularLastRunRecordConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Line(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Coordinates cross the boundary as plain doubles, with no marshaling attributes
            /// needed for blittable types.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_X(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Y(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputColor(IntPtr instance, out Color32 _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputLineStyle(IntPtr instance, out GraphicLineStyleConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputLineWidthInScreenPixels(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// MarshalAs I1 makes the bool travel as a single byte; without it the marshaler's
            /// default for bool is a four-byte value, which would not match a one-byte native
            /// field.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Strings come back as raw pointers and are turned into managed strings only later by
            /// Conversion.GetString in the Name getter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// The ID also comes back as a pointer and is converted by Conversion.GetString in the
            /// ID property.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Reads the suspension counter as a plain int rather than as a bool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_CurrentRecordEnable(IntPtr instance, CreateLinePerpendicularCurrentRecordConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_LastRunRecordDiagEnable(IntPtr instance, CreateLinePerpendicularLastRunRecordDiagConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_LastRunRecordEnable(IntPtr instance, CreateLinePerpendicularLastRunRecordConstants newVal);
            /// <summary>
            /// Object-valued setters take IntPtr, so callers pass the native handle from
            /// Conversion.ToHandle instead of the managed object.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_Line(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_X(IntPtr instance, double newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_Y(IntPtr instance, double newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputColor(IntPtr instance, Color32 newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputLineStyle(IntPtr instance, GraphicLineStyleConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputLineWidthInScreenPixels(IntPtr instance, int newVal);
            /// <summary>
            /// Image input is passed as a native pointer like the line, converted by the InputImage
            /// setter before the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            /// <summary>
            /// LPUTF8Str makes the marshaler copy the managed string into a null-terminated UTF-8
            /// buffer for the duration of the call, so non-ASCII names keep their characters.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Set_Parent(IntPtr instance, IntPtr value);
            /// <summary>
            /// The output line comes back as InstanceData through the out parameter and is wrapped
            /// as a Line by GetOutputLine.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_GetOutputLine_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Run returns only the status, with no out value, so its outcome is visible to the
            /// caller only through ThrowIfError and the RunStatus property.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Run_(IntPtr instance);
            /// <summary>
            /// The copy mode enum crosses by value and the copied tool comes back as InstanceData.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Readiness checks return only a status, so a tool that is not ready can be reported
            /// only through that status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_CheckRunConditionsSelf_const_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// Suspend and resume each take only the instance pointer and return only a status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// These Member_Get_Sf imports take no instance pointer and return a 64-bit value
            /// marshaled as I8, one per record flag name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfLastRunRecordEnable([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfLastRunRecordDiagEnable([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfCurrentRecordEnable([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfX([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfY([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfLine([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_Member_Get_SfGetOutputLine([MarshalAs(UnmanagedType.I8)] out long _OutResult_);
            /// <summary>
            /// The callback delegate is marshaled as a function pointer; releaseGCHandle is passed
            /// as an opaque IntPtr alongside the subscriber id.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_ChangedEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                CreateLinePerpendicularToolChangedEventCallback callback,
                IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id used at registration, with
            /// no callback.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_ChangedEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_RanEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                CreateLinePerpendicularToolRanEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_RanEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_RunningEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                CreateLinePerpendicularToolRunningEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_RunningEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_NameChangingEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                CreateLinePerpendicularToolNameChangingEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_CreateLinePerpendicularTool_NameChangingEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId);

        
       
        
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref='CreateLinePerpendicularTool'/> class.
    /// </summary>
    
    public CreateLinePerpendicularTool()
    {
        // Receives the native instance produced by Construct_ through its out parameter.
        InstanceData instanceData;
        
        // The status is checked before the handle is wrapped, so when ThrowIfError throws, the
        // constructor ends without creating an InteropHandle.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Construct_(out instanceData).ThrowIfError();
        // From here on every member can reach the native object through the wrapped handle.
        _interopHandle = new InteropHandle(instanceData);
    }
    
    internal CreateLinePerpendicularTool(InteropHandle handle)    // used by Conversion.GetObject()
    {
        // Wraps an existing handle directly, making no native construction call.
        _interopHandle = handle;
    }

        

/// <summary>
/// Record flags to specify what part of the CreateLinePerpendicular tool's state is written to the current record </summary>
	    public const long SfLastRunRecordEnable = 0x00000800; // 2048
	    /// <summary>
	    /// Each flag is a single bit, running from bit 11 (0x800) up through bit 17 (0x20000), so
	    /// they combine with bitwise OR; for example SfX | SfY = 0x4000 | 0x8000 = 0xC000 = 49152
	    /// selects both coordinates.
	    /// </summary>
	    public const long SfLastRunRecordDiagEnable = 0x00001000; // 4096
	    public const long SfCurrentRecordEnable = 0x00002000; // 8192
	    public const long SfX = 0x00004000; // 16384
	    public const long SfY = 0x00008000; // 32768
	    /// <summary>
	    /// SfLine | SfGetOutputLine = 0x10000 | 0x20000 = 0x30000 = 196608, and since no two flags
	    /// share a bit, any combination can be split back into its flags with bitwise AND.
	    /// </summary>
	    public const long SfLine = 0x00010000; // 65536
	    public const long SfGetOutputLine = 0x00020000; // 131072

/// <summary>
/// Occurs when the tool is changed, for example when a field value is modified or new input is connected. </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
        // Subscribing is refused on a disposed wrapper, so handlers are never registered against a
        // null handle.
        add
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Id 0 names the Changed slot for this Handle, and the InteropSupport.ChangedEvent
            // type argument selects the bridge class that owns the native callback.
            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
        }
        remove
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Removal uses the same id 0 as add, so both accessors refer to the same event slot.
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
        }
    }
        
/// <summary>
/// Occurs when the Run method finishes executing and the RunStatus field has been filled in. This event does not occur if an exception is thrown while executing the Run method. </summary>
    public override event EventHandler<EventArgs> Ran
    {
        add
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Id 1 is reserved for Ran; each of the four events here uses a different id, and a
            // new event would need an unused id plus its own bridge class.
            EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
        }
        remove
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Must pass id 1 to match the add accessor.
            EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
        }
    }
        
/// <summary>
/// Occurs at the beginning of the Run method, before it updates outputs or fills in the RunStatus field. </summary>
    public override event EventHandler<EventArgs> Running
    {
        add
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Id 2 is the Running slot, bridged by InteropSupport.RunningEvent.
            EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
        }
        remove
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Uses the same id 2 as the add accessor for Running.
            EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
        }
    }
        
/// <summary>
/// Occurs before a change to the Name property, allowing clients to veto the change. </summary>
    public override event EventHandler<CancelChangingStringEventArgs> NameChanging
    {
        add
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Id 3 is the NameChanging slot, with InteropSupport.NameChangingEvent converting its
            // payload to CancelChangingStringEventArgs.
            EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
        }
        remove
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Uses the same id 3 as the add accessor for NameChanging.
            EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
        }
    }
        

/// <summary>
/// Controls what parts of the created record reflect the current state of the CreateLinePerpendicular tool </summary>
    public CreateLinePerpendicularCurrentRecordConstants CurrentRecordEnable
    {
        // Enum-valued getters read the value through the out parameter with no conversion, since
        // the enum crosses the boundary directly.
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            CreateLinePerpendicularCurrentRecordConstants curValue;
            CreateLinePerpendicularCurrentRecordConstants _Result_;
            
            // ThrowIfError runs before _Result_ is copied, so a failed read never returns the out
            // value.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The setter passes the enum as given; no range or flag check happens on the managed
            // side.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Controls what internal diagnostic information is saved in the last run record of the CreateLinePerpendicular tool </summary>
    public CreateLinePerpendicularLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            CreateLinePerpendicularLastRunRecordDiagConstants curValue;
            CreateLinePerpendicularLastRunRecordDiagConstants _Result_;
            
            // Same read order as CurrentRecordEnable: disposed check, native read, status check,
            // then return.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Diagnostic flags are forwarded as they are, with no validation here.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Controls whether a record is saved internally by the CreateLinePerpendicular tool, and what optional information is written to the record </summary>
    public CreateLinePerpendicularLastRunRecordConstants LastRunRecordEnable
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            CreateLinePerpendicularLastRunRecordConstants curValue;
            CreateLinePerpendicularLastRunRecordConstants _Result_;
            
            // Reads the last-run record flags through the same guarded pattern.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The new flags are sent straight to the native object.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Consumes an arbitrary line to which to draw a perpendicular </summary>
    public MivaNix.Line Line
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // The native side returns InstanceData rather than a managed object, so the next step
            // must wrap it.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Line(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            // Conversion.GetObject turns the returned InstanceData into a MivaNix.Line wrapper.
            return Conversion.GetObject<MivaNix.Line>(curValue);
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The managed line is reduced to its native handle by Conversion.ToHandle before being
            // stored in the tool.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_Line(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
        }
    }

/// <summary>
/// Consumes an x-coordinate </summary>
    public double X
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            double curValue;
            double _Result_;
            
            // X is read as a double with no conversion and returned after the status check.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_X(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The value is forwarded without any range check, so NaN or infinite coordinates reach
            // the native object as they are.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_X(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Consumes a y-coordinate </summary>
    public double Y
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            double curValue;
            double _Result_;
            
            // Y is read the same way as X; together they give the point the output line passes
            // through.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Y(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Like X, the value is not validated on the managed side.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_Y(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// The color of the tool's output graphic </summary>
    public override Color32 OutputColor
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Color32 curValue;
            Color32 _Result_;
            
            // Color32 is filled through the out parameter and returned after the status check.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputColor(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The color value crosses by value, so later changes to the caller's copy do not
            // affect the tool.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputColor(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// The line style when drawing an output graphic for this tool </summary>
    public override GraphicLineStyleConstants OutputLineStyle
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            GraphicLineStyleConstants curValue;
            GraphicLineStyleConstants _Result_;
            
            // The line style enum is returned without conversion.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputLineStyle(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Any enum value, including an undefined one, is forwarded without a check here.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// The width (relative to the current display zoom factor) in screen pixels of the tool's output graphic </summary>
    public override int OutputLineWidthInScreenPixels
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            int curValue;
            int _Result_;
            
            // Width is a plain int read through the out parameter.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Zero or negative widths are not rejected by this wrapper; whatever the native setter
            // accepts is what applies.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// The image context to use for graphics produced by this object </summary>
    public override MivaNix.IImage InputImage
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // The image comes back as InstanceData and is wrapped as the IImage interface, not as
            // a concrete image type.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_InputImage(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetObject<MivaNix.IImage>(curValue);
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The image wrapper is converted to its native handle before the call.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
        }
    }

/// <summary>
/// Indicates whether to set RunStatus to U as soon as an invalid-data-binding exception is encountered </summary>
    public override bool FailOnInvalidDataBinding
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            bool curValue;
            bool _Result_;
            
            // The flag arrives as a one-byte bool, per the I1 marshaling on the import.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Marshaled as a one-byte bool, matching the getter.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Collection of input pins </summary>
    public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // Inputs has no setter; the pin collection is owned and supplied by the native object
            // and wrapped on each read.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Inputs(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(curValue);
        }
    }

/// <summary>
/// The name of the tool, an arbitrary string assigned by the user to identify the tool </summary>
    public override string Name
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr curValue;
            IntPtr _Result_;
            
            // The name comes back as a pointer and only becomes a managed string through
            // Conversion.GetString.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Name(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetString(curValue);
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The managed string is marshaled to UTF-8 for the call; a failing status from the
            // native setter goes to ThrowIfError.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Collection of output pins </summary>
    public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // Read-only like Inputs; the output pin collection is wrapped from the returned
            // InstanceData.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Outputs(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(curValue);
        }
    }

/// <summary>
/// Indicates the status of the last running the tool </summary>
    public override IRunStatus RunStatus
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // RunStatus has no setter, so it changes only through native activity such as Run.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_RunStatus(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetObject<IRunStatus>(curValue);
        }
    }

/// <summary>
/// Indicates whether the tool is enabled or disabled </summary>
    public override bool Enabled
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            bool curValue;
            bool _Result_;
            
            // Enabled is read as a one-byte bool.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Enabled(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The flag is forwarded as given.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

/// <summary>
/// Gets the unique identifier of the tool </summary>
    public override string ID
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr curValue;
            IntPtr _Result_;
            
            // ID is read-only here; there is no setter, so it cannot be changed through this
            // wrapper.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_ID(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetString(curValue);
        }
    }

/// <summary>
/// Gets or sets the parent `ILinkManager` object of this tool </summary>
    public override Cognex.Rbbt.IObject Parent
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData curValue;
            InstanceData _Result_;
            
            // The parent is wrapped as the general IObject interface, so callers must cast to
            // reach a more specific type.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_Parent(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return Conversion.GetObject<Cognex.Rbbt.IObject>(curValue);
        }
        set
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The parent wrapper is reduced to its native handle before the call.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
        }
    }

/// <summary>
/// A counter that reflects the number of times the Changed event is suspended </summary>
    public override int ChangedEventSuspended
    {
        get
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            int curValue;
            int _Result_;
            
            // Read-only counter; it is changed only through SuspendChangedEvent and
            // ResumeAndRaiseChangedEvent, not by a setter.
            InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _Result_).ThrowIfError();
            curValue = _Result_;    
            return curValue;
        }
    }

/// <summary>
/// Create an output line </summary>
    public MivaNix.Line GetOutputLine()   
    {
        // Like every instance member, this refuses to run on a disposed wrapper before any native
        // call.
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // Each call asks the native tool for an output line; the status is checked before the
        // result is wrapped.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_GetOutputLine_const_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        // The native result is wrapped as a MivaNix.Line for the caller.
        return Conversion.GetObject<MivaNix.Line>(_OutResult_);  
    }
    
/// <summary>
/// Create an object that contains a snapshot of the current state of this tool </summary>
    public override Record CreateCurrentRecord()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // The native side builds the record; the wrapper only checks the status and wraps the
        // result as a Record.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_CreateCurrentRecord_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetObject<Record>(_OutResult_);  
    }
    
/// <summary>
/// Create an object that contains a snapshot of the state of this tool as it was at last run </summary>
    public override Record CreateLastRunRecord()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // Uses the same native-build-then-wrap path as CreateCurrentRecord, but a different entry
        // point.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_CreateLastRunRecord_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetObject<Record>(_OutResult_);  
    }
    
/// <summary>
/// Run the tool </summary>
    public override void Run()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        // All run logic, including raising Running and Ran, happens natively; this call only
        // forwards and checks the status.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
/// <summary>
/// Copies this object and optionally copies all the objects it owns and references </summary>
    public override ITool CopyBase(ToolCopyModeConstants copyMode)   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // The copy mode is forwarded as given, and the returned InstanceData becomes an ITool
        // wrapper rather than a CreateLinePerpendicularTool reference.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetObject<ITool>(_OutResult_);   
    }
    
/// <summary>
/// Get the container as a ILinkManager interface </summary>
    public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // The container comes back as InstanceData and is wrapped as the ILinkManager interface.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);    
    }
    
/// <summary>
/// Check whether this tool is ready to run </summary>
    public override void CheckRunConditionsSelf()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        // Returns nothing, so a tool that is not ready can only be reported through the status
        // handed to ThrowIfError.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
/// <summary>
/// Returns true if this tool delegate to its container(or owner) to check run conditions </summary>
    public override bool IsCheckRunConditionsDelegateToOwner()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        bool _OutResult_;
        bool _Result_;
        
        // The one-byte bool answer is returned after the status check.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return _OutResult_; 
    }
    
/// <summary>
/// Resume the Changed event, then raise one Changed event if any state change was made since the events were suspended </summary>
    public override void ResumeAndRaiseChangedEvent()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        // Pair this with an earlier SuspendChangedEvent so the suspension counter read by
        // ChangedEventSuspended gets back to where it was before the batch of changes.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
/// <summary>
/// Suspend the Changed event until ResumeAndRaiseChangedEvent is called or until any routine that is about to change the state of the object (for instance, a property set-access method) detects that ChangedEventSuspended is 0 </summary>
    public override void SuspendChangedEvent()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        // Call before a batch of property changes and follow with ResumeAndRaiseChangedEvent so
        // subscribers see one Changed event instead of one per change.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }
    
/// <summary>
/// Queries for the CVM type object that describes this object </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()   
    {
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        InstanceData _OutResult_;
        InstanceData _Result_;
        
        // The type description is built natively and wrapped as TypeMeta.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_GetTypeMeta_const_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);  
    }
    
/// <summary>
/// Returns a string that describes this instance </summary>
    public override string ToString()   
    {
        // Unlike most ToString overrides, this one throws ObjectDisposedException on a disposed
        // wrapper, so logging or debugger display of such a wrapper raises it.
        if (_interopHandle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        IntPtr _OutResult_;
        IntPtr _Result_;
        
        // The description text comes from the native object as a pointer and is converted by
        // Conversion.GetString.
        InteropSupport.MivaNix_Geometry_CreateLinePerpendicularTool_ToString_(Conversion.ToHandle(this), out _Result_).ThrowIfError();
        _OutResult_ = _Result_; 
        return Conversion.GetString(_OutResult_);   
    }

        
/// <summary>
/// The hash code for this instance is the hash code of the handle to its underlying CVM object. </summary>
    public override int GetHashCode()
    {
        // Hashing a disposed wrapper throws rather than returning a value, which also makes
        // dictionary or set lookups with such a key throw.
        if (Handle == null)
        {
            throw new ObjectDisposedException("Handle");
        }
        // Hashes the native address, so two wrappers over the same native object produce the same
        // hash code, as Equals requires.
        return Handle.Address.GetHashCode();
    } 
    
/// <summary>
/// Returns true if obj is a tool wrapping the same underlying CVM object as this instance, otherwise false. </summary>
    public override bool Equals(object obj)
    {
        // Null is rejected before any handle access, so comparing with null never throws even on a
        // disposed wrapper.
        if (obj == null)
        {
            return false;
        }
        // Equality requires the same wrapper type and the same native address.
        CreateLinePerpendicularTool other = obj as CreateLinePerpendicularTool;
        // Casting to object makes this a reference check and keeps the overloaded == operator,
        // which calls Equals, from being entered again.
        if ((object) other == null)
        {
            return false;
        }
        // The hash comparison rejects most mismatches cheaply before the address comparison
        // decides; both GetHashCode calls throw if either wrapper is disposed. For example, two
        // wrappers built by the internal constructor around handles with the same address return
        // true.
        return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }
    
/// <summary>
/// Determines whether two <see cref='CreateLinePerpendicularTool'/> instances are considered equal. </summary>
    public static bool operator ==(CreateLinePerpendicularTool a, CreateLinePerpendicularTool b)
    {
        // The object casts compare references so this operator does not call itself; two null
        // operands are equal, and a null a with a non-null b is not.
        if ((object) a == null)
        {
            return ((object) b == null);
        }
        // With a non-null, Equals decides, and it returns false when b is null.
        return a.Equals(b);
    }
    
/// <summary>
/// Determines whether two <see cref='CreateLinePerpendicularTool'/> instances are considered not equal. </summary>
    public static bool operator !=(CreateLinePerpendicularTool a, CreateLinePerpendicularTool b)
    {
        // Defined as the exact negation of ==, so the two operators can never disagree, including
        // for null operands.
        return !(a == b);
    }
    
}
}
