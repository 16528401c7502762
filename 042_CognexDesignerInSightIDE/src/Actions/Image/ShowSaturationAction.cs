/*
 * Exported as an IMenuAction part labelled from Resources.Show_Saturation, with Path set to the
 * Resources.MenuItemView string.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.IDE.Actions.Image
{
    using Properties;

    [Export(typeof(IMenuAction))]
    internal class ShowSaturationAction : DisplayAction
    {
        public ShowSaturationAction()
        {
            this.DisplayName = Resources.Show_Saturation;
            this.Path = Resources.MenuItemView;
        }
    }
}
