/*
 * Registers the device list tool window and a main-menu action that shows it, as the startup step
 * for IInitialization.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Resources;

namespace Cognex.Designer.Devices.IDE.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool RunPrequisites()
        {
            DocumentManager.RegisterToolWindow(LookupString(1718), typeof(DeviceListToolWindow));

            // ShowContentAction takes the same string id 1718 as the window registration, so both
            // must change together.
            MainMenuManager.RegisterUserAction(LookupString(1746), LookupString(1788), 0.2, ActionType.Main, new ShowContentAction(LookupString(1718), null), true, null);

            return true;
        }

        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }

        internal static string LookupString(int id)
        {
            return StringTable.OV3monZ9Sf(id);
        }
    }
}
