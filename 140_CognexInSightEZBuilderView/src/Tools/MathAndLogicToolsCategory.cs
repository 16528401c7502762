using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// Category for the Math & Logic tools.
    /// </summary>
    public class MathAndLogicToolsCategory : EasyBuilderToolCategory
    {
        /// <summary>
        /// Gets the name of the EasyBuilder category; used to group tools together in browse mode.
        /// </summary>
        /// <value>
        /// The name of the category.
        /// </value>
        public override string CategoryName
        {
            get
            {
                // The same resource string MathTool returns from Groups, which ties the tool to
                // this category.
                return EZBuilderView.Resources.EZBuilderView.MathAndLogicTools;
            }
        }
        /// <summary>
        /// Gets the description of the EasyBuilder category.
        /// </summary>
        /// <value>
        /// The description of the EasyBuilder category.
        /// </value>
        public override string Description
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.MathAndLogicToolsDescription;
            }
        }
    }
}
