/*
 * Exposes a tool whose state and behaviour live in a native library, reached only through the
 * handle in _interopHandle. Apart from the constructors, Equals and the two operators, each member
 * first throws ObjectDisposedException when that handle is null. It then passes
 * Conversion.ToHandle(this) to a DllImport entry point in the private InteropSupport class and
 * turns the returned status into an exception with ThrowIfError. Only after that are out values
 * converted back with Conversion.GetObject or Conversion.GetString. Event accessors hand handlers
 * to EventManager, whose nested handler classes register native callbacks that raise the managed
 * event. Equality and hashing follow the native handle address.
 */
namespace MivaNix.LineMax
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    using MivaNix.Implementation;
    using MivaNix.Meta;

    //Wrapper class with DllImport functions for all public native functions in the RBBT ffi plugin
    public sealed class  LineMaxTool : MivaNix.LineMax.Implementation.LineMaxToolBase, Cognex.Rbbt.IObject
    {

        /// <summary>
        /// Returns the field directly with no null check, so it yields null whenever _interopHandle
        /// is null instead of throwing like the other members; GetHashCode and Equals read the
        /// native address through it.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {                
                return _interopHandle;                
            }
        }

        public LineMaxTool()
        {
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Construct_(out InstanceData _OutResult_);
            // ThrowIfError runs before the handle is stored, so a failed native construction ends
            // in an exception and no wrapper is built around an unset _OutResult_.
            errorCode.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts a handle the caller already holds, without calling the native constructor;
        /// nothing checks it for null here, so a null handle gives an object whose checked members
        /// throw ObjectDisposedException.
        /// </summary>
        internal LineMaxTool(InteropHandle handle)
        {
			_interopHandle = handle;
        }

        /// <summary>
        /// The wrapper's only state; every native call is keyed by it, and a null value is treated
        /// everywhere as a disposed object.
        /// </summary>
        private InteropHandle _interopHandle = null;

        /// <summary>
        /// Each of these five values is a single distinct bit: 4096 is 1&lt;&lt;12, 8192 is
        /// 1&lt;&lt;13, 16384 is 1&lt;&lt;14, 32768 is 1&lt;&lt;15 and 65536 is 1&lt;&lt;16, so any
        /// bitwise OR of them can be split back into its parts. Being const, they are compiled into
        /// calling assemblies, so changing one means rebuilding every caller.
        /// </summary>
        public const long SfInputImage = 4096L;
        public const long SfRegion = 8192L;
        public const long SfInputImageMask = 16384L;
        public const long SfInputImageMaskOffsetX = 32768L;
        public const long SfInputImageMaskOffsetY = 65536L;

#pragma warning disable 0067
        ///<Summary>
        /// Raised when a tool property has changed and the tool has been rerun
        ///</Summary>
        public override event EventHandler<ChangedEventArgs> Changed {
           // Subscribing needs a live handle because EventManager registers against it; a null
           // handle throws here before EventManager ever sees the handler.
           add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Passing the nested ChangedEvent type lets EventManager use its Subscribe
                // override, which registers a native callback for this handle. The key 0 belongs
                // to Changed only; Ran, Running and NameChanging use 1, 2 and 3, and each remove
                // accessor must pass the same key as its add.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe is given only the argument type, not the handler class, so the
                // handle and the key 0 are what tie this removal to the earlier subscription.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value );
            }
        }
        
        
        /// <summary>
        /// Same pattern as Changed, with key 1; the RanEvent handler class raises with
        /// EventArgs.Empty because its native callback supplies only the sender.
        /// </summary>
        public override event EventHandler<EventArgs> Ran {
           add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1L, value );
            }
        }
        
        
        /// <summary>
        /// Same pattern with key 2 and the RunningEvent handler class, which also raises with
        /// EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Running {
           add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2L, value );
            }
        }
        
        
        /// <summary>
        /// Same pattern with key 3; the NameChangingEvent handler converts the native argument into
        /// CancelChangingStringEventArgs before handlers run.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging {
           add {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }
            remove {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value );
            }
        }
#pragma warning restore 0067

        /// <summary>
        /// Reading and writing use separate native entry points; the setter hands the image over as
        /// the IntPtr that Conversion.ToHandle produces, not as managed data.
        /// </summary>
        public IImage InputImage
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The native getter writes into _OutResult_, and nothing reads that value until
                // the status has been checked.
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_InputImage(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                // Conversion.GetObject turns the native instance data into the managed interface
                // type; the other object-valued properties below repeat this getter shape with
                // only the target type changed.
                return Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
                // The setter checks the handle too, so assigning to a tool without a handle throws
                // before the value is converted.
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value));
                errorCode.ThrowIfError();
            }
        }

        /// <summary>
        /// Unlike InputImage, the mask is typed as the concrete Image8Grey in both directions, so
        /// only that image type can be assigned or read here.
        /// </summary>
        public Image8Grey InputImageMask
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_InputImageMask(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<Image8Grey>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_InputImageMask(Conversion.ToHandle(this), Conversion.ToHandle(value));
                errorCode.ThrowIfError();
            }
        }

        /// <summary>
        /// A plain int crosses the boundary unchanged. Nothing is cached in the wrapper, so each
        /// read makes a fresh native call and always reflects the native value.
        /// </summary>
        public int InputImageMaskOffsetX
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetX(Conversion.ToHandle(this), out int _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetX(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }

        /// <summary>
        /// Mirrors InputImageMaskOffsetX through its own pair of native entry points.
        /// </summary>
        public int InputImageMaskOffsetY
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetY(Conversion.ToHandle(this), out int _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetY(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Object-valued like InputImage: the region travels as a native handle when set and comes
        /// back through Conversion.GetObject when read.
        /// </summary>
        public IRegion Region
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Region(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<IRegion>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value));
                errorCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The getter builds a LineMaxOperator from native instance data on each read; the setter
        /// passes the handle of the given operator.
        /// </summary>
        public LineMaxOperator RunParams
        {
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_RunParams(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<LineMaxOperator>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle(value));
                errorCode.ThrowIfError();
            }
        }

        ///<Summary>
        /// Flags specifying which record items (if any) should be enabled for the tool's current record.
        ///</Summary>
        public override LineMaxCurrentRecordConstants CurrentRecordEnable
        {
            // The enum crosses the boundary as its underlying integer, both as the out parameter
            // and as the setter argument, so the managed enum's numeric values must match what the
            // native library expects.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out LineMaxCurrentRecordConstants _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// Flags specifying which diagnostic record items (if any) should be enabled for the last run diagnostic record.
        ///</Summary>
        public override LineMaxLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same enum pattern as CurrentRecordEnable, with its own flags type and entry points.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out LineMaxLastRunRecordDiagConstants _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// Flags specifying which record items (if any) should be enabled for the tool's last run record.
        ///</Summary>
        public override LineMaxLastRunRecordConstants LastRunRecordEnable
        {
            // Same enum pattern again, for the last run record flags.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out LineMaxLastRunRecordConstants _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }

        ///<Summary>
        /// Holds the results of the most recent execution of the tool.
        ///</Summary>
        public override LineMaxResults Results
        {
            // Read-only; each read makes a new native call and a new Conversion.GetObject call, so
            // code that inspects the results several times can hold on to the returned object
            // instead of re-reading.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Results(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<LineMaxResults>(_OutResult_);
            }
        }
        
        ///<Summary>
        /// Determines whether to fail when data binding of inputs fails.
        ///</Summary>
        public override bool FailOnInvalidDataBinding
        {
            // The bool is marshalled as a single byte (UnmanagedType.I1 in the declarations) in
            // both directions, instead of the four-byte default used by P/Invoke.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out bool _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// 
        /// 			Returns the ToolPinTrackingCollection
        /// 			that represents the tool's input pins.</Summary>
        public override ToolPinTrackingCollection Inputs
        {
            // Read-only; the collection is fetched from native code on every read.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Inputs(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }
        
        ///<Summary>
        /// The name of the tool.
        ///</Summary>
        public override string Name
        {
            // The getter receives a native string pointer and decodes it with
            // Conversion.GetString; the setter passes the managed string, which its declaration
            // marshals as UTF-8.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Name(Conversion.ToHandle(this), out IntPtr _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_Name(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// 
        /// 			Returns the ToolPinTrackingCollection
        /// 			that represents the tool's output pins.</Summary>
        public override ToolPinTrackingCollection Outputs
        {
            // Same form as Inputs, for the output pins.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Outputs(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }
        
        ///<Summary>
        /// 
        /// 			Returns the RunResults structure associated
        /// 			with the most recent execution of the action.</Summary>
        public override IRunStatus RunStatus
        {
            // Read-only; whatever status object the native side reports is converted to IRunStatus
            // on each read.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_RunStatus(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(_OutResult_);
            }
        }
        
        ///<Summary>
        /// 
        /// Indicates whether the action will run its operator when RunParams.RunAction is set to RunAction_RunAction_RunDefaultsAndProcessAction or RunParams.RunAction is set to RunAction_RunAction_RunAndProcess. Disabling the action will most commonly have an effect on a tool chain. When a tool chain is run, only those actions that are enabled will be run (except with RunAction_RunAction_RunThisActionOnly). The result code "Disabled" will be returned (as RunStatus.Result) for actions that are disabled.</Summary>
        public override bool Enabled
        {
            // A plain bool pair, marshalled as one byte like FailOnInvalidDataBinding.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Enabled(Conversion.ToHandle(this), out bool _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_Enabled(Conversion.ToHandle(this), value);
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// Unique identifier for a tool.
        ///</Summary>
        public override string ID
        {
            // Read-only string, fetched as a native pointer and decoded with Conversion.GetString
            // on every read; there is no setter, so the identifier cannot be changed through this
            // wrapper.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_ID(Conversion.ToHandle(this), out IntPtr _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }
        
        ///<Summary>
        /// 
        /// 			Gets or sets the parent of this object. If the parent
        /// 			is non-null, the tool will run within the context of
        /// 			the parent (e.g., InputImage will already be bound). If the parent
        /// 			is null, the tool will run in "standalone" mode.</Summary>
        public override Cognex.Rbbt.IObject Parent
        {
            // The parent crosses the boundary as a native handle both ways; the getter asks for
            // the base IObject interface, so callers must cast to reach more specific members.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_Parent(Conversion.ToHandle(this), out InstanceData _OutResult_);
                errorCode.ThrowIfError();
                return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value));
                errorCode.ThrowIfError();
            }
        }
        
        ///<Summary>
        /// The depth that the Changed event has been suspended.
        ///</Summary>
        public override int ChangedEventSuspended
        {
            // Read-only depth counter; the calls in this class that concern suspension are
            // SuspendChangedEvent and ResumeAndRaiseChangedEvent further down.
            get
            {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
                errorCode.ThrowIfError();
                return _OutResult_;
            }
        }

        ///<Summary>
        /// Creates a record for the tool's current state.
        ///</Summary>
        public override Record CreateCurrentRecord()
        {
            // The native call builds the record, and ThrowIfError runs before Conversion.GetObject
            // wraps the result.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_CreateCurrentRecord_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }
        
        ///<Summary>
        /// 
        /// 			Returns a record of the last run. The record will be enabled
        /// 			according to the values of <see cref="LastRunRecordEnable"/> and <see cref="LastRunRecordDiagEnable"/>.
        /// 			If it is determined that the last run record should include
        ///		    diagnostic information, this method will cause the action to
        /// 			re-run with the diagnostic record option enabled.
        /// 			
        /// 			If the action has not yet been run prior to this call, null will
        /// 		    be returned.</Summary>
        public override Record CreateLastRunRecord()
        {
            // Callers must test the returned Record for null, since a tool that has not run yet
            // yields null through Conversion.GetObject.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_CreateLastRunRecord_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }
        
        ///<Summary>
        /// Runs the tool.
        ///</Summary>
        public override void Run()
        {
            // The managed call blocks until the native run entry point returns; a native failure
            // surfaces as the exception from ThrowIfError, while Running and Ran reach subscribers
            // only through the native callbacks registered by the handler classes.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_Run_(Conversion.ToHandle(this));
            errorCode.ThrowIfError();
        }
        
        ///<Summary>
        /// 
        /// 		Returns a copy of this tool (if deep it copies all the tools that make up this tool)</Summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            // copyMode is passed as its underlying integer. The copy is returned with static type
            // ITool, so callers must cast to reach LineMaxTool members.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out InstanceData _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetObject<ITool>(_OutResult_);
        }
        
        ///<Summary>
        /// Returns non-null if this instance is contained in an ILinkManager.</Summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            // The summary treats a null result as meaning no link-manager container, so callers
            // must check the result before use.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetObject<ILinkManager>(_OutResult_);
        }
        
        ///<Summary>
        /// 
        /// 			May be called by an ILinkSource when Enabled = false; the tool should check its own inputs to make sure they are
        /// 			sufficient to run the tool.</Summary>
        public override void CheckRunConditionsSelf()
        {
            // The method returns nothing, so insufficient run conditions can only show up as the
            // exception ThrowIfError raises from the native status.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
            errorCode.ThrowIfError();
        }
        
        ///<Summary>
        /// 
        ///		 Returns true if this tool defers the choice of whether to defer the check to ILinkable to its owner via CheckRunSelfConditions. If this is the case, the owner should invoke the method</Summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            // The out bool uses one-byte marshalling like the other booleans and is returned only
            // after the status check passes.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out bool _OutResult_);
            errorCode.ThrowIfError();
            return _OutResult_;
        }
        
        /// <summary>
        /// Because ChangedEventSuspended is described as a depth, pair each SuspendChangedEvent
        /// with one call here; wrapping the work between them in try/finally keeps an exception
        /// from leaving the pair unbalanced.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            errorCode.ThrowIfError();
        }
        
        /// <summary>
        /// Forwards to native code; it must be balanced by ResumeAndRaiseChangedEvent above.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_SuspendChangedEvent_(Conversion.ToHandle(this));
            errorCode.ThrowIfError();
        }
        
        ///<Summary>
        /// Gets the TypeMeta object that contains metadata about the tool.
        ///</Summary>
        public override TypeMeta GetTypeMeta()
        {
            // The metadata object is produced natively and wrapped anew on each call.
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        
        /// <summary>
        /// ToString forwards to native code, so it throws ObjectDisposedException when the handle
        /// is null, unlike the default object implementation; logging or debugger displays that
        /// call ToString on such an instance will see that exception.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            var errorCode = InteropSupport.MivaNix_LineMax_LineMaxTool_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            errorCode.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash comes from the native address, so two wrappers over the same native tool hash
        /// alike, as Equals requires; it throws when Handle is null, and Equals inherits that
        /// through its GetHashCode calls.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a LineMaxTool, null included, gives false before any handle is
            // touched; after this test the hash comparison acts as a quick reject before the
            // addresses themselves are compared.
            if (!(obj is LineMaxTool other)) {
                return false;
            }

            // Two tools count as equal when their native handle addresses match, so separate
            // managed wrappers over the same native tool compare equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Trace: both null gives true; a null and b non-null gives false; otherwise a.Equals(b)
        /// decides, which gives false for a null b. The casts to object keep the null tests from
        /// calling this operator again.
        /// </summary>
        public static bool operator ==(LineMaxTool a, LineMaxTool b)
        {
            if ((object)a == null) {
                return (object)b == null; ;
            }

            // Reached only when a is non-null; Equals performs the type test and the address
            // comparison.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null rules carry over: a non-null tool compared
        /// with null gives true.
        /// </summary>
        public static bool operator !=(LineMaxTool a, LineMaxTool b)
        {
            return (
                (a == b) == false);
        }

        /// <summary>
        /// Holds every DllImport declaration and the event handler classes, keeping native
        /// signatures off the public type. Every entry point returns InstanceData, which callers
        /// treat as the status checked by ThrowIfError, while results come back through out
        /// parameters.
        /// </summary>
        private class InteropSupport
        {
            // Native Interop Declarations

            

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Construct_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Construct_(out InstanceData _OutResult_);            

            /// <summary>
            /// Instance entry points take the tool's native pointer first, as the IntPtr produced
            /// by Conversion.ToHandle; object results come back as InstanceData through out
            /// parameters.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_InputImage")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_InputImageMask")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_InputImageMask(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetX(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_InputImageMaskOffsetY(IntPtr instance, out int _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Region")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Region(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_RunParams")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_RunParams(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_CurrentRecordEnable(IntPtr instance, out LineMaxCurrentRecordConstants _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_LastRunRecordDiagEnable(IntPtr instance, out LineMaxLastRunRecordDiagConstants _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_LastRunRecordEnable(IntPtr instance, out LineMaxLastRunRecordConstants _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Results")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Results(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// MarshalAs(UnmanagedType.I1) makes the bool a single byte on the native side; every
            /// bool parameter in these declarations carries it, and each must stay in step with the
            /// native signature.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Inputs")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// String results arrive as a raw IntPtr rather than a marshalled string, so the
            /// managed side decodes them with Conversion.GetString; the ID and ToString entry
            /// points have the same form.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Name")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Outputs")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Enabled")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_ID")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_Parent")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            
            /// <summary>
            /// Setters return only the status; object values go in as IntPtr handles, and ints,
            /// bools and enums go in by value.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_InputImage")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_InputImage(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_InputImageMask")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_InputImageMask(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetX(IntPtr instance, int value);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_InputImageMaskOffsetY(IntPtr instance, int value);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_Region")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_Region(IntPtr instance, IntPtr value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_RunParams")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_RunParams(IntPtr instance, IntPtr value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_CurrentRecordEnable(IntPtr instance, LineMaxCurrentRecordConstants value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_LastRunRecordDiagEnable(IntPtr instance, LineMaxLastRunRecordDiagConstants value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_LastRunRecordEnable(IntPtr instance, LineMaxLastRunRecordConstants value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            /// <summary>
            /// LPUTF8Str makes the marshaller pass a temporary null-terminated UTF-8 copy of the
            /// string that exists only for the duration of the call, so native code must copy the
            /// name if it keeps it.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_Name")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_Enabled")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Set_Parent")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Set_Parent(IntPtr instance, IntPtr value);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Run_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Run_(IntPtr instance);
            
            /// <summary>
            /// The copy mode is passed by value as its underlying integer, between the instance
            /// pointer and the out result.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_CheckRunConditionsSelf_const_(IntPtr instance);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_SuspendChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_ToString_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
            
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImage")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImage(out long _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Member_Get_SfRegion")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Member_Get_SfRegion(out long _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMask")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMask(out long _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMaskOffsetX")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMaskOffsetY")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);
            
            

            
            /// <summary>
            /// Each native subscribe takes the event owner, a subscriber key, the callback
            /// marshalled as a function pointer, and a release pointer supplied by the handler's
            /// caller; the matching unsubscribe takes only the owner and the key.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] LineMaxToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removal is by owner and key alone, so the same key must be used here as in the
            /// subscribe call.
            /// </summary>
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] LineMaxToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] LineMaxToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] LineMaxToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_LineMax_LineMaxTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            // Native Delegate Declarations
            public delegate void LineMaxToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);public delegate void LineMaxToolRanEventCallback(InstanceData sender);public delegate void LineMaxToolRunningEventCallback(InstanceData sender);public delegate void LineMaxToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);


            //Class InteropEventHandler for the event ChangedEvent
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate stays reachable for as long as this handler
                /// object lives; a delegate handed to native code as a function pointer must not be
                /// collected while native code can still call it.
                /// </summary>
                private LineMaxToolChangedEventCallback callback;

                /// <summary>
                /// The callback is built once, here, so every Subscribe call on this handler passes
                /// the same delegate instance.
                /// </summary>
                public ChangedEvent() : base()
                {
                    callback = (sender, arg0) =>
                    {
                        // Both native values are converted on every callback before raising; the
                        // sender is requested as object, so handlers receive whatever type
                        // Conversion.GetObject produces.
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Overrides the base hook: the owner pointer, key and release pointer go unchanged
                /// to the native subscribe entry point, together with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    errorCode.ThrowIfError();
                }

                /// <summary>
                /// Only the owner and key go to native code; the stored callback is not passed
                /// again.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    errorCode.ThrowIfError();
                }
            }
            
            //Class InteropEventHandler for the event RanEvent
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as the ChangedEvent callback.
                /// </summary>
                private LineMaxToolRanEventCallback callback;

                public RanEvent() : base()
                {
                    callback = (sender) =>
                    {
                        // The native Ran callback carries only the sender, so EventArgs.Empty
                        // fills the argument slot.
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Same registration as ChangedEvent, through the Ran entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    errorCode.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    errorCode.ThrowIfError();
                }
            }
            
            //Class InteropEventHandler for the event RunningEvent
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate outlives any native registration made with it.
                /// </summary>
                private LineMaxToolRunningEventCallback callback;

                public RunningEvent() : base()
                {
                    callback = (sender) =>
                    {
                        // Like Ran, the native callback has no argument, so EventArgs.Empty is
                        // used.
                        this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    errorCode.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    errorCode.ThrowIfError();
                }
            }
            
            //Class InteropEventHandler for the event NameChangingEvent
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable while native code holds its
                /// function pointer.
                /// </summary>
                private LineMaxToolNameChangingEventCallback callback;

                public NameChangingEvent() : base()
                {
                    callback = (sender, arg0) =>
                    {
                        // arg0 is converted to CancelChangingStringEventArgs on every callback
                        // before the managed handlers run.
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Same registration as the other handlers, through the NameChanging entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    errorCode.ThrowIfError();
                }

                /// <summary>
                /// Removal by owner and key only, matching the key used when subscribing.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var errorCode = MivaNix_LineMax_LineMaxTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    errorCode.ThrowIfError();
                }
            }
            
            }
    }
}
