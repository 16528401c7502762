/*
 * Exposes the tool's state as properties that read and write the native object instead of keeping
 * values in managed fields. Each accessor first throws ObjectDisposedException when _interopHandle
 * is null, then calls the matching native getter or setter and passes its status to ThrowIfError
 * before any out value is used. Objects come back through GetObject, strings through
 * Conversion.GetString, and plain values directly, so every read makes a native call and reflects
 * the current native state.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        /// <summary>
        /// Gets or sets the Count.
        /// </summary>
        public int Count
        {
            // Reads Count natively on each access; this wrapper caches nothing.
            get
            {
                // The disposal check comes first, so no native call is made once the handle is
                // gone.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Count(Conversion.ToHandle(this), out int _OutResult_);
                // The status is checked before _OutResult_ is returned, so a failed read throws
                // rather than returning a value the native side may not have set.
                _status_.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // No managed range check is made: any int, including negative values, goes to
                // native code, and a rejection surfaces only through ThrowIfError.
                InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Count(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an invalid data binding fails the run.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out bool _OutResult_);
                // A failed read throws here before the flag is returned.
                _status_.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The bool is marshalled as one byte, matching the I1 import.
                InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the Inputs.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Inputs(Conversion.ToHandle(this), out InstanceData _OutResult_);
                _status_.ThrowIfError();
                // Inputs has only a getter; the collection object is obtained from native code on
                // every read.
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Name(Conversion.ToHandle(this), out IntPtr _OutResult_);
                _status_.ThrowIfError();
                // Conversion.GetString turns the native pointer into a managed string.
                return Conversion.GetString(_OutResult_);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The new name is not checked for null here and is passed on to native code as is.
                InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the Outputs.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Outputs(Conversion.ToHandle(this), out InstanceData _OutResult_);
                _status_.ThrowIfError();
                // Outputs, like Inputs, is fetched natively and wrapped with GetObject on every
                // read.
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Gets the RunStatus.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_RunStatus(Conversion.ToHandle(this), out InstanceData _OutResult_);
                _status_.ThrowIfError();
                // RunStatus is read fresh each time, so it reflects the native state at the moment
                // of the call.
                return _OutResult_.GetObject<IRunStatus>();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Enabled(Conversion.ToHandle(this), out bool _OutResult_);
                _status_.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The value goes to native code unvalidated; errors return only through the
                // status.
                InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_ID(Conversion.ToHandle(this), out IntPtr _OutResult_);
                _status_.ThrowIfError();
                // ID has no setter and is converted from a native string pointer on every read.
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets or sets the Parent.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_Parent(Conversion.ToHandle(this), out InstanceData _OutResult_);
                _status_.ThrowIfError();
                // Returned as IObject, whatever concrete type GetObject produces for the native
                // parent.
                return _OutResult_.GetObject<IObject>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The new parent is converted to its native pointer with Conversion.ToHandle
                // before the call, with no managed null check.
                InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the ChangedEventSuspended count.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult_);
                _status_.ThrowIfError();
                // There is no setter; the value is only read back from native code.
                return _OutResult_;
            }
        }
    }
}
