namespace Cognex.InSight.EasyBuilder.WPF.Steps.TestRun;

using System.Composition;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.TestRun;
using Cognex.InSight.EasyBuilder.WPF.DataTemplates;

/// <summary>
/// TestRunStep (context)
/// </summary>
[Export(typeof(ContextDataTemplateBase))]
public class TestRunContextPanelTemplate : ContextDataTemplate<TestRunStepViewModel, TestRunContextPanel>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TestRunContextPanelTemplate"/> class.
    /// </summary>
    public TestRunContextPanelTemplate()
    {
    }
}
