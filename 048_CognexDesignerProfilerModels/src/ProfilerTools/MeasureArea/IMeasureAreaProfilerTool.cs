using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.ProfilerServices.ResultData;

namespace Cognex.Designer.Profiler.Models.ProfilerTools.MeasureArea
{
    // Must look for satisfs with single element catalog in tool info to find hidden terminals
    internal interface IMeasureAreaProfilerTool
    {
        // Input satisfies
        IInputTerminal<Profiler.Models.ProfilerServices.ResultData.AffineRectResultData> Roi { get; }

        // Output satisfies
        IOutputTerminal<double> Area { get; }

        // Hidden
        IOutputTerminal<RemotePointResultData> PointMaxZ { get; }
        /// <summary>
        /// Hidden outputs for the points of extreme Z and X inside the Roi; they are not shown as
        /// terminals but can still be read through the tool info.
        /// </summary>
        IOutputTerminal<RemotePointResultData> PointMinZ { get; }
        IOutputTerminal<RemotePointResultData> PointMaxX { get; }
        IOutputTerminal<RemotePointResultData> PointMinX { get; }
    }
}
