namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun;

using System.Composition;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.TestRun;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.VgrCalibration;
using Cognex.InSight.EasyBuilder.WPF.DataTemplates;

/// <summary>
/// VgrCalibrationStep (context)
/// </summary>
[Export(typeof(ContextDataTemplateBase))]
public class VgrCalibrationContextPanelTemplate : ContextDataTemplate<VgrCalibrationStepViewModel, VgrCalibrationContextPanel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="VgrCalibrationContextPanelTemplate"/> class.
    /// </summary>
    public VgrCalibrationContextPanelTemplate()
    {
    }
}
