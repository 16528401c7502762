namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// Marks a service that the host supplies to entry points through IAppService.GetService.
    /// </summary>
    public interface IHostService
    {
    }
}
