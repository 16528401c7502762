/*
 * Holds the options for one VisionPro deployment, with most properties tagged Saved and
 * OverwriteFolders left untagged. The constructor fills in a default folder through the service
 * locator, so the locator must already be set up before an instance is created.
 */
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.Deployer;

[TypeName("VProDeploymentSettings")]
public class DeploymentSettings : IDeploymentSettings, IProjectSetting
{
    public DeploymentSettings()
    {
        ResetDeploymentFolder();
    }

    [Saved]
    public string DeploymentFolder { get; set; }

    [Saved]
    public string DeploymentIcon { get; set; }

    [Saved]
    public bool IsShareIdeResources { get; set; }

    [Saved]
    public bool IsWindowedMode { get; set; }

    public string Name => Properties.Resources.Deployment;

    public bool OverwriteFolders { get; set; }

    public string RequiredFeature => null;

    [Saved]
    public double RuntimeScreenLeftAdjust { get; set; }

    [Saved]
    public int RuntimeScreenMonitorIndex { get; set; }

    [Saved]
    public double RuntimeScreenTopAdjust { get; set; }

    [Saved]
    public RuntimeScreenScale ScaleOption { get; set; }

    [Saved]
    public bool ShouldUseAlternateMonitor { get; set; }

    public void ResetDeploymentFolder()
    {
        // The default is the Deployer folder under the Cognex application data path, then the
        // project name, e.g. <CognexPathName>\Deployer\Demo for a project named Demo.
        this.DeploymentFolder = Path.Combine(ApplicationDataFolders.CognexPathName, "Deployer", ((GeneralSettings)ServiceLocator.Locator.Current.GetInstance<IGeneralProjectSettings>().Settings).ProjectName);
    }
}
