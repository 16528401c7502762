namespace Cognex.InSight.Runtime.ViewModels
{
    using Cognex.Mvvm;

    /// <summary>
    /// The base of the runtime's and the job builder's view models (part 433's snippet update view model derives
    /// from it); no caller in any part uses a member of its own, so it holds none.
    /// </summary>
    public abstract class BroadcastingViewModel : BaseViewModel
    {
    }
}
