/*
 * Fetches the tool's TypeMeta from native code on every call, with no managed caching; the
 * disposal check runs first and ThrowIfError precedes reading the result.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult_);
            _status_.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }
    }
}
