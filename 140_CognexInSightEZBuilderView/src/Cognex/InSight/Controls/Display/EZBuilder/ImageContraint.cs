/*
 * Constrains a shape to itself: it returns false for null and otherwise returns the result of the
 * shape's own Fit.
 */
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal class ImageContraint : IRegionSetupConstraint
    {
        #region IRegionSetupConstraint Members

        public bool Constrain(EasyAddGraphic ezGraphic)
        {
            if (null == ezGraphic)
            {
                return false;
            }

            return ezGraphic.Fit();
        }

        #endregion
    }
}
