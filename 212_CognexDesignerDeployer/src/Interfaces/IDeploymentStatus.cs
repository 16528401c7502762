namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// Tells whether the running program is a deployment (written from its implementations and callers; no part held it).
    /// </summary>
    public interface IDeploymentStatus
    {
        bool IsDeployed { get; }

        bool IsShareIdeResourcesEnabled(out string resourceRootFolder);
    }
}
