namespace Cognex.Designer.Remote
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Sends the project to the connected controller, and tells its listeners before, during and after.
    /// </summary>
    public interface IDeploymentService
    {
        event EventHandler PreDeployment;

        event EventHandler Deploying;

        event EventHandler Deployed;

        event EventHandler Loading;

        event EventHandler Loaded;

        event EventHandler DeploymentFailed;

        Task SendToController(params string[] excludedComponents);
    }
}
