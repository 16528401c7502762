/*
 * Colors a tool's display graphics by passing them to ColorMap.Apply with this object as the color
 * table. The table returns the assigned EasyBuilderSystem, and asks CountPixels for the
 * transparent color using both that system and the tool being drawn.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using System.Collections.Generic;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    class CountPixelsImageModifier : IModifyDisplayGraphics, IColorMapColorTable
    {
        #region IModifyDisplayGraphics Members

        public EasyBuilderSystem EasyBuilderSystem { get; set; }

        /// <summary>
        /// Explicit implementation, so Modify is reachable only through an IModifyDisplayGraphics
        /// reference.
        /// </summary>
        void IModifyDisplayGraphics.Modify(EasyBuilderTool tool, IEnumerable<SolmetorGraphic> graphics)
        {
            ColorMap.Apply(this, tool, graphics);
        }

        #endregion

        #region IColorMapColorTable Members

        EasyBuilderSystem IColorMapColorTable.EasyBuilderSystem
        {
            get { return EasyBuilderSystem; }
        }

        Color IColorMapColorTable.GetTransparentColor(EasyBuilderTool tool)
        {
            return CountPixels.GetTransparentColor(EasyBuilderSystem, tool);
        }

        #endregion
    }
}
