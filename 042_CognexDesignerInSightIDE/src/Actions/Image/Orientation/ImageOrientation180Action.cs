/*
 * Exported as an IMenuAction part so System.Composition can discover it; the constructor sets the
 * label from Resources._Rotate_180 and assigns Path.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image.Orientation
{
    using Cognex.Designer.InSight.IDE.Properties;

    [Export(typeof(IMenuAction))]
    internal class ImageOrientation180Action : DisplayAction
    {
        public ImageOrientation180Action()
        {
            this.DisplayName = Resources._Rotate_180;
            // The base constructor runs first, so this replaces any Path it set.
            this.Path = "";
        }
    }
}
