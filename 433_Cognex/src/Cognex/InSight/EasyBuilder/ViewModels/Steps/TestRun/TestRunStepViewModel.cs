namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.TestRun
{
    using Cognex.Mvvm;

    /// <summary>
    /// The job builder's test-run step; its main and context panels (part 434) show it.
    /// </summary>
    public class TestRunStepViewModel : BaseViewModel
    {
    }
}
