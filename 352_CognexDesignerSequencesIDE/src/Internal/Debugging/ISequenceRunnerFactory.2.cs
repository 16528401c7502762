/*
 * Component runner factory that can also build an ISequenceRunner for one specific Sequence.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    public interface ISequenceRunnerFactory : IComponentRunnerFactory
    {
        ISequenceRunner CreateSequenceRunner(Sequence sequence);
    }
}
