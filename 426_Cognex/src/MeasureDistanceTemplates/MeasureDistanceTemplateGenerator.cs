/*
 * Produces the template text for a measure-distance tool and is found through the MEF export keyed
 * by that tool type. After Initialize stores the tool and its Distance terminal, GenerateTemplate
 * adds the "distance" variable. It then writes the distance function and mode as parameters.
 * Finally it adds lines that link the start point, the end point and any line the distance is
 * taken from to the full ids of their profiler terminals.
 */
using System.Composition;

using Cognex.Designer.EZ.Geometry;
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;
using Cognex.Designer.Profiler.Models.GUITools.Creation.CreateLine;
using Cognex.Designer.Profiler.Models.GUITools.Extracting.ExtractSurface;
using Cognex.Designer.Profiler.Models.GUITools.Measurement.MeasureDistance;
using Cognex.Designer.Profiler.Models.Synchronization;
using Cognex.Designer.Profiler.Runtime.TaskGenerators.ExtractorTemplateGenerators;

namespace MeasureDistanceTemplates
{
    [Export(typeof(IExtractorTemplateGenerator<MeasureDistanceTool>))]
    class MeasureDistanceTemplateGenerator : TemplateGeneratorBase<MeasureDistanceTool>
    {
        public override void Initialize(IGUITool d)
        {
            this.Tool = (MeasureDistanceTool)d;
            this.Terminal = Tool.Distance;
        }

        public override string GenerateTemplate()
        {
            this.AddVariable("distance");
            // If either input is not connected, only the variable is added and the text is
            // returned without parameters or lines.
            if (this.Tool.Source?.Source == null || this.Tool.Destination?.Source == null)
            {
                return this.Builder.ToString();
            }

            // A Line destination selects "len" and any other destination value selects "dst".
            this.Builder.AddStringParameter("distanceFunction", this.Tool.Destination.Value is Line ? "len" : "dst");
            this.Builder.AddStringParameter("distanceMode", this.Tool.Mode.ToString());
            var parentTool = this.Tool.Source.Source.Tool as IGUITool;
            var childTool = this.Tool.Destination.Source.Tool as IGUITool;
            this.Builder.AppendLine("pointFrom", this.Tool.Source.Source.GetProfilerTerminal().FullId());
            // For a line output, the tool's NearestPoint terminal gives the end point in place of
            // the line terminal.
            if (this.Tool.Destination.Source is IOutputTerminal<Line>)
            {
                this.Builder.AppendLine("pointTo", this.Tool.NearestPoint.GetProfilerTerminal().FullId());
            }
            else
            {
                this.Builder.AppendLine("pointTo", this.Tool.Destination.Source.GetProfilerTerminal().FullId());
            }

            // A "sourceLine" entry is written only when the source point comes from an
            // extract-surface tool.
            if (parentTool is ExtractSurfaceTool sourceExtraction)
            {
                this.Builder.AppendLine("sourceLine", sourceExtraction.LineSegment.GetProfilerTerminal().FullId());
            }

            // Other tool types add no "lineFrom" entry. The `as` cast leaves childTool null for a
            // non-IGUITool, and no case matches null.
            switch (childTool)
            {
                case ExtractSurfaceTool extraction:
                    this.Builder.AppendLine("lineFrom", extraction.LineSegment.GetProfilerTerminal().FullId());
                    break;
                case CreateLineTool createLine:
                    this.Builder.AppendLine("lineFrom", createLine.Line.GetProfilerTerminal().FullId());
                    break;
            }

            return this.Builder.ToString();
        }
    }
}
