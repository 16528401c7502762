using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// A generic easy build master class for fixture (locate) tools.
    /// </summary>
    public abstract class EasyBuilderFixtureToolMgr : EasyBuilderToolMgr
    {
        /// <summary>
        /// Easy build fixture constructor.
        /// </summary>
        public EasyBuilderFixtureToolMgr()
        {
        }

        /// <summary>
        /// Gets whether this is a locator value tool.
        /// </summary>
        public override bool IsLocateTool
        {
            get
            {
                // Fixture tools always report as locators and never as inspections. Callers rely
                // on these two flags not being true at once.
                return true;
            }
        }

        /// <summary>
        /// Gets whether this is an inspection value tool.
        /// </summary>
        public override bool IsInspectTool
        {
            get
            {
                return false;
            }
        }
    }
}
