/*
 * Supplies the display name and description of one tool category, both read from the EZBuilderView
 * resource strings on every property access rather than stored in the object.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class GeometryToolsCategory : EasyBuilderToolCategory
    {
        #region Public Properties (2)

        public override string CategoryName
        {
            get { return EZBuilderView.Resources.EZBuilderView.GeometryTools; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.GeometryToolsDescription; }
        }

        #endregion
    }
}
