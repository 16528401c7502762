/*
 * Exports a menu action that reuses DisplayAction unchanged except for supplying its own icon
 * resource.
 */
namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [System.Composition.Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class MaximizeRegionAction : DisplayAction
    {
        public override object Icon => Cognex.Designer.InSight.IDE.Properties.Resources._MaximizeRegion;
    }
}
