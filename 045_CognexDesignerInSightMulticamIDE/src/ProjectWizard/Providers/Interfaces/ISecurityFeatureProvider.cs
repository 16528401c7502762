namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers.Interfaces
{
    /// <summary>
    /// Gives the licensed limits that the wizard obeys.
    /// </summary>
    public interface ISecurityFeatureProvider
    {
        int MaxCameraNumber { get; }
    }
}
