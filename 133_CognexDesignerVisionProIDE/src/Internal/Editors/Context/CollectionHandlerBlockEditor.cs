/*
 * Opens a dialog for editing a collection-handler block's visible pins. The dialog is centered and
 * seeded with the block's current VisiblePins, and the dialog's Settings are written back to the
 * block only when the dialog result is true.
 */
#pragma warning disable
using Cognex.Designer.Core;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using Cognex.Designer.UI.Utils;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
    [Export(typeof(IObjectEditor))]
    public class CollectionHandlerBlockEditor : ObjectEditor<ICollectionHandlerBlock>
    {
        [ImportingConstructor]
        public CollectionHandlerBlockEditor(IDevEnvModeProvider modeProvider) : base(modeProvider, false)
        {
        }

        public override void Open(IApplicationComponent subject, string path = "")
        {
            var block = subject as ICollectionHandlerBlock;
            var settingsWindow = new CollectionSettingsWindow(block.VisiblePins);

            // A cancelled or closed dialog gives false or null, which leaves VisiblePins
            // unchanged.
            if (WindowManager.ShowCenteredDialog(settingsWindow) == true)
            {
                block.VisiblePins = settingsWindow.Settings;
            }
        }
    }
}
