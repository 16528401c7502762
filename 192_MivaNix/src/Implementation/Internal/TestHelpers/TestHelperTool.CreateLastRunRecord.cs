/*
 * Returns a Record created natively for the tool's last run, in the same order as the other calls:
 * disposal check, native call, ThrowIfError on the status, then GetObject on the out value.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CreateLastRunRecord_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }
    }
}
