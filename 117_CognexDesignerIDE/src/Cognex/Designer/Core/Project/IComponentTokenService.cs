namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Gives the token that opens protected project components (protected template containers
    /// are read with it as their password).
    /// </summary>
    public interface IComponentTokenService
    {
        string GetToken();
    }
}
