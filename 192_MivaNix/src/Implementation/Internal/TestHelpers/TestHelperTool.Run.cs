/*
 * Runs the tool natively; the call returns only a status, so a failed run is reported solely by
 * ThrowIfError, and a disposed wrapper throws before any native call.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override void Run()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Run_(Conversion.ToHandle(this));
            _status_.ThrowIfError();
        }
    }
}
