/*
 * Exports a DisplayAction-based menu action through composition, adding nothing to the base.
 */
namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [System.Composition.Export(typeof(Cognex.Designer.IDE.MainMenu.IMenuAction))]
    internal class ClearAllAction : DisplayAction
    {
    }
}
