/*
 * Builds the extractor template text for a measurement-filter tool, exported through
 * System.Composition for tools of that type; Initialize stores the tool and its FilteredOutput
 * terminal, and GenerateTemplate reads that stored tool, so Initialize must run first.
 */
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.GUITools.MeasurementFilter;
using Cognex.Designer.Profiler.Models.Synchronization;
using Cognex.Designer.Profiler.Runtime.TaskGenerators.ExtractorTemplateGenerators;
using System.Composition;

[Export(typeof(IExtractorTemplateGenerator<MeasurementFilterTool>))]
internal class MeasurementFilterTemplateGenerator : TemplateGeneratorBase<MeasurementFilterTool>
{
    public override void Initialize(IGUITool tool)
    {
        // Passing any other tool type makes this cast throw InvalidCastException.
        Tool = (MeasurementFilterTool)tool;
        Terminal = Tool.FilteredOutput;
    }

    public override string GenerateTemplate()
    {
        WriteTemplateLine("Measure_MeasurementFilter_1_");
        GetTemplateWriter().Set("myMeasurementFilterTool", Tool.FilteredOutput.GetProfilerTerminal().FullId());
        return GetTemplateWriter().ToString();
    }
}
