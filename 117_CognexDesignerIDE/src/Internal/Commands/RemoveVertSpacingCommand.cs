using Cognex.Designer.Core;
using System;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Commands
{
    /// <summary>
    /// Undoable command that removes vertical spacing from a group of visible components.
    /// </summary>
    public class RemoveVertSpacingCommand : GroupPositioningCommand<object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveVertSpacingCommand"/> class.
        /// </summary>
        /// <param name="elements">Collection of visible components to position.</param>
        public RemoveVertSpacingCommand(IRectangle[] elements) : base(elements, null)
        {
        }

        /// <summary>
        /// Executes the command on a group of components.
        /// </summary>
        /// <param name="components">The components to execute this command on.</param>
        /// <param name="args">The argument to the command.</param>
        protected override void ExecuteGroupCommand(IApplicationComponent[] components, object args)
        {
            var rects = components.ToRectangles();
            // With fewer than two components there is no gap to close, so this case is rejected
            // rather than ignored.
            if (rects.Length <= 1)
            {
                throw new ArgumentException("This operation requires a minimum of two selected objects.");
            }

            // The topmost component stays in place, and each following one is pulled against its
            // neighbour's bottom edge. The order is taken once, by the Y values before any move,
            // so moves made in earlier passes do not reorder the later ones.
            var orderedRectangles = rects.Select(comp => comp).OrderBy(comp => comp.Y).ToList();

            for (var i = 0; i <= orderedRectangles.Count() - 2; i++)
            {
                var topComp = orderedRectangles.ElementAtOrDefault(i);
                var bottomComp = orderedRectangles.ElementAtOrDefault(i + 1);
                var topSize = new Bounds(topComp);
                var bottomSize = new Bounds(bottomComp);
                // Example: top at Y 10 with height 50, bottom at Y 80. The shift is -20 and bottom
                // moves to 60. An overlap gives a positive shift.
                var shift = (topSize.Top + topSize.Height) - bottomSize.Top;
                bottomComp.Y = bottomComp.Y + shift;
            }
        }

        /// <summary>
        /// Gets the string that describes the type of this command.
        /// </summary>
        /// <returns>The string that describes the type of this command.</returns>
        protected override string GetCommandType()
        {
            return "Remove Vertical Spacing";
        }
    }
}
