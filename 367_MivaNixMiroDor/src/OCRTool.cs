/*
 * Wraps one native OCR tool object, reached through an InteropHandle, as a managed ToolBase. Every
 * property, method and event accessor follows the same path. It rejects a null handle with
 * ObjectDisposedException, calls a P/Invoke entry point in MivaNix.DraraRex.ffi.dll with this
 * tool's native address, and turns the returned InstanceData status into an exception through
 * ThrowIfError. Only after that does it convert any out value into a managed wrapper, string or
 * plain value. The wrapper holds no state beyond the handle, so every read is a fresh native
 * query, and equality and hashing follow the native address rather than the wrapper instance.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

#pragma warning disable IDE0021, IDE0060, IDE0079, IDE1006, RCS1163, CA1725
namespace MivaNix.MiroDor
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// A managed proxy over one native tool. A constructor either creates a new native tool or
    /// adopts an existing handle, and from then on every member forwards to the native tool at that
    /// handle. Being sealed, its overrides of ToolBase members are final.
    /// </summary>
    public sealed class OCRTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
# pragma warning restore IDE0021, IDE0060, IDE0079, IDE1006, RCS1163, CA1725
    {
        /// <summary>
        /// The only instance state, set by a constructor and read by every member. A null value
        /// makes each member throw ObjectDisposedException before it makes any native call.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the stored handle, possibly null, without the disposal check the other members
        /// perform. GetHashCode, Equals and the event accessors read the handle through this
        /// property rather than through the field.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        #region Class Internal Methods
        /// <summary>
        /// Adopts an existing native handle instead of creating a native tool. No native call and
        /// no null check happen here, so a null handle surfaces only later, as
        /// ObjectDisposedException from the first member that is used.
        /// </summary>
        internal OCRTool(InteropHandle handle)
        {
			_interopHandle = handle;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a fresh native tool. The native call returns its status in __retVal and the new
        /// object in __arg1. ThrowIfError runs before the InteropHandle is built, so a failed
        /// construction throws out of the constructor instead of wrapping an unchecked __arg1.
        /// </summary>
        public /* constructor */ OCRTool()
        {
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Construct_(out __arg1);
            __retVal.ThrowIfError();
            _interopHandle = new InteropHandle(__arg1);
        }
        
        /// <summary>
        /// Creates a native tool from the given operator, which is passed as its native address
        /// through Conversion.ToHandle. Errors follow the same status check as the default
        /// constructor, and the Operator property later reads or replaces the operator on the
        /// native side.
        /// </summary>
        public /* constructor */ OCRTool(MivaNix.MiroDor.OCROperator op)
        {
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Construct_0_std_shared_ptr_MivaNix_MiroDor_OCROperator_(Cognex.Rbbt.Interop.Conversion.ToHandle(op), out __arg1);
            __retVal.ThrowIfError();
            _interopHandle = new InteropHandle(__arg1);
        }
        #endregion
        
        #region Properties
        /// <summary>
        /// Reads and writes the image the tool works on. The getter builds an IImage wrapper from
        /// the returned InstanceData. The setter passes only the image's native address, so no
        /// managed image data crosses the boundary.
        /// </summary>
        public IImage InputImage
        {
            get
            {
                // This guard is shared by every member below. A null handle means there is no
                // native tool to address, so the member fails here before it makes any native
                // call.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                // The native call fills __arg1 as an out value and returns its status separately.
                // ThrowIfError must run before __arg1 is converted, so a failure shows up as an
                // exception rather than as a conversion of whatever __arg1 holds.
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                // Setters share one shape: they pass this tool's address and the converted new
                // value, and a native rejection is reported only through ThrowIfError. Nothing is
                // cached on the managed side, so a later get returns whatever the native tool
                // kept.
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Read-only here, because InteropSupport declares no setter entry point for the training
        /// image. This wrapper therefore offers no way to assign it directly.
        /// </summary>
        public IImage TrainImage
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_TrainImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(__arg1);
            }
        }
        
        /// <summary>
        /// Reads and writes the tool's ELCore.TrainData, exchanged as native addresses like the
        /// images. The setter makes no other call, so any work based on new data, such as
        /// UpdateDBWithTrainingData, has to be triggered separately by the caller.
        /// </summary>
        public MivaNix.ELCore.TrainData TrainingData
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_TrainingData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.TrainData>(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_TrainingData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The OCROperator held by the native tool. As with the constructor argument, values cross
        /// the boundary as native addresses converted through Conversion.ToHandle and
        /// Conversion.GetObject.
        /// </summary>
        public MivaNix.MiroDor.OCROperator Operator
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Operator(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.MiroDor.OCROperator>(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_Operator(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Read-only view of the native result object, wrapped as OCRResult. This getter makes only
        /// the Get_Results call and never invokes Run, so it reports whatever state the native tool
        /// holds at the moment of the read.
        /// </summary>
        public MivaNix.MiroDor.OCRResult Results
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Results(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.MiroDor.OCRResult>(__arg1);
            }
        }
        
        /// <summary>
        /// Both accessors exchange the ClassItemToShapeAssignmentCollection by native address
        /// through Conversion, in the same pattern as TrainingData.
        /// </summary>
        public MivaNix.ELCore.ClassItemToShapeAssignmentCollection TrainingAssignment
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_TrainingAssignment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ELCore.ClassItemToShapeAssignmentCollection>(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_TrainingAssignment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Enum-valued settings cross the boundary by value. The out parameter is the enum itself,
        /// so no conversion step follows ThrowIfError, and the setter passes the enum as its
        /// underlying integer.
        /// </summary>
        public MivaNix.MiroDor.OCRLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                MivaNix.MiroDor.OCRLastRunRecordConstants __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                // The enum goes straight to the native call with no managed validation.
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Uses the same by-value pattern with OCRLastRunRecordDiagConstants. C# enums can hold
        /// integers outside their named members, and the wrapper does no range check, so such a
        /// value reaches the native side unchanged.
        /// </summary>
        public MivaNix.MiroDor.OCRLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                MivaNix.MiroDor.OCRLastRunRecordDiagConstants __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The managed CreateCurrentRecord does not read this value before calling native code. Any
        /// influence it has on created records therefore comes from the native tool alone.
        /// </summary>
        public MivaNix.MiroDor.OCRCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                MivaNix.MiroDor.OCRCurrentRecordConstants __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The bool is marshalled as a single byte (UnmanagedType.I1) in both directions, as the
        /// InteropSupport imports declare it. Without that attribute the default four-byte Win32
        /// BOOL marshalling would apply.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                bool __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The tool's input pins, as a ToolPinTrackingCollection wrapper. The property is
        /// read-only, and Outputs mirrors it through its own entry point.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__arg1);
            }
        }

        /// <summary>
        /// Strings cross the boundary differently in each direction. The getter receives a char* in
        /// an IntPtr and copies it with Conversion.GetString. The setter lets the marshaller pass
        /// the string as a null-terminated UTF-8 buffer (LPUTF8Str).
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                IntPtr __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Output pins, fetched exactly like Inputs but through the Get_Outputs entry point.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(__arg1);
            }
        }
        
        /// <summary>
        /// Run returns no value, so a run's status is read back through this getter. Each read is a
        /// fresh native query wrapped as IRunStatus.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(__arg1);
            }
        }

        /// <summary>
        /// This bool is marshalled as one byte, like FailOnInvalidDataBinding. Run does not check
        /// it on the managed side, so any effect of a disabled tool comes from native code.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                bool __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                __retVal.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only identifier, since there is no Set_ID import. Every read copies it from a
        /// native char* through GetString.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                IntPtr __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(__arg1);
            }
        }
        
        /// <summary>
        /// The owner of this tool, typed only as Cognex.Rbbt.IObject. The setter passes the new
        /// parent's native address, and a caller who needs a more specific type must cast the
        /// wrapper that GetObject returns.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                InstanceData __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(__arg1);
            }
            
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                __retVal.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Reads the native suspension state as an int. The wrapper keeps no count of its own, so
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent calls made through any wrapper of the
        /// same native tool are reflected here.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData __retVal;
                int __arg1;
                __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
                __retVal.ThrowIfError();
                return __arg1;
            }
        }
        
        /// <summary>
        /// Events register through EventManager rather than a delegate field. add passes the
        /// Handle, a numeric event id and the bridge type ChangedEvent, which knows the native
        /// subscribe call. remove passes the same Handle and id without a bridge type. The four
        /// events here use ids 0L through 3L.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        
        /// <summary>
        /// Uses the same scheme as Changed with id 1L. Handlers receive EventArgs.Empty, since the
        /// native Ran callback carries only the sender.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }
            
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
            }
        }
        
        /// <summary>
        /// Uses the same scheme with id 2L and the RunningEvent bridge. Like Ran, it delivers no
        /// event data beyond the sender.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }
            
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
            }
        }
        
        /// <summary>
        /// Uses the same scheme with id 3L. Handlers receive CancelChangingStringEventArgs, built
        /// by NameChangingEvent from the native argument object.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }
            
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes no argument beyond this tool's address, so the native side works only from state
        /// it already holds. The call returns nothing and reports failure only by throwing.
        /// </summary>
        public void UpdateDBWithTrainingData()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_UpdateDBWithTrainingData_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            __retVal.ThrowIfError();
        }

        /// <summary>
        /// Asks the native tool to build a Record and wraps the result. Each call makes its own
        /// native request and wraps whatever Record it returns.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(__arg1);
        }

        /// <summary>
        /// Same shape as CreateCurrentRecord, but through the last-run entry point. The managed
        /// side passes no options, so any filtering by LastRunRecordEnable or
        /// LastRunRecordDiagEnable can only happen in native code.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(__arg1);
        }

        /// <summary>
        /// Returns only after the native entry point returns, and a native failure surfaces here as
        /// an exception. This method's managed code does not raise Running or Ran; subscribers are
        /// reached through the native callbacks.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            __retVal.ThrowIfError();
        }

        /// <summary>
        /// Asks the native side for a copy governed by copyMode, which is passed by value as its
        /// enum integer. The out result is named __arg2 because copyMode is the first argument. The
        /// copy comes back typed as ITool, so a caller expecting an OCRTool must cast it.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            InstanceData __arg2;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out __arg2);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(__arg2);
        }
        
        /// <summary>
        /// Returns the native answer wrapped as ILinkManager. The wrapper does no lookup of its
        /// own, for example through Parent.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(__arg1);
        }

        /// <summary>
        /// Has no return value, so the only way to report an unmet condition is the status that
        /// ThrowIfError turns into an exception. A normal return means the native check reported no
        /// error.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            __retVal.ThrowIfError();
        }
        
        /// <summary>
        /// The bool result is marshalled as one byte, like the other bool members.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            bool __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return __arg1;
        }
        
        /// <summary>
        /// Both this method and SuspendChangedEvent act only on the native tool, and the wrapper
        /// keeps no count. Callers who want balanced suspension must pair the calls themselves.
        /// Using try/finally keeps an exception between them from leaving Changed suspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            __retVal.ThrowIfError();
        }
        
        /// <summary>
        /// Forwards to native code with no arguments. ChangedEventSuspended reads the resulting
        /// native state back.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            __retVal.ThrowIfError();
        }
        
        /// <summary>
        /// The type metadata comes from the native side rather than from .NET reflection, wrapped
        /// as MivaNix.Meta.TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            InstanceData __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(__arg1);
        }

        /// <summary>
        /// Overrides object.ToString with native text. Unlike the default, it throws
        /// ObjectDisposedException on a null handle, which also affects debuggers and string
        /// formatting that call it implicitly.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __retVal;
            IntPtr __arg1;
            __retVal = InteropSupport.MivaNix_MiroDor_OCRTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __arg1);
            __retVal.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(__arg1);
        }
        #endregion

        #region Members
        /// <summary>
        /// These are single-bit long flags, each twice the previous: 128 is bit 7 and 32768 is bit
        /// 15, so they can be combined with | and tested with &amp;. For example, SfInputImage |
        /// SfResults is 128 + 2048 = 2176. As C# const values they are compiled into any assembly
        /// that uses them, so a change here reaches callers only after they are rebuilt.
        /// </summary>
        public const long SfInputImage = 128L;
        
        public const long SfTrainImage = 256L;
        
        public const long SfTrainingAssignment = 512L;
        
        public const long SfOperator = 1024L;
        
        /// <summary>
        /// 2048 is 1L &lt;&lt; 11. Testing (flags &amp; SfResults) != 0 on 2176 is true, while
        /// testing SfTrainImage (256) on 2176 is false.
        /// </summary>
        public const long SfResults = 2048L;
        
        public const long SfLastRunRecordEnable = 4096L;
        
        public const long SfLastRunRecordDiagEnable = 8192L;
        
        public const long SfCurrentRecordEnable = 16384L;
        
        /// <summary>
        /// The highest flag here, 1L &lt;&lt; 15. Bits 0 through 6 are not used by any constant in
        /// this class.
        /// </summary>
        public const long SfTrainingData = 32768L;
        #endregion

        #region Class Internal Methods
        /// <summary>
        /// Private holder of the P/Invoke declarations and event bridge classes. Every import
        /// returns an InstanceData status and delivers any result through an out parameter, so
        /// callers must check the status before using the output. Instance entry points take this
        /// tool's native address as a pointer-sized integer (UnmanagedType.SysInt).
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Takes no instance, since it creates one. The new tool comes back in the out
            /// InstanceData.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Construct_(out InstanceData /* MivaNix.MiroDor.OCRTool */ _OutResult_);
            
            /// <summary>
            /// The operator arrives as a plain IntPtr without the SysInt attribute the instance
            /// parameters carry. IntPtr is pointer-sized either way.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Construct_0_std_shared_ptr_MivaNix_MiroDor_OCROperator_(IntPtr /* std_shared_ptr_MivaNix_MiroDor_OCROperator_ */ op, out InstanceData /* MivaNix.MiroDor.OCRTool */ _OutResult_);
            
            /// <summary>
            /// Getter imports: object results come back as InstanceData for Conversion.GetObject,
            /// enums and bools as themselves, and strings as a char* in an IntPtr.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_InputImage([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_TrainImage([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_TrainingData([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.ELCore.TrainData */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Operator([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.MiroDor.OCROperator */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Results([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.MiroDor.OCRResult */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_TrainingAssignment([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.ELCore.ClassItemToShapeAssignmentCollection */ _OutResult_);
            
            /// <summary>
            /// An enum out parameter is marshalled as its underlying integer type. The native side
            /// writes a plain integer, which the runtime reads back as the enum.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_LastRunRecordEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out MivaNix.MiroDor.OCRLastRunRecordConstants /* MivaNix.MiroDor.OCRLastRunRecordConstants */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_LastRunRecordDiagEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out MivaNix.MiroDor.OCRLastRunRecordDiagConstants /* MivaNix.MiroDor.OCRLastRunRecordDiagConstants */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_CurrentRecordEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out MivaNix.MiroDor.OCRCurrentRecordConstants /* MivaNix.MiroDor.OCRCurrentRecordConstants */ _OutResult_);
            
            /// <summary>
            /// I1 matches the one-byte bool the managed property reads. The other bool imports in
            /// this class use the same attribute.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_FailOnInvalidDataBinding([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Inputs([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Implementation.ToolPinTrackingCollection */ _OutResult_);
            
            /// <summary>
            /// The IntPtr holds a char*. The managed string is produced from it by
            /// Conversion.GetString in the Name getter.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Name([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out IntPtr /* char* */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Outputs([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Implementation.ToolPinTrackingCollection */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_RunStatus([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.IRunStatus */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Enabled([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_ID([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out IntPtr /* char* */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_Parent([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* Cognex.Rbbt.IObject */ _OutResult_);
            
            /// <summary>
            /// A plain int out value with no conversion, returned directly by
            /// ChangedEventSuspended.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Get_ChangedEventSuspended([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out int /* int */ _OutResult_);
            
            /// <summary>
            /// Setter imports: objects go in as native addresses, enums and bools by value, and the
            /// status is the only return value.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_InputImage([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.SysInt)] IntPtr inputImage);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_TrainingData([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.ELCore.TrainData */ trainingData);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_Operator([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCROperator */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_TrainingAssignment([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.ELCore.ClassItemToShapeAssignmentCollection */ trainingData);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_LastRunRecordEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, MivaNix.MiroDor.OCRLastRunRecordConstants /* MivaNix.MiroDor.OCRLastRunRecordConstants */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_LastRunRecordDiagEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, MivaNix.MiroDor.OCRLastRunRecordDiagConstants /* MivaNix.MiroDor.OCRLastRunRecordDiagConstants */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_CurrentRecordEnable([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, MivaNix.MiroDor.OCRCurrentRecordConstants /* MivaNix.MiroDor.OCRCurrentRecordConstants */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_FailOnInvalidDataBinding([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.I1)] bool /* bool */ value);
            
            /// <summary>
            /// The marshaller copies the managed string into a temporary null-terminated UTF-8
            /// buffer that lasts only for the call. Native code has to copy the text if it keeps
            /// it.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_Name([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string /* char* */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_Enabled([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.I1)] bool /* bool */ value);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Set_Parent([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.SysInt)] IntPtr /* Cognex.Rbbt.IObject */ value);
            
            /// <summary>
            /// Method entry points that have no out parameter report only through the returned
            /// status.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_UpdateDBWithTrainingData_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_CreateCurrentRecord_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Record */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_CreateLastRunRecord_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Record */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Run_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance);
            
            /// <summary>
            /// copyMode crosses by value as its enum integer, and the copied tool comes back
            /// through the out InstanceData.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, MivaNix.ToolCopyModeConstants /* MivaNix.ToolCopyModeConstants */ copyMode, out InstanceData /* MivaNix.ITool */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_GetContainerAsILinkManager_const_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Implementation.ILinkManager */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_CheckRunConditionsSelf_const_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_IsCheckRunConditionsDelegateToOwner_const_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, [MarshalAs(UnmanagedType.I1)] out bool /* bool */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_ResumeAndRaiseChangedEvent_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_SuspendChangedEvent_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_GetTypeMeta_const_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out InstanceData /* MivaNix.Meta.TypeMeta */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_ToString_([MarshalAs(UnmanagedType.SysInt)] IntPtr /* MivaNix.MiroDor.OCRTool */ instance, out IntPtr /* char* */ _OutResult_);
            
            /// <summary>
            /// Native getters for the Sf flag values, each returning a long through its out
            /// parameter. The managed constants above hold their own literal values.
            /// </summary>
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfInputImage(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfTrainImage(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfTrainingAssignment(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfOperator(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfResults(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfLastRunRecordEnable(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfLastRunRecordDiagEnable(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfCurrentRecordEnable(out long /* __int64 */ _OutResult_);
            
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRTool_Member_Get_SfTrainingData(out long /* __int64 */ _OutResult_);

            /// <summary>
            /// Bridges the native Changed callback to managed subscribers. The constructor builds
            /// one callback delegate that converts the native sender and argument to managed
            /// objects and calls Raise. Subscribe hands that delegate to native code together with
            /// the subscriber id and the release function pointer.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_ChangedEvent_Subscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId, OCRTool.InteropSupport.OCRToolChangedEventCallback callback, [MarshalAs(UnmanagedType.SysInt)] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_ChangedEvent_Unsubscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId);
                
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this bridge
                /// object is. A delegate passed to native code only as a call argument could be
                /// collected while native code still holds its function pointer.
                /// </summary>
                private OCRToolChangedEventCallback callback;
                
                public ChangedEvent() : base()
                {
                    // Converts sender to a general Object and arg0 to ChangedEventArgs through
                    // Conversion before raising, so handlers never see InstanceData.
                    callback = delegate(InstanceData sender, InstanceData arg0)
                    {
                        Raise(
                            Cognex.Rbbt.Interop.Conversion.GetObject<Object>(sender),
                            Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)
                        );
                    };
                }

                /// <summary>
                /// Passes the event source address, subscriber id, stored callback and
                /// releaseGCHandleFP unchanged. A native failure throws through ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Identifies the subscription only by owner address and subscriberId, so the id
                /// must be the one given to Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Bridges the Ran event. Its native callback carries only the sender, so the bridge
            /// raises with EventArgs.Empty.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_RanEvent_Subscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId, OCRTool.InteropSupport.OCRToolRanEventCallback callback, [MarshalAs(UnmanagedType.SysInt)] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_RanEvent_Unsubscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId);
                
                /// <summary>
                /// This field plays the same reachability role as the callback field in
                /// ChangedEvent.
                /// </summary>
                private OCRToolRanEventCallback callback;
                
                public RanEvent() : base()
                {
                    // EventArgs.Empty is a shared instance, so every Ran notification gives
                    // handlers the same argument object.
                    callback = delegate(InstanceData sender)
                    {
                        Raise(
                            Cognex.Rbbt.Interop.Conversion.GetObject<Object>(sender),
                            EventArgs.Empty
                        );
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure as RanEvent, bound to the Running subscribe and unsubscribe entry
            /// points; only the imported functions differ.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_RunningEvent_Subscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId, OCRTool.InteropSupport.OCRToolRunningEventCallback callback, [MarshalAs(UnmanagedType.SysInt)] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_RunningEvent_Unsubscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId);
                
                /// <summary>
                /// Keeps the Running callback reachable while the bridge exists, as in the other
                /// bridges.
                /// </summary>
                private OCRToolRunningEventCallback callback;
                
                public RunningEvent() : base()
                {
                    callback = delegate(InstanceData sender)
                    {
                        Raise(
                            Cognex.Rbbt.Interop.Conversion.GetObject<Object>(sender),
                            EventArgs.Empty
                        );
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Bridges NameChanging. It is shaped like ChangedEvent but converts the native
            /// argument to CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_NameChangingEvent_Subscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId, OCRTool.InteropSupport.OCRToolNameChangingEventCallback callback, [MarshalAs(UnmanagedType.SysInt)] IntPtr releaseGCHandle);
                
                [DllImport("MivaNix.DraraRex.ffi.dll")]
                public static extern InstanceData MivaNix_MiroDor_OCRTool_NameChangingEvent_Unsubscribe([MarshalAs(UnmanagedType.SysInt)] IntPtr instance, long subscriberId);
                
                private OCRToolNameChangingEventCallback callback;
                
                public NameChangingEvent() : base()
                {
                    callback = delegate(InstanceData sender, InstanceData arg0)
                    {
                        // Both the sender and the argument pass through Conversion.GetObject
                        // before Raise, exactly as in ChangedEvent.
                        Raise(
                            Cognex.Rbbt.Interop.Conversion.GetObject<Object>(sender),
                            Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0)
                        );
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_OCRTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// These are the callback signatures native code invokes. Each must match the callback
            /// type its Subscribe import expects: two parameters for Changed and NameChanging, and
            /// only the sender for Ran and Running.
            /// </summary>
            public delegate void /* void */ OCRToolChangedEventCallback(InstanceData sender, [Out] InstanceData /* MivaNix.ChangedEventArgs */ arg0);
            
            public delegate void /* void */ OCRToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData /* MivaNix.CancelChangingStringEventArgs */ arg0);
            
            public delegate void /* void */ OCRToolRanEventCallback(InstanceData sender);
            
            public delegate void /* void */ OCRToolRunningEventCallback(InstanceData sender);
        }
        #endregion
        
        #region Class Private Methods
        /// <summary>
        /// The hash is derived from the native address, not from the wrapper, so separate wrappers
        /// over one native tool hash alike and stay consistent with Equals. It throws on a null
        /// handle, so such a tool cannot be looked up in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            else
                return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by type and native address. For an OCRTool obj this calls
        /// GetHashCode on this tool, which throws ObjectDisposedException when the handle is null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // The hash test rejects mismatches quickly, and the address comparison decides. Two
            // tools whose address hashes collide therefore still compare unequal. other.Handle is
            // read without a null check, but other.GetHashCode() has already thrown if it was
            // null.
            if (!(obj is OCRTool other))
                return false;
            else
                return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Casting to object compares references and avoids calling this operator recursively. null
        /// == null is true and null == tool is false. tool == null reaches Equals, whose type test
        /// returns false for null.
        /// </summary>
        public static bool operator ==(OCRTool a, OCRTool b)
        {
            if (((object)a) == null)
                return (object)b == null;
            else
                return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(OCRTool a, OCRTool b)
        {
            return !(a == b);
        }
        #endregion
    }
}
