/*
 * Defines the Graphics menu entry, exported as an IMenuAction so System.Composition can discover
 * it. Initialize sets its resource-string name, the inherited MenuPath and position 50.
 */
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Designer.InSight.IDE.Views;
using Cognex.Designer.InSight.IO;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    [Export(typeof(IMenuAction))]
    class GraphicsAction : DisplayAction
    {
        /// <summary>
        /// Initializes the display action
        /// </summary>
        protected override void Initialize()
        {
            DisplayName = Cognex.Designer.InSight.IDE.Properties.Resources._Graphics;
            Path = MenuPath;
            // No other action in this folder uses 50; the display actions here take 30, 40 and 70.
            Position = 50;
        }

    }
}
