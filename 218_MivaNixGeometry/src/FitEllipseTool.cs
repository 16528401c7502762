/*
 * Wraps a native ellipse-fitting tool object in a managed class: every property, method and event
 * forwards through the private InteropSupport P/Invoke declarations to a native library, passing
 * the pointer from ToHandle as the instance argument. Each native call returns an InstanceData
 * that is checked with ThrowIfError before any out value is read, and returned objects or strings
 * are turned into managed values with GetObject or GetString. The only state is the interop handle
 * set by one of the two constructors, and every accessor and method that reaches EventManager or
 * native code first throws ObjectDisposedException when that handle is null. Events are attached
 * through EventManager with a fixed index per event, and the nested handler classes turn native
 * callbacks into Raise calls for managed subscribers.
 */
using Rbbt = Cognex.Rbbt;
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    /// <summary>
    /// Holds no managed copy of any tool setting: the handle is its only field, so each property
    /// read or write is a round trip to the native object, and two wrappers over the same handle
    /// see the same values.
    /// </summary>
    public sealed class FitEllipseTool : FitToolBase, IObject
    {
        /// <summary>
        /// The wrapper's only state, assigned only in the two constructors shown; every guard below
        /// treats null here as a disposed object.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Returns the field without the null guard the other members use, so it can yield null;
        /// GetHashCode and Equals read the native address through this property.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a fresh native tool and takes ownership of its handle; if native construction
        /// fails, the constructor throws before any handle is stored, so no half-built wrapper is
        /// returned.
        /// </summary>
        public FitEllipseTool()
        {
            InstanceData errorData;
            InstanceData _OutResult_;
            // The return value carries only error status; the new object itself arrives through
            // the out parameter.
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Construct_(out _OutResult_);
            // Must run before the out value is wrapped, because on failure _OutResult_ is not a
            // usable object.
            errorData.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts an existing handle without calling the native constructor and without a null
        /// check, so passing null gives an instance whose guarded members all throw
        /// ObjectDisposedException.
        /// </summary>
        internal FitEllipseTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The four Sf values are distinct powers of two (128, 256, 512, 1024), each a single
        /// separate bit, so they can be combined with OR and tested with AND; for example 128 |
        /// 1024 is 1152, and 1152 &amp; 512 is 0 while 1152 &amp; 1024 is 1024.
        /// </summary>
        public const Int64 SfLastRunRecordEnable = 128;

        public const Int64 SfLastRunRecordDiagEnable = 256;

        public const Int64 SfCurrentRecordEnable = 512;

        public const Int64 SfRunParams = 1024;

        /// <summary>
        /// Subscriptions are kept by EventManager under this handle and index 0, and the second
        /// type argument names the nested handler class that links to the native Changed callback;
        /// add and remove must keep the same index, and each of the four events here uses its own
        /// index from 0 to 3.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Same guard as in every accessor and method below: it runs first, so nothing
                // reaches EventManager or native code through a null handle.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Unsubscribe takes only the argument type, not the handler class, so the handle
                // and index 0 are what match this removal to the earlier add.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Index 1; the native Ran callback carries only a sender, which is why the managed
        /// argument type is plain EventArgs.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Index 2, same shape as Ran: the native callback has no payload beyond the sender.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// Index 3; unlike Ran and Running, subscribers receive a CancelChangingStringEventArgs
        /// built from the second native callback argument.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// The three record-enable properties use their own enum types rather than the Int64 Sf
        /// constants above, and each read and write is a separate native call.
        /// </summary>
        public FitEllipseCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Getter pattern repeated by the properties below: declare the error and out
                // slots, call the native getter, throw on error, then return; the out value is
                // read only after ThrowIfError, so a failed call never yields a leftover value.
                InstanceData errorData;
                FitEllipseCurrentRecordConstants _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_CurrentRecordEnable(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // Setters chain ThrowIfError straight onto the returned InstanceData because there
                // is no out value to check afterwards.
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_CurrentRecordEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        public FitEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                FitEllipseLastRunRecordDiagConstants _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_LastRunRecordDiagEnable(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_LastRunRecordDiagEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        public FitEllipseLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                FitEllipseLastRunRecordConstants _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_LastRunRecordEnable(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_LastRunRecordEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only: there is no setter here and no Set_Result import in InteropSupport.
        /// </summary>
        public FitEllipseResult Result
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Result(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                // GetObject converts the native InstanceData into the managed FitEllipseResult
                // type that callers receive.
                return _OutResult_.GetObject<FitEllipseResult>();
            }
        }

        /// <summary>
        /// Getter and setter pass the run parameters as native handles rather than as a copy of
        /// their values.
        /// </summary>
        public FitEllipse RunParams
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_RunParams(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<FitEllipse>();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                // The setter does no null check of its own on value; it hands value.ToHandle()
                // straight to native code and reports any native failure through ThrowIfError.
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_RunParams(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Overrides the FitToolBase input; as with RunParams, the setter forwards value.ToHandle()
        /// without checking value first.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_InputImage(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_InputImage(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Both directions marshal the flag as a single byte (UnmanagedType.I1 on the imports), so
        /// the native side must use a one-byte boolean.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                System.Boolean _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_FailOnInvalidDataBinding(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_FailOnInvalidDataBinding(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only collection fetched from native code on each access; Outputs below comes from a
        /// separate native getter.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Inputs(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// The getter receives a native string pointer and converts it with GetString; the setter
        /// sends value as a UTF-8 string, per LPUTF8Str on the import.
        /// </summary>
        public override System.String Name
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                IntPtr _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Name(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetString();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_Name(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, fetched the same way as Inputs but from its own native entry point.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Outputs(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Returned as the IRunStatus interface, so callers do not depend on the concrete status
        /// type the native side produces.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_RunStatus(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<IRunStatus>();
            }
        }

        /// <summary>
        /// Plain boolean property, marshalled as one byte like FailOnInvalidDataBinding.
        /// </summary>
        public override System.Boolean Enabled
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                System.Boolean _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Enabled(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string; there is no Set_ID import, so the identifier can only be read through
        /// this wrapper.
        /// </summary>
        public override System.String ID
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                IntPtr _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_ID(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetString();
            }
        }

        /// <summary>
        /// Typed through the Rbbt alias declared at the top of the file; the setter forwards
        /// value.ToHandle() without a null check of its own.
        /// </summary>
        public override Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                InstanceData _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_Parent(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_.GetObject<Rbbt.IObject>();
            }
            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InteropSupport.MivaNix_Geometry_FitEllipseTool_Set_Parent(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only Int32 taken from native code; its only counterparts here are
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent further down.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData errorData;
                Int32 _OutResult_;
                errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_Get_ChangedEventSuspended(this.ToHandle(), out _OutResult_);
                errorData.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The three Construct methods share one shape: record is passed as its native handle and
        /// flags as a raw Int32, both unchanged, and there is no return value beyond the exception
        /// ThrowIfError may raise.
        /// </summary>
        public override void ConstructAnnotation(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            // record is not null-checked here; record.ToHandle() is evaluated before the native
            // call.
            InteropSupport.MivaNix_Geometry_FitEllipseTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(this.ToHandle(), record.ToHandle(), flags).ThrowIfError();
        }

        public override void ConstructContent(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(this.ToHandle(), record.ToHandle(), flags).ThrowIfError();
        }

        public override void ConstructSubRecords(Record record, Int32 flags)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(this.ToHandle(), record.ToHandle(), flags).ThrowIfError();
        }

        /// <summary>
        /// The returned Record is wrapped from the native out value with GetObject only after the
        /// error check passes.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            InstanceData _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_CreateCurrentRecord_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Same sequence as CreateCurrentRecord, using the last-run native entry point.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            InstanceData _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_CreateLastRunRecord_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Returns nothing; a native failure during the run reaches the caller only as the
        /// exception raised by ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_Run_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// copyMode is passed straight through as the enum value; the result comes back typed as
        /// ITool rather than FitEllipseTool, so callers that need this type must cast.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            InstanceData _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(this.ToHandle(), copyMode, out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetObject<ITool>();
        }

        /// <summary>
        /// Forwards to a native const method and wraps whatever it returns as an ILinkManager.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            InstanceData _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_GetContainerAsILinkManager_const_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetObject<MivaNix.Implementation.ILinkManager>();
        }

        /// <summary>
        /// Returns nothing, so the exception from ThrowIfError is the only signal this call gives
        /// back.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_CheckRunConditionsSelf_const_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// The boolean result is marshalled as one byte on the import, matching the other boolean
        /// members.
        /// </summary>
        public override Boolean IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            Boolean _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Forwards to native code with no local bookkeeping; any pairing with SuspendChangedEvent
        /// is kept on the native side, and its count is readable through ChangedEventSuspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Forwards to native code only; this wrapper keeps no suspend count of its own.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_Geometry_FitEllipseTool_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Type metadata comes from the native object and is wrapped as a managed TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            InstanceData _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }

        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
        /// is null, and the text comes from native code through GetString.
        /// </summary>
        public override System.String ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData errorData;
            IntPtr _OutResult_;
            errorData = InteropSupport.MivaNix_Geometry_FitEllipseTool_ToString_(this.ToHandle(), out _OutResult_);
            errorData.ThrowIfError();
            return _OutResult_.GetString();
        }

        /// <summary>
        /// The hash is based on the native address, so two wrappers around the same native object
        /// hash alike, which keeps it in step with Equals; it throws once the handle is null, so
        /// such an instance cannot be hashed.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality holds only for another FitEllipseTool around the same native address. A null
        /// argument returns false before any call on it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // The as cast yields null for any other type, which the next check turns into false.
            FitEllipseTool other = obj as FitEllipseTool;
            // The cast to object skips the overloaded == operator below, which would otherwise
            // call back into Equals.
            if ((object)other == null)
                return false;
            // Comparing hash codes first is a cheap early reject; it also throws
            // ObjectDisposedException if either instance has a null handle.
            if (other.GetHashCode() != this.GetHashCode())
                return false;
            // Equal hashes do not prove equality, so the address comparison makes the final
            // decision.
            return other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Casting to object avoids recursing into this operator; two nulls compare equal, one null
        /// compares unequal, and otherwise Equals decides, which handles a null b.
        /// </summary>
        public static bool operator ==(FitEllipseTool a, FitEllipseTool b)
        {
            if ((object)a == null)
                return ((object)b == null);
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(FitEllipseTool a, FitEllipseTool b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Private holder for the P/Invoke entry points: every import returns an InstanceData
        /// carrying the error status, results come back through out parameters, and instance is the
        /// pointer taken from ToHandle.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The only import without an instance argument, since it produces the native object
            /// that the other imports act on.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_CurrentRecordEnable(IntPtr instance, out FitEllipseCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_LastRunRecordDiagEnable(IntPtr instance, out FitEllipseLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_LastRunRecordEnable(IntPtr instance, out FitEllipseLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Result(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_RunParams(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// The I1 marshalling on boolean out parameters must match the setter imports so a
            /// value written and read back keeps the same size.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw IntPtr that the managed side converts with GetString,
            /// unlike Set_Name, which lets the marshaller convert the string.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_CurrentRecordEnable(IntPtr instance, FitEllipseCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_LastRunRecordDiagEnable(IntPtr instance, FitEllipseLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_LastRunRecordEnable(IntPtr instance, FitEllipseLastRunRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_RunParams(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean value);

            /// <summary>
            /// LPUTF8Str makes the marshaller encode the managed string as UTF-8 for the duration
            /// of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] System.String value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(IntPtr instance, IntPtr record, Int32 flags);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Run_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_Member_Get_SfRunParams(out Int64 _OutResult_);

            /// <summary>
            /// Each Subscribe import takes a subscriber id, the managed callback and a release
            /// function pointer, while the matching Unsubscribe takes only the id, so the id alone
            /// ties a subscription to its removal.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitEllipseToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitEllipseToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitEllipseToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitEllipseToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_FitEllipseTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Bridges the native Changed callback to managed subscribers: the lambda is built once
            /// and kept in a field, so the delegate handed to native code stays reachable for as
            /// long as this handler object does.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                private FitEllipseToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Both native arguments are turned into managed objects with GetObject
                        // before Raise passes them to the subscribers.
                        Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// Passes the release function pointer it receives on to native code unchanged,
                /// together with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Needs only the owner and subscriber id, because the native side identifies the
                /// subscription by that pair.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The native Ran callback has no argument besides the sender, so subscribers always
            /// receive EventArgs.Empty.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs>
            {
                private FitEllipseToolRanEventCallback callback;

                public RanEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(sender.GetObject<object>(), System.EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Same forwarding as ChangedEvent.Subscribe, using the Ran entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same shape as RanEvent: one sender argument and EventArgs.Empty for subscribers.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
                private FitEllipseToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(sender.GetObject<object>(), System.EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Same forwarding as ChangedEvent.Subscribe, using the Running entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Like ChangedEvent, but the second native argument is converted to
            /// CancelChangingStringEventArgs before Raise passes it on.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private FitEllipseToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        Raise(sender.GetObject<object>(), arg0.GetObject<CancelChangingStringEventArgs>());
                    };
                }

                /// <summary>
                /// Same forwarding as ChangedEvent.Subscribe, using the NameChanging entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The callback delegates fix the shape native code calls back with; the two-argument
            /// forms mark arg0 as [Out], and the Ran and Running forms take only the sender.
            /// </summary>
            public delegate void FitEllipseToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            public delegate void FitEllipseToolRanEventCallback(InstanceData sender);

            public delegate void FitEllipseToolRunningEventCallback(InstanceData sender);

            public delegate void FitEllipseToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }

    }
}
