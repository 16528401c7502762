/*
 * Hashes the native handle's address, so wrappers around one native object hash alike; throws once
 * disposed.
 */
namespace MivaNix.Implementation.Internal.TestHelpers
{
    using System;

    public sealed partial class TestHelperTool
    {
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
    }
}
