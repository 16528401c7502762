namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.VgrCalibration
{
    using Cognex.Mvvm;

    /// <summary>
    /// The job builder's calibration step of the test run; its context panel (part 434) shows it.
    /// </summary>
    public class VgrCalibrationStepViewModel : BaseViewModel
    {
    }
}
