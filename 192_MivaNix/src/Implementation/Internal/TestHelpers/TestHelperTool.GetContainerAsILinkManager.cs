/*
 * Asks the native tool for its container as an ILinkManager and returns it through GetObject,
 * after the disposal check and after ThrowIfError has accepted the native status.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_.GetObject<ILinkManager>();
        }
    }
}
