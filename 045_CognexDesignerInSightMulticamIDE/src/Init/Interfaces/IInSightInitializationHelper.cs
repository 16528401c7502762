using System.Threading.Tasks;

namespace Cognex.Designer.InSight.Multicam.IDE.Init.Interfaces
{
    /// <summary>
    /// Waits until the project's cameras are connected.
    /// </summary>
    public interface IInSightInitializationHelper
    {
        Task<bool> WaitForDevicesInitializedAsync();
    }
}
