/*
 * Supplies the display name and description of one tool category; each property returns a string
 * from the EZBuilderView resource class on each read, and no state is kept.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class IdentificationToolsCategory : EasyBuilderToolCategory
    {
        #region Public Properties (2)

        public override string CategoryName
        {
            get { return EZBuilderView.Resources.EZBuilderView.IdentificationTools; }
        }

        public override string Description
        {
            get { return EZBuilderView.Resources.EZBuilderView.IdentificationToolsDescription; }
        }

        #endregion
    }
}
