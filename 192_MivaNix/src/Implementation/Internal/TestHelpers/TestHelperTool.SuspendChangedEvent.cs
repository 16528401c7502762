/*
 * Asks native code to suspend the Changed event, paired with ResumeAndRaiseChangedEvent; it throws
 * when disposed and otherwise reports failure only through ThrowIfError.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_SuspendChangedEvent_(Conversion.ToHandle(this));
            _status_.ThrowIfError();
        }
    }
}
