using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Sequences.Internal.Regions;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// A block of a sequence: a project component with input and output pins that runs when the
    /// sequence reaches it.
    /// </summary>
    public interface IBlock : IProjectComponent, ITaskPoint
    {
        IEnumerable<IBlock> Children { get; }

        new IApplicationComponent Parent { get; set; }

        BlockStatus Status { get; }

        string Comment { get; set; }

        ExpressionData Condition { get; set; }

        bool Enabled { get; }

        PinCollection Inputs { get; }

        PinCollection Outputs { get; }

        IControlRegion Controller { get; set; }

        int ThreadID { get; set; }

        void Execute();

        void CompleteInitialization();
    }
}
