/*
 * Produces the template text for an extract-surface tool and is found through the MEF export keyed
 * by that tool type. Initialize must run first, because GenerateTemplate reads the stored Tool to
 * emit an "edge" line holding the full id of the line segment's profiler terminal.
 */
using System.Composition;

using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.GUITools.Extracting.ExtractSurface;
using Cognex.Designer.Profiler.Models.Synchronization;
using Cognex.Designer.Profiler.Runtime.TaskGenerators.ExtractorTemplateGenerators;

namespace ExtractSurfaceTemplates
{

    [Export(typeof(IExtractorTemplateGenerator<ExtractSurfaceTool>))]
    class ExtractSurfaceTemplateGenerator : TemplateGeneratorBase<ExtractSurfaceTool>
    {
        public override void Initialize(IGUITool d)
        {
            // The cast throws InvalidCastException if any other IGUITool is passed in.
            this.Tool = (ExtractSurfaceTool)d;
            this.Terminal = this.Tool.Pass;
        }

        public override string GenerateTemplate()
        {
            this.AddVariable("edge");
            this.Builder.AppendLine("edge", this.Tool.LineSegment.GetProfilerTerminal().FullId());
            return this.Builder.ToString();
        }
    }
}
