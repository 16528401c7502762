/*
 * Exported as an IMenuAction part for composition discovery; the constructor labels the
 * DisplayAction from Resources._RotateClockwise_270 and assigns Path.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Orientation
{
    using Cognex.Designer.InSight.IDE.Properties;

    [Export(typeof(IMenuAction))]
    internal class ImageOrientation270Action : DisplayAction
    {
        public ImageOrientation270Action()
        {
            this.DisplayName = Resources._RotateClockwise_270;
            // The base constructor has already run, so this overrides its Path.
            this.Path = "";
        }
    }
}
