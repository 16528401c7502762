using System.Collections.Generic;
using Cognex.InSight.Graphic;


namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Provides a method for modifying the display graphics of a tool.
    /// </summary>
    public static class ModifyDisplayGraphicsExtensions
    {
        #region Public methods

        /// <summary>
        /// Modifies the display graphics.
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <param name="graphics">The graphics.</param>
        public static void ModifyDisplayGraphics(this EasyBuilderTool tool, IEnumerable<SolmetorGraphic> graphics)
        {
            // Each missing link in tool, manager and modifier ends the call quietly, so tools
            // without a graphics modifier keep their graphics unchanged.
            if (tool == null)
            {
                return;
            }

            var manager = tool.Manager;
            if (manager == null)
            {
                return;
            }

            var graphicsModifier = manager.GraphicsModifier;
            if (graphicsModifier == null)
            {
                return;
            }

            graphicsModifier.Modify(tool, graphics);
        }

        #endregion
    }
}
