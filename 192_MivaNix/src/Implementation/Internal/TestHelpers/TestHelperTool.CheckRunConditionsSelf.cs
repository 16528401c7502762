/*
 * Throws ObjectDisposedException once the handle is null; otherwise asks the native tool to check
 * its own run conditions, with any failure reported only through the status given to ThrowIfError.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
            _status_.ThrowIfError();
        }
    }
}
