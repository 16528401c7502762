namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// An extension of a deployed application (written from its caller, the host application's shut-down; no part
    /// held it).
    /// </summary>
    public interface IDeployedExtension
    {
        /// <summary>Called before the model shuts down.</summary>
        void PreShuttingDown();
    }
}
