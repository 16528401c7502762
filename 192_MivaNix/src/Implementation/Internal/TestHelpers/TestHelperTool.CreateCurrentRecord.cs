/*
 * Has the native tool create a Record for its current state and returns it through GetObject;
 * throws when disposed, and reads the out value only after ThrowIfError accepts the status.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CreateCurrentRecord_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }
    }
}
