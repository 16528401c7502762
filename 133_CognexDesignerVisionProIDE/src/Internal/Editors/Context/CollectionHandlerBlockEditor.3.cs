/*
 * Lets the user choose which pins a collection handler block shows. Opening the editor hands the
 * block's current VisiblePins to a modal settings window, and the window's settings are written
 * back to the block only when the dialog result is true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class CollectionHandlerBlockEditor : ObjectEditor<ICollectionHandlerBlock>
    {
        [ImportingConstructor]
        public CollectionHandlerBlockEditor(IDevEnvModeProvider modeProvider)
            : base(modeProvider, false)
        {
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            ICollectionHandlerBlock block = subject as ICollectionHandlerBlock;

            var settingsWindow = new CollectionSettingsWindow(block.VisiblePins);
            var result = WindowManager.ShowCenteredDialog(settingsWindow);
            // The result is compared with true, so a false or unset result leaves the block's pins
            // as they were.
            if (result == true)
                block.VisiblePins = settingsWindow.Settings;
        }
    }
}
