/*
 * Copies the tool natively using the given copy mode and returns the copy as ITool; the disposal
 * check comes first, and the out value is read only after ThrowIfError accepts the status.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // The copy mode enum goes to native code unchanged, with no managed check of its
            // value.
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out InstanceData _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_.GetObject<ITool>();
        }
    }
}
