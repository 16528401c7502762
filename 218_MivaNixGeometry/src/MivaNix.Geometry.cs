/*
 * Wraps a native tool that works on two input lines and reports an angle, behind a managed class
 * whose only state is an interop handle. Every member except Handle and the equality members first
 * checks that the handle is not null. It then calls its imported function with the handle from
 * Conversion.ToHandle and checks the returned InstanceData status with ThrowIfError. Only after
 * that check does it turn any out value into a managed object or string. Events go through
 * EventManager, which pairs each event with a numeric id and a nested handler class that owns the
 * native callback. Equality follows the native address, so two wrappers over the same native
 * object compare equal.
 */
#pragma warning disable CS1591
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using MivaNix.Meta;
using System;
using System.Runtime.InteropServices;
using MivaNix;

#region Source File: MivaNix.Geometry-*.cs

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;

    // =====================================================================
    // AngleLineLineTool
    // =====================================================================
    /// <summary>
    /// The AngleLineLineTool determines the signed angle between two lines.
    /// 
    /// </summary>
    public sealed class AngleLineLineTool :
                      MivaNix.Geometry.Implementation.GeometryToolBase,
                      IObject
    {
        // MEMBERS
        public override IInteropHandle Handle { get => _interopHandle; }
        /// <summary>
        /// This is the only state the wrapper holds. Either constructor sets it once, every
        /// forwarding member reads it, and a null value makes each of them throw
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// These flag values are single distinct bits from 0x100 up to 0x2000, so adding them gives
        /// the same result as OR-ing them; for example SfLineA + SfAngle = 0x800 + 0x2000 = 0x2800.
        /// They are long constants while the enable properties take enum types, so a combination
        /// must be cast to the matching enum before it can be assigned.
        /// </summary>
        public const long SfLastRunRecordEnable = 0x00000100L;
        public const long SfLastRunRecordDiagEnable = 0x00000200L;
        public const long SfCurrentRecordEnable = 0x00000400L;
        public const long SfLineA = 0x00000800L;
        public const long SfLineB = 0x00001000L;
        public const long SfAngle = 0x00002000L;

        // CONSTRUCTORS
        /// <summary>
        /// Contructs a new instance of the AngleLineLineTool type.
        /// 
        /// </summary>
        public AngleLineLineTool()
        {
            // Native construction returns a status plus the new instance. If ThrowIfError throws
            // on that status, the constructor exits before _interopHandle is assigned, so no
            // wrapper is left holding an unchecked instance.
            InstanceData __instanceData__;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Construct_(out InstanceData _OutResult_);
            __instanceData__.ThrowIfError();
            // The handle is created only from the out value of a construction whose status has
            // already passed the check.
            this._interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts an existing handle without calling the native constructor. The value is stored as
        /// given and not checked, so passing null yields a wrapper whose forwarding members all
        /// throw ObjectDisposedException.
        /// </summary>
        internal AngleLineLineTool(InteropHandle handle)
        {
            this._interopHandle = handle;
        }


        // EVENTS
        /// <summary>
        /// This event will fire anytime a field on the object changes, It will include the
        /// name of property that changed and an error state if the property is a field used
        /// by the run.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Each event's add and remove accessors pass the same numeric id to EventManager:
            // Changed uses 0, Ran 1, Running 2 and NameChanging 3. The remove accessor must keep
            // the id its add accessor uses for the handler to be found again.
            add
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The second type argument names the nested InteropSupport class that owns the
                // native callback for this event, so each event is bridged by its own handler
                // class.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
            }
        }

        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Ran carries no payload from native code, so its handler class raises it with
                // EventArgs.Empty.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
            }
            remove
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(this.Handle, 1L, value);
            }
        }

        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Running is bridged the same way as Ran, with id 2 and the RunningEvent handler
                // class, and subscribers also receive EventArgs.Empty.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
            }
            remove
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(this.Handle, 2L, value);
            }
        }

        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // NameChanging delivers CancelChangingStringEventArgs, which the NameChangingEvent
                // handler converts from the second argument of the native callback.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
            }
            remove
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
            }
        }


        // PROPERTIES
        /// <summary>
        /// Read accessor for the resulting angle.
        /// 
        /// </summary>
        public double Angle
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                // Angle has no setter, and each read fetches the value from the native instance
                // again instead of caching it in managed code.
                InstanceData __instanceData__;
                double _OutResult_;
                // The out double is only used after the status check on the next line passes.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Angle(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Property for storage of run results.
        /// 
        /// The string passed into the property can contain zero,
        /// one, or more of the SfCurrentRecordEnable,
        /// SfLineA,
        /// SfLineB,
        /// SfAngle flags,
        /// added together to determine the contents of the Current
        /// Record.
        /// 
        /// </summary>
        public AngleLineLineCurrentRecordConstants CurrentRecordEnable
        {
            // The enum value is passed to and from native code directly. The Sf* long constants
            // above must be cast to this enum type to build a value for it.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                AngleLineLineCurrentRecordConstants _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_CurrentRecordEnable(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                // Setting the mask is a single native call, and managed code does no validation of
                // which bits are set.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_CurrentRecordEnable(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// Property for storage of run results.
        /// 
        /// The string passed into the property can contain zero,
        /// one, or more of the SfNameErrorMessage,
        /// SfStackTrace flags,
        /// added together to determine the contents of the
        /// LastRunRecordDiag.
        /// 
        /// </summary>
        public AngleLineLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // This follows the same pattern as CurrentRecordEnable, but uses the diagnostic-record
            // enum type and its own native getter and setter.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                AngleLineLineLastRunRecordDiagConstants _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// Property for storage of &apos;last run&apos; results.
        /// 
        /// The string passed into the property can contain zero,
        /// one, or more of the SfRunStatus,
        /// SfInputImage,
        /// SfInputImageContext,
        /// SfLineA,
        /// SfLineB,
        /// SfAngle flags,
        /// added together to determine the contents of the LastRunRecord.
        /// 
        /// </summary>
        public AngleLineLineLastRunRecordConstants LastRunRecordEnable
        {
            // This is the same pass-through pattern, using the last-run enum type.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                AngleLineLineLastRunRecordConstants _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_LastRunRecordEnable(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_LastRunRecordEnable(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The first of the two input lines.
        /// 
        /// </summary>
        public Line LineA
        {
            // The native getter returns an InstanceData for the stored line, which
            // Conversion.GetObject turns into a managed Line.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_LineA(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<Line>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                // The Line is cast to IObject so Conversion.ToHandle can pass its native pointer.
                // This class keeps no field referring to the assigned Line, so the native instance
                // is the only place this input is held.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_LineA(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value));
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The second of the two input lines.
        /// 
        /// </summary>
        public Line LineB
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_LineB(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                // This mirrors LineA, using the LineB native getter.
                return Conversion.GetObject<Line>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                // This mirrors the LineA setter, using the LineB native setter.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_LineB(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value));
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The Simple Binding for the InputImage property of the tool. Null if none.
        /// 
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                // Whatever native object is bound is converted as IImage; per the summary, it is
                // null when no binding exists.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_InputImage(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                // The image is cast to IObject so its native pointer can be passed to the setter.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_InputImage(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value));
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// Booleans cross the native boundary as one byte, matching the MarshalAs(UnmanagedType.I1)
        /// on the imported getter and setter.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                Boolean _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The possible tool input connections.
        /// 
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            // Inputs is a read-only property, and each read asks native code again and converts
            // the returned InstanceData.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Inputs(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// The user-defined name of the tool.
        /// 
        /// Default: a text string equaling the Vision Tool type, for
        /// example, &apos;Acquire Image 1&apos;.
        /// 
        /// </summary>
        public override string Name
        {
            // Name is read back as a native string pointer, which Conversion.GetString turns into
            // a managed string.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                IntPtr _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Name(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                // The new name is marshaled as UTF-8 by the imported setter. This setter does not
                // raise NameChanging itself; that event reaches managed code only through the
                // native callback.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_Name(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The possible tool output connections.
        /// 
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            // Outputs is the read-only counterpart of Inputs and follows the same pattern.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Outputs(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Returns the run-status corresponding to the entire tool graph
        /// that owns the tool.
        /// 
        /// </summary>
        public override IRunStatus RunStatus
        {
            // RunStatus is read-only and converted as IRunStatus on every read.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_RunStatus(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Tool status (enabled/disabled).
        /// 
        /// Default: true (Enabled)
        /// 
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                Boolean _OutResult_;
                // Enabled uses the same one-byte boolean marshaling as FailOnInvalidDataBinding.
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Enabled(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_Enabled(Conversion.ToHandle((IObject)this), value);
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// The permanent string identifier of the tool.
        /// 
        /// Default: an empty string.
        /// 
        /// </summary>
        public override string ID
        {
            // ID has only a getter here, so it cannot be assigned through this class.
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                IntPtr _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_ID(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Parent is typed as IObject, so its setter passes value to Conversion.ToHandle without
        /// the cast that the Line and image setters need.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                InstanceData _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_Parent(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return Conversion.GetObject<IObject>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Set_Parent(Conversion.ToHandle((IObject)this), Conversion.ToHandle(value));
                __instanceData__.ThrowIfError();
            }
        }

        /// <summary>
        /// This wrapper keeps no suspension count of its own; the int always comes from native
        /// code.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData __instanceData__;
                int _OutResult_;
                __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out _OutResult_);
                __instanceData__.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Builds a new Record from the native current state; its contents follow
        /// CurrentRecordEnable, per that property's summary.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            InstanceData _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_CreateCurrentRecord_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// This is the counterpart for the last run record, whose contents follow
        /// LastRunRecordEnable and LastRunRecordDiagEnable per their summaries.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            InstanceData _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_CreateLastRunRecord_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Run has no return value, so any result must be read afterwards through members such as
        /// Angle. A failure status from the native run goes through ThrowIfError like every other
        /// call.
        /// </summary>
        public override void Run()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_Run_(Conversion.ToHandle((IObject)this));
            __instanceData__.ThrowIfError();
        }

        /// <summary>
        /// The copy mode is passed through unchanged, and the native copy comes back typed as ITool
        /// rather than as AngleLineLineTool.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants @copyMode)
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            InstanceData _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle((IObject)this), @copyMode, out _OutResult_);
            __instanceData__.ThrowIfError();
            // Unlike the other methods, there is no blank line before this return, but the order
            // is the same: the status is checked first, then the result is converted.
            return Conversion.GetObject<ITool>(_OutResult_);
        }

        /// <summary>
        /// Returns the native container of this tool as an ILinkManager.
        /// </summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            InstanceData _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_GetContainerAsILinkManager_const_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return Conversion.GetObject<ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// This method has no result, so the only outcome visible here is whether ThrowIfError
        /// raises on the returned status.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_CheckRunConditionsSelf_const_(Conversion.ToHandle((IObject)this));
            __instanceData__.ThrowIfError();
        }

        /// <summary>
        /// Returns the native answer as-is; managed code does not combine it with
        /// CheckRunConditionsSelf.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            Boolean _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return _OutResult_;
        }

        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this));
            __instanceData__.ThrowIfError();
        }

        /// <summary>
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are plain forwards. Any pairing
        /// between them is kept by native code, because this class stores nothing for it.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_SuspendChangedEvent_(Conversion.ToHandle((IObject)this));
            __instanceData__.ThrowIfError();
        }

        /// <summary>
        /// The type metadata comes from the native instance and is converted to TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData __instanceData__;
            InstanceData _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }

        // =====================================================================
        // METHODS
        /// <summary>
        /// Creates and returns a string that describes this tool.
        /// 
        /// This string describes the type of tool as well as its
        /// instance name.
        /// 
        /// </summary>
        public override String ToString()
        {
            // Unlike object.ToString, this throws ObjectDisposedException on a null handle, so
            // code that formats or logs the tool must not call it on such a wrapper.
            if (this._interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData __instanceData__;
            IntPtr _OutResult_;
            __instanceData__ = InteropSupport.MivaNix_Geometry_AngleLineLineTool_ToString_(Conversion.ToHandle((IObject)this), out _OutResult_);
            __instanceData__.ThrowIfError();

            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash comes from the native address, so all wrappers over the same native instance
        /// share a hash. A null handle throws instead of returning a value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Returns false both for null and for any other type, because the pattern match fails
            // in both cases.
            if (!(obj is AngleLineLineTool other))
                return false;
            // The hash comparison rejects mismatches early, then the addresses decide. If either
            // wrapper's handle is null, GetHashCode throws ObjectDisposedException instead of this
            // method returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Two null references are equal, and a null left side is unequal to any non-null right
        /// side. Otherwise Equals decides, and it also returns false for a null right side.
        /// </summary>
        public static bool operator == (AngleLineLineTool a, AngleLineLineTool b)
        {
            if (a is null)
                return b is null;
            else
                return a.Equals(b);
        }

        /// <summary>
        /// This is defined as the exact negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(AngleLineLineTool a, AngleLineLineTool b)
        {
            return !(a == b);
        }


        // INTEROP CODE
        private class InteropSupport
        {
            /// <summary>
            /// Each import names the native geometry library by file name and returns an
            /// InstanceData status. Results come back through out parameters, and instance pointers
            /// are passed as IntPtr values from Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Construct_([Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Angle(IntPtr instance, [Out] out double _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out AngleLineLineCurrentRecordConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out AngleLineLineLastRunRecordDiagConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out AngleLineLineLastRunRecordConstants _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_LineA(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_LineB(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 makes the out bool a one-byte value instead of the default
            /// four-byte Windows BOOL, so the native side must write exactly one byte.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// String getters return a raw pointer rather than a marshaled string; the calling
            /// property does the conversion through Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_CurrentRecordEnable(IntPtr instance, AngleLineLineCurrentRecordConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_LastRunRecordDiagEnable(IntPtr instance, AngleLineLineLastRunRecordDiagConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_LastRunRecordEnable(IntPtr instance, AngleLineLineLastRunRecordConstants newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_LineA(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_LineB(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            /// <summary>
            /// The name is sent as a null-terminated UTF-8 string.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Set_Parent(IntPtr instance, IntPtr value);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Run_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_CheckRunConditionsSelf_const_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfLastRunRecordEnable([Out]out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfLastRunRecordDiagEnable([Out]out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfCurrentRecordEnable([Out]out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfLineA([Out]out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfLineB([Out]out long _OutResult_);
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_Member_Get_SfAngle([Out]out long _OutResult_);

            /// <summary>
            /// Native subscription takes the tool pointer, the subscriber id, the callback
            /// marshaled as a function pointer, and a release pointer that the handler class passes
            /// on unchanged.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_ChangedEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                [MarshalAs(UnmanagedType.FunctionPtr)]AngleLineLineToolChangedEventCallback callback,
                IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribe identifies the subscription only by tool pointer and subscriber id, so
            /// the id must match the one used to subscribe.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_ChangedEvent_Unsubscribe(
                IntPtr instance, long subscriberId);
            /// <summary>
            /// Bridges the native Changed callback to managed subscribers. The constructor builds
            /// the callback once, Subscribe hands it to native code, and each incoming call is
            /// converted and passed to Raise.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is kept in a field so it stays reachable for as long as this
                /// handler object does. Native code holding the function pointer does not keep the
                /// delegate alive, and a call after it is collected would fail.
                /// </summary>
                AngleLineLineToolChangedEventCallback callback;
                public ChangedEvent() : base()
                {
                    // Both native arguments are converted before Raise: the sender becomes a
                    // managed object and the payload becomes ChangedEventArgs.
                    callback = (sender, arg0) => {
                        Raise(
                            Conversion.GetObject<object>(sender),
                            Conversion.GetObject<ChangedEventArgs>(arg0)
                        );
                    };
                }
                /// <summary>
                /// The base class supplies the event source, subscriber id and release function
                /// pointer; this override only adds the stored callback and checks the status.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_AngleLineLineTool_ChangedEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Removes the native subscription and leaves the stored callback field in place.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_AngleLineLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_RanEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                [MarshalAs(UnmanagedType.FunctionPtr)]AngleLineLineToolRanEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_RanEvent_Unsubscribe(
                IntPtr instance, long subscriberId);
            /// <summary>
            /// Ran is bridged the same way, but its native callback has only a sender, so managed
            /// subscribers receive EventArgs.Empty.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                AngleLineLineToolRanEventCallback callback;
                public RanEvent() : base()
                {
                    callback = (sender) => {
                        Raise(
                            Conversion.GetObject<object>(sender),
                            EventArgs.Empty
                        );
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_AngleLineLineTool_RanEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_AngleLineLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_RunningEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                [MarshalAs(UnmanagedType.FunctionPtr)]AngleLineLineToolRunningEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_RunningEvent_Unsubscribe(
                IntPtr instance, long subscriberId);
            /// <summary>
            /// RunningEvent mirrors RanEvent, using its own native subscribe and unsubscribe
            /// exports.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                AngleLineLineToolRunningEventCallback callback;
                public RunningEvent() : base()
                {
                    callback = (sender) => {
                        Raise(
                            Conversion.GetObject<object>(sender),
                            EventArgs.Empty
                        );
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_AngleLineLineTool_RunningEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_AngleLineLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_NameChangingEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                [MarshalAs(UnmanagedType.FunctionPtr)]AngleLineLineToolNameChangingEventCallback callback,
                IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_AngleLineLineTool_NameChangingEvent_Unsubscribe(
                IntPtr instance, long subscriberId);
            /// <summary>
            /// NameChangingEvent mirrors ChangedEvent but converts the payload to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                AngleLineLineToolNameChangingEventCallback callback;
                public NameChangingEvent() : base()
                {
                    callback = (sender, arg0) => {
                        Raise(
                            Conversion.GetObject<object>(sender),
                            Conversion.GetObject<CancelChangingStringEventArgs>(arg0)
                        );
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_AngleLineLineTool_NameChangingEvent_Subscribe(
                        eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_AngleLineLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// These callback signatures must match what native code invokes: sender plus payload
            /// for Changed and NameChanging, and sender alone for Ran and Running. The payload
            /// parameter carries an Out attribute.
            /// </summary>
            public delegate void AngleLineLineToolChangedEventCallback(
                InstanceData sender, [Out] InstanceData arg0);
            public delegate void AngleLineLineToolRanEventCallback(
                InstanceData sender);
            public delegate void AngleLineLineToolRunningEventCallback(
                InstanceData sender);
            public delegate void AngleLineLineToolNameChangingEventCallback(
                InstanceData sender, [Out] InstanceData arg0);
        }
    }
}

#endregion
