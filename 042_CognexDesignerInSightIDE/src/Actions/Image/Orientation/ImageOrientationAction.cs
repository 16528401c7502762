/*
 * Exports an image orientation menu action that reuses DisplayAction unchanged except for
 * supplying its own icon resource.
 */
namespace Cognex.Designer.InSight.IDE.Actions.Image.Orientation
{
    [System.Composition.Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class ImageOrientationAction : DisplayAction
    {
        public override object Icon => Cognex.Designer.InSight.IDE.Properties.Resources._Orientation;
    }
}
