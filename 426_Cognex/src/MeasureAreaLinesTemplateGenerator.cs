/*
 * Builds the extractor template text for a measure-area-lines tool, exported through
 * System.Composition for tools of that type; Initialize stores the tool and its Area terminal, and
 * GenerateTemplate reads that stored tool, so Initialize must run first.
 */
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.GUITools.Measurement.MeasureArea.MeasureAreaLines;
using Cognex.Designer.Profiler.Models.Synchronization;
using Cognex.Designer.Profiler.Runtime.TaskGenerators.ExtractorTemplateGenerators;
using System.Composition;

[Export(typeof(IExtractorTemplateGenerator<MeasureAreaLinesTool>))]
internal class MeasureAreaLinesTemplateGenerator : TemplateGeneratorBase<MeasureAreaLinesTool>
{
    public override void Initialize(IGUITool tool)
    {
        Tool = (MeasureAreaLinesTool)tool;
        Terminal = Tool.Area;
    }

    public override string GenerateTemplate()
    {
        WriteTemplateLine("Measure_MeasureAreaLines_1_");
        // The tool placeholder is bound to the full id of the Diags profiler terminal, not the
        // Area terminal kept in Initialize.
        GetTemplateWriter().Set("myMeasureAreaLinesTool", Tool.Diags.GetProfilerTerminal().FullId());
        return GetTemplateWriter().ToString();
    }
}
