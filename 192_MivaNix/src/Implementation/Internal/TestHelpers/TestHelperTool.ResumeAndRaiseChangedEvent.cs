/*
 * Calls the native resume-and-raise operation for the Changed event, the counterpart of
 * SuspendChangedEvent; it returns nothing, so errors surface only through ThrowIfError after the
 * disposal check.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _status_.ThrowIfError();
        }
    }
}
