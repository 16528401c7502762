using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.Commands.LineCommands
{
    // The constructors of the line commands that DevLineCommands builds (their partial classes in
    // DevLineCommands.cs hold the rest; no file held these): the commands act on the elements given,
    // with the offset as the command's argument.

    internal partial class MoveLineCommand
    {
        public MoveLineCommand(IElement[] elements, Point offset)
            : base(elements.Cast<IApplicationComponent>().ToArray(), offset)
        {
            this.offset = offset;
        }
    }

    internal partial class MoveLineEndPointsCommand
    {
        public MoveLineEndPointsCommand(IElement[] elements, LineSegmentState offset)
            : base(elements.Cast<IApplicationComponent>().ToArray(), offset)
        {
            this.offset = offset;
        }
    }
}
