namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun;

using System.Composition;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.TestRun;
using Cognex.InSight.EasyBuilder.WPF.DataTemplates;

/// <summary>
/// TestRunStep (main)
/// </summary>
[Export(typeof(MainDataTemplateBase))]
public class TestRunMainPanelTemplate : MainDataTemplate<TestRunStepViewModel, TestRunMainPanel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TestRunMainPanelTemplate"/> class.
    /// </summary>
    public TestRunMainPanelTemplate()
    {
    }
}
