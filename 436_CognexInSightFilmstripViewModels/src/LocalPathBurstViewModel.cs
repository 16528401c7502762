namespace Cognex.InSight.Filmstrip.ViewModels
{
    using Cognex.Filmstrip.Burst;

    /// <summary>
    /// View model for bursts.
    /// </summary>
    public class LocalPathBurstViewModel : ViewModel
    {
    }
}
