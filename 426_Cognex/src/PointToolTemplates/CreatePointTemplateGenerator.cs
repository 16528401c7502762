/*
 * Produces the template text for a create-point tool and is found through the MEF export keyed by
 * that tool type. Initialize must run first, because GenerateTemplate reads the stored Tool to
 * emit a "point" line with the full id of the point's profiler terminal.
 */
using System.Composition;

using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.GUITools.Creation.CreatePoint;
using Cognex.Designer.Profiler.Models.Synchronization;
using Cognex.Designer.Profiler.Runtime.TaskGenerators.ExtractorTemplateGenerators;

namespace PointToolTemplates
{
    [Export(typeof(IExtractorTemplateGenerator<CreatePointTool>))]
    class CreatePointTemplateGenerator : TemplateGeneratorBase<CreatePointTool>
    {
        public override void Initialize(IGUITool d)
        {
            // The cast throws InvalidCastException for any other IGUITool.
            this.Tool = (CreatePointTool)d;
            this.Terminal = Tool.Pass;
        }

        public override string GenerateTemplate()
        {
            this.AddVariable("point");
            Builder.AppendLine("point", this.Tool.Point.GetProfilerTerminal().FullId());
            return this.Builder.ToString();
        }
    }
}
