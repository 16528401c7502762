using System.Collections.Generic;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This is an interface for a tool that will modify display graphics created for that tool
    /// </summary>
    public interface IModifyDisplayGraphics
    {
        /// <summary>
        /// Allows a Toolmgr to modify the graphics for its own tool graphics
        /// </summary>
        /// <param name="tool">The tool. Depending on the state, this may be a different type</param>
        /// <param name="graphics">The graphics for the just generated tool</param>
        void Modify(EasyBuilderTool tool, IEnumerable<SolmetorGraphic> graphics);
    }
}
