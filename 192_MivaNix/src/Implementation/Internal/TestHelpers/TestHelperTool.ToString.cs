/*
 * Returns the native object's text form, converted from the returned pointer by
 * Conversion.GetString; unlike a default ToString it throws ObjectDisposedException once the
 * handle is null.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData _status_ = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult_);
            _status_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
    }
}
