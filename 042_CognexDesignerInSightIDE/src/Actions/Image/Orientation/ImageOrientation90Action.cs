/*
 * Exported as an IMenuAction part; only the label is set, from Resources._RotateClockwise_90, so
 * Path keeps whatever DisplayAction provides.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Orientation
{
    using Cognex.Designer.InSight.IDE.Properties;

    [Export(typeof(IMenuAction))]
    internal class ImageOrientation90Action : DisplayAction
    {
        public ImageOrientation90Action()
        {
            this.DisplayName = Resources._RotateClockwise_90;
        }
    }
}
