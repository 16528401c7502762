namespace MivaNix.Implementation.Internal.TestHelpers
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public sealed partial class TestHelperTool
    {
        /* Members */

        public const long SfCount = 128L;
    }
}
