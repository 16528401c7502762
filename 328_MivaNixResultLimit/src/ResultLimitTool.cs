/*
 * Wraps a native result-limit tool so .NET code can drive it. Most properties, methods and events
 * forward to an exported function in one native library, and the managed object holds only the
 * interop handle that identifies the native instance. Almost every call follows the same path. It
 * rejects a missing handle with ObjectDisposedException, turns this object into a native handle
 * with Conversion.ToHandle, and calls the import. ThrowIfError then turns the returned status into
 * an exception, and any out value is converted back with Conversion.GetObject or
 * Conversion.GetString. Events are routed through EventManager and the nested handler classes.
 * Equality and hashing compare native addresses, not managed references.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.ResultLimit
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper whose state is the single _interopHandle field. All tool data lives on the
    /// native side, so reading a property twice asks the native instance twice, and a change made
    /// through one wrapper is seen through any other wrapper over the same handle.
    /// </summary>
    public sealed class ResultLimitTool : ToolBase, IObject
    {
        
        
        /// <summary>
        /// Holds the P/Invoke entry points and the native-callback plumbing. Every import targets
        /// the same native library and returns an InstanceData status, so callers must call
        /// ThrowIfError on it or a native failure goes unnoticed. Real results come back through
        /// out parameters.
        /// </summary>
        private class InteropSupport
        {
            #region ---------------------Constructors----------------------
            
            /// <summary>
            /// Creates a new native instance. The instance data comes back through the out
            /// parameter, and the return value is only the status of the call.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Construct_(out InstanceData _OutResult_);
            
            #endregion
            
            #region ---------------------Properties----------------------
            
            /// <summary>
            /// Instance getters take the raw native handle first. Object-valued results arrive as
            /// InstanceData, which the wrapper later converts with Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_RunParams(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Results(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// The out bool is marshalled as a single byte (I1). Without that attribute, P/Invoke
            /// would marshal bool as a four-byte Win32 BOOL, and the value would be read at the
            /// wrong width.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// Strings come back as a raw pointer rather than a managed string; the wrapper turns
            /// the pointer into a string with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Returns the suspension count as a plain int through the out parameter, so no object
            /// conversion is needed on the managed side.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            
            /// <summary>
            /// Setters pass the new value as a native handle, which the wrapper produces with
            /// Conversion.ToHandle. The only result is the status.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Set_RunParams(IntPtr instance, IntPtr newValue);
            
            /// <summary>
            /// The bool argument uses the same one-byte I1 marshalling as its getter, so a value
            /// written here and read back matches.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            // UTF-8 string marshalling
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Set_Name(IntPtr instance, [MarshalAs((UnmanagedType)48)] String value);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Set_Parent(IntPtr instance, IntPtr value);

            #endregion
            
            #region ---------------------Methods---------------------
            
            /// <summary>
            /// Record-creating calls return the new record as InstanceData through the out
            /// parameter; the wrapper converts it to MivaNix.Record.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// Run has no out value. Any failure, for example running a disabled tool, can only
            /// surface through the returned status.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Run_(IntPtr instance);
            
            /// <summary>
            /// The copy mode enum is passed by value across the boundary, and the copied tool comes
            /// back as instance data.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_CheckRunConditionsSelf_const_(IntPtr instance);
            
            /// <summary>
            /// Same one-byte bool marshalling as the other bool results, so the answer is read at
            /// the width the native side writes.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// Resume and Suspend take only the instance. The suspension count they change is kept
            /// natively and read back through Get_ChangedEventSuspended.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_SuspendChangedEvent_(IntPtr instance);


            /// <summary>
            /// Type metadata is obtained from the native instance rather than from reflection on
            /// this managed class.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// ToString is computed natively and returned as a string pointer, converted like Name
            /// and ID.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
            #endregion
            #region ---------------------Members---------------------
            /// <summary>
            /// These take no instance handle, so they return a value tied to the type rather than
            /// to one tool, delivered through an out long.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Member_Get_SfRunParams(out long _OutResult_);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_Member_Get_SfResults(out long _OutResult_);
            #endregion
            
            #region --------------------Callback---------------------
            /// <summary>
            /// Delegate shapes the native side calls back through. Changed and NameChanging carry
            /// an argument object as well as the sender.
            /// </summary>
            public delegate void ResultLimitToolChangedEventCallback([In] InstanceData sender, [Out] InstanceData arg0);
            public delegate void ResultLimitToolNameChangingEventCallback([In] InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// Ran and Running callbacks carry only the sender, which is why their handlers raise
            /// EventArgs.Empty.
            /// </summary>
            public delegate void ResultLimitToolRanEventCallback([In] InstanceData sender);
            public delegate void ResultLimitToolRunningEventCallback([In] InstanceData sender);
            #endregion
            
            #region --------------------Events-----------------------
            /// <summary>
            /// Subscribe registers a callback under a subscriber id; Unsubscribe removes it by the
            /// same id. The releaseGCHandle pointer is handed to native code along with the
            /// callback.
            /// </summary>
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitToolChangedEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Bridges the native Changed callback to managed handlers. The base
            /// InteropEventHandler decides when Subscribe and Unsubscribe run and supplies the id
            /// and release pointer.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// One delegate per handler object, passed to every Subscribe call. A delegate
                /// marshalled to native code must stay reachable for as long as native code may
                /// call it, and holding it in a field ties its lifetime to this object.
                /// </summary>
                ResultLimitToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender and argument into managed objects before raising,
                    // so managed handlers never see raw InstanceData.
                    callback = (sender, arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Passes the stored callback and the base-supplied release pointer straight
                /// through. A failed registration throws instead of leaving a handler that never
                /// fires.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Must be called with the same subscriber id used in Subscribe; that id is what
                /// the native side uses to find the callback to drop.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitToolRanEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Same bridge as ChangedEvent, for the Ran event.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                ResultLimitToolRanEventCallback callback;
                public RanEvent()
                {
                    // The native callback carries no argument, so handlers always receive
                    // EventArgs.Empty.
                    callback = (sender) => base.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitToolRunningEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Same bridge for Running; the callback shape has only a sender, so handlers again
            /// receive EventArgs.Empty.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                ResultLimitToolRunningEventCallback callback;
                public RunningEvent()
                {
                    callback = (sender) => base.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, ResultLimitToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ResultLimit.ffi.dll")]
            public static extern InstanceData MivaNix_ResultLimit_ResultLimitTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Bridge for NameChanging. Its argument type is CancelChangingStringEventArgs rather
            /// than plain EventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                ResultLimitToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    // Both the sender and the argument are converted from instance data before
                    // handlers run.
                    callback = (sender, arg0) => base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ResultLimit_ResultLimitTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_ResultLimit_ResultLimitTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }

            }
            #endregion
        }
        /// <summary>
        /// Member variable storing interop handle instance
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Single-bit values: 0x80 is bit 7 (128) and 0x100 is bit 8 (256). They do not overlap, so
        /// they can be combined with OR into 0x180 and tested separately with AND. As C# constants
        /// they are copied into callers at build time, so changing them requires rebuilding
        /// dependent code.
        /// </summary>
        public const Int64 SfRunParams = 0x0000000000000080;
        public const Int64 SfResults = 0x0000000000000100;
        /// <summary>
        /// Get handle (this is just so that the interopHandle variable can be read, but not written
        /// by the client
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// default constructor, creates a new native instance
        /// </summary>
        public ResultLimitTool()
        {
            // Receives the native instance data that the constructor call writes through its out
            // parameter.
            InstanceData getResult;
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Construct_(out getResult);
            // If native construction fails this throws, the handle is never assigned, and no
            // wrapper object is produced.
            outResult.ThrowIfError();
            // Ownership of the native instance passes to the InteropHandle; from here on every
            // member reaches the native tool through this field.
            _interopHandle = new InteropHandle(getResult);
        }
        /// <summary>
        /// special constructor called when Interop needs to construct a new instance in this wrapper
        /// </summary>
        /// <param name="handle">Interop handle instance</param>
        internal ResultLimitTool(InteropHandle handle)
        {
            // Adopts an existing handle without creating a native instance. A null handle here
            // makes every later member throw ObjectDisposedException.
            _interopHandle = handle;
        }
        #region --------------------Events-----------------------
        
        /// <summary>
        /// Event raised whenever a property that may affect the result or visible appearance of the 
        /// tool changes, as well as whenever result status of the tool change.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Each event accessor checks the handle first, so subscribing on a wrapper without a
            // handle fails immediately rather than inside EventManager.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The type argument tells EventManager which bridge class to create for native
                // subscription. The index 0 is the fixed slot for Changed; Ran, Running and
                // NameChanging use 1, 2 and 3.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Removal must use the same handle and index as the add. Otherwise the handler
                // stays registered and keeps being raised.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Event raised when the tool is finished running without being stopped, causing an exception,
        /// or being canceled.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Index 1 with RanEvent; the remove accessor below must use the same index.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Event raised when the tool begins running
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Index 2 with RunningEvent; it must stay distinct from the other events' indexes.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Event raised when the name of a tool is in the process of being changed, but before it
        /// actually changes.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Index 3 with NameChangingEvent, paired with the matching Unsubscribe index
                // below.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
        #endregion
        
        #region ------------------Properties-------------------
        
        /// <summary>
        /// Gets or sets the values which can be used to tune the performance of ResultLimitTool.
        /// </summary>
        public ResultLimitOperator RunParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                // Conversion.ToHandle(this) supplies the native handle that the import receives as
                // its instance parameter.
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_RunParams(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                // Wraps whatever native run-parameter object is current. Changes made through the
                // returned object go to that native object, not to a copy held by this class.
                return Conversion.GetObject<ResultLimitOperator>(getResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The new value is passed as its native handle. Whether a null value is accepted
                // is decided by Conversion.ToHandle and the native setter.
                InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }
        /// <summary>
        /// Gets the result returned by ResultLimitTool.
        /// </summary>
        public ResultLimitResultReadOnlyCollection Results
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Results(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                // Results is read-only on the managed side; it is refreshed by Run, not by
                // assignment.
                return Conversion.GetObject<ResultLimitResultReadOnlyCollection>(getResult);
            }
        }
        /// <summary>
        /// Gets or sets whether the tool should stop with an error if a DataBinding of an input
        /// is invalid (for example, if it specifies a cell of a spreadsheet that doesn't exist).
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool outResult;
                // Bool properties receive the value through the out parameter, while the return
                // value carries only the status, which is checked before the value is used.
                InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out outResult);
                getResultData.ThrowIfError();
                return outResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Gets a collection of inputs, which may be used to change or be linked to the
        /// properties of the tool.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Inputs(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(getResult);
            }
        }
        /// <summary>
        /// Gets or sets the name of the ResultLimitTool.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr outResult;
                InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Name(Conversion.ToHandle(this), out outResult);
                getResultData.ThrowIfError();
                // Turns the native pointer into a managed string. The pointer is not exposed
                // outside this getter.
                return Conversion.GetString(outResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The string is marshalled as UTF-8 by the import's attribute, so non-ASCII names
                // reach native code unchanged. Handlers on NameChanging run on the native side of
                // this call.
                InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Gets a collection of outputs, which can be propagated to other tools or to
        /// an enclosing tool.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Outputs(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(getResult);
            }
        }
        /// <summary>
        /// Gets an IRunStatus interface that provides status information about the last run of the
        /// ResultLimitTool.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_RunStatus(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(getResult);
            }
        }
        /// <summary>
        /// Gets or sets whether the ResultLimitTool is enabled. If the tool is disabled, attempting to
        /// run it will throw an exception.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool outResult;
                InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Enabled(Conversion.ToHandle(this), out outResult);
                getResultData.ThrowIfError();
                return outResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Gets a string that uniquely identifies the ResultLimitTool.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr outResult;
                InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_ID(Conversion.ToHandle(this), out outResult);
                getResultData.ThrowIfError();
                // ID has no setter; it is read from the native instance and converted the same way
                // as Name.
                return Conversion.GetString(outResult);
            }
        }
        /// <summary>
        /// Gets or sets the parent of the ResultLimitTool. This is most likely either a MivaNix.ToolBlock.ToolBlock or a
        /// MivaNix.ToolGroup.ToolGroup.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData getResult;
                InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_Parent(Conversion.ToHandle(this), out getResult);
                outResult.ThrowIfError();
                // The parent is returned as the generic Cognex.Rbbt.IObject, so callers cast to a
                // concrete container type if they need one.
                return Conversion.GetObject<Cognex.Rbbt.IObject>(getResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Assigning a parent sends the parent's native handle, linking the two native
                // objects rather than storing a managed reference here.
                InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets whether the tool's <c>Changed</c> event will be raised when one of its properties is changed. 
        /// </summary>
        /// <remarks>
        /// When the level is greater than zero, changes to the properties of ToolBase are not persisted, will
        /// not cause the tool to go stale, and the <c>Changed</c> event is not raised.  The <c>Changed</c> event 
        /// can be raised once all suspensions are removed with <c>ResumeAndRaiseChangedEvent</c>.
        /// </remarks>
        /// <seealso cref="MivaNix.Implementation.ToolBase.Changed" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.SuspendChangedEvent" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.ResumeAndRaiseChangedEvent" />

        public override int ChangedEventSuspended
        {
            get
            {

                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int outResult;
                // The count can be above 1 when suspensions are nested. For example, two
                // SuspendChangedEvent calls followed by one ResumeAndRaiseChangedEvent leave it at
                // 1, and Changed is still held back.
                InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out outResult);
                getResultData.ThrowIfError();
                return outResult;
            }
        }

#endregion
        
        #region --------------------Methods-----------------
        /// <summary>
        /// Creates a record containing the current result of the tool.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData getResult;
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_CreateCurrentRecord_(Conversion.ToHandle(this), out getResult);
            outResult.ThrowIfError();
            // A new record is built on each call from the tool's current native state; it is not
            // cached here.
            return Conversion.GetObject<MivaNix.Record>(getResult);
        }
        /// <summary>
        /// Creates a record containing the last time the tool was run.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData getResult;
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_CreateLastRunRecord_(Conversion.ToHandle(this), out getResult);
            outResult.ThrowIfError();
            return Conversion.GetObject<MivaNix.Record>(getResult);
        }
        /// <summary>
        /// Runs tool
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Runs synchronously through the native call. The Running and Ran events are raised by
            // the native side, and a failure becomes an exception thrown here.
            InteropSupport.MivaNix_ResultLimit_ResultLimitTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Copies this tool.  Please see <see cref="ToolBase.CopyBase(MivaNix.ToolCopyModeConstants)"/> for a more thorough explanation of the method.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData getResult;
            // The copy mode is passed unchanged, and the copy is returned as ITool, not
            // ResultLimitTool, so callers cast if they need the concrete type.
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out getResult);
            outResult.ThrowIfError();
            return Conversion.GetObject<MivaNix.ITool>(getResult);
        }
        /// <summary>
        /// Gets the link manager for the container of the tool
        /// </summary>
        /// <returns>ILinkManager if possible, otherwise null</returns>

        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData getResult;
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out getResult);
            outResult.ThrowIfError();
            // The documented null result for a container that is not a link manager comes from
            // conversion of the native result, not from a check in this method.
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(getResult);
        }
        /// <summary>
        /// If this tool has an override for checking run conditions, this function will perform that check,
        /// otherwise, it checks the run conditions for the owner.
        /// </summary>
        
        
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Has no return value: a failed run-condition check can only show up as an exception
            // thrown by ThrowIfError.
            InteropSupport.MivaNix_ResultLimit_ResultLimitTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// If this tool has an override for getting the checking run conditions, this function will return
        /// true, which means the call to CheckRunConditionsSelf should be delegated to the parent if
        /// one exists.
        /// </summary>
        
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            bool outResult;
            // The answer is read from the native tool on each call, so it can change if the parent
            // or the tool's configuration changes.
            InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out outResult);
            getResultData.ThrowIfError();
            return outResult;
        }

        /// <summary>
        /// Decrements the changed event suspension count.  If the count becomes zero, and
        /// there has been changes since suspension, the <c>Changed</c>
        /// event will be raised.
        /// </summary>
        /// <seealso cref="MivaNix.Implementation.ToolBase.ChangedEventSuspended" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.SuspendChangedEvent" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.Changed" />

        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Each call should match an earlier SuspendChangedEvent. Changed can be raised inside
            // this call once the count reaches zero.
            InteropSupport.MivaNix_ResultLimit_ResultLimitTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        /// Increments the changed event suspension count, which prevents <c>Changed</c>
        /// event to be raised when a property is changed.  It also prevents the tool from going
        /// stale or having ownership of its properties transferred.
        /// </summary>
        /// <seealso cref="MivaNix.Implementation.ToolBase.ChangedEventSuspended" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.ResumeAndRaiseChangedEvent" />
        /// <seealso cref="MivaNix.Implementation.ToolBase.Changed" />

        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Pair every call with ResumeAndRaiseChangedEvent, or Changed stays suppressed and,
            // per the remarks above, property changes are not persisted.
            InteropSupport.MivaNix_ResultLimit_ResultLimitTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns a TypeMeta instance of the type of this object.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData getResult;
            InstanceData outResult = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_GetTypeMeta_const_(Conversion.ToHandle(this), out getResult);
            outResult.ThrowIfError();
            // The metadata object is created from native data and converted like the other object
            // results.
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(getResult);
        }

        /// <summary>
        /// Returns the string representation provided by the native tool.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr outResult;
            InstanceData getResultData = InteropSupport.MivaNix_ResultLimit_ResultLimitTool_ToString_(Conversion.ToHandle(this), out outResult);
            getResultData.ThrowIfError();
            // Unlike object's default ToString, this throws ObjectDisposedException when there is
            // no handle.
            return Conversion.GetString(outResult);
        }
        #endregion
        
        /// <summary>
        /// return a hashcode for this object, based on reference identity
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the Handle property rather than the field, and throws instead of returning a
            // hash, so hashing a wrapper without a handle fails loudly.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The hash is derived from the native address alone. Two wrappers over the same native
            // instance therefore hash alike, which keeps hashing consistent with Equals.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// provide equality, based on reference identify
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or any other type fails this pattern match, so a non-null tool never
            // equals null or a different wrapper type.
            if (!(obj is ResultLimitTool other))
            {
                return false;
            }
            // Calls other.GetHashCode() first, so comparing against a wrapper with no handle
            // throws. The hash check is a quick filter; the address comparison decides, since
            // different addresses can share a hash.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// provide == operator, based on reference identify
        /// </summary>
        public static bool operator ==(ResultLimitTool a, ResultLimitTool b)
        {
            // ReferenceEquals is used so this check does not call the overloaded == recursively.
            if (object.ReferenceEquals(a, null))
            {
                // Both operands null gives true; a null left operand with a non-null right gives
                // false.
                return object.ReferenceEquals(b, null);
            }
            // A non-null left operand defers to Equals. A null right operand returns false through
            // the pattern match, and two wrappers over one native address return true.
            return a.Equals(b);
        }
        /// <summary>
        /// provide != operator, based on reference identify
        /// </summary>
        public static bool operator !=(ResultLimitTool a, ResultLimitTool b)
        {
            // Defined as the exact negation of ==, so the two operators can never disagree,
            // including the null cases.
            return !(a == b);
        }
    }
}
