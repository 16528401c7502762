/*
 * Exported as an IMenuAction; it declares nothing itself, so DisplayAction alone determines what
 * it does.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Actions;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Actions.View
{
    [Export(typeof(IMenuAction))]
    class TextScaleModeProportionalAction : DisplayAction
    {

    }
}
