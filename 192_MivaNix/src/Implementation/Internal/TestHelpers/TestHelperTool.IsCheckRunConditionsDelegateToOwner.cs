/*
 * Returns the native tool's flag for whether run-condition checks go to its owner; the bool
 * crosses as one byte and is returned only after ThrowIfError accepts the status.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out bool _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_;
        }
    }
}
