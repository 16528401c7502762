/*
 * Adds an always-enabled link entry to the main menu that starts the support and feedback
 * reporter. It passes the host version from the adapter information and the active controller's
 * address, parsed as an IP address.
 */
using Cognex.Designer.Controller.Utilities;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.Shell;
using Cognex.Designer.InSight.Shell.Properties;
using Cognex.Designer.Remote;
using System.Composition;
using System.Net;
namespace Cognex.Designer.InSight.Shell.Exports.Menu;
[Export(typeof(IMenuAction))]
public class SupportFeedbackUtilityAction : MenuActionBase
{
    private readonly IActiveController activeController;
    private readonly IAdapterInformationProvider adapterInformationProvider;
    [ImportingConstructor]
    public SupportFeedbackUtilityAction(IActiveController activeController, IAdapterInformationProvider adapterInformationProvider)
    {
        this.activeController = activeController;
        this.adapterInformationProvider = adapterInformationProvider;
        DisplayName = Resources.OpenSupportFeedbackUtility;
        base.Path = "";
        base.ActionType = ActionType.Link;
        base.Position = 3.1;
    }
    protected override void OnExecute(object obj)
    {
        if (!IPAddress.TryParse(activeController.Info.Address, out var address))
        {
            address = IPAddress.Any;
        }
        ReportProblemStarter.Start(adapterInformationProvider.AdapterInformation.AdapterInfo.HostVersion, address, null);
    }
    protected override bool CanExecute(object obj)
    {
        // The entry is never disabled, whatever the connection state.
        return true;
    }
}
