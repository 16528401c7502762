using System.Collections.Generic;
using Cognex.Tuna.Common;
using OxyPlot.Series;

namespace Cognex.ProfileDisplay
{
    /// <summary>
    /// Default renderer producing a single line series from ProfileModel points.
    /// </summary>
    public class DefaultProfileRenderer : IProfileRenderer
    {
        /// <summary>
        /// colorMode is accepted but never read; output is identical for every mode.
        /// </summary>
        public List<LineSeries> RenderProfile(ProfileModel model, ProfileColorMode colorMode)
        {
            // Create a single LineSeries containing all points (invalid -> NaN).
            var series = new LineSeries();
            foreach (var p in model.Points)
            {
                // NaN rather than skipping the point keeps X order intact and makes OxyPlot break
                // the line there, so invalid samples show as gaps.
                double y = p.IsValid ? p.Z : double.NaN;
                series.Points.Add(new OxyPlot.DataPoint(p.X, y));
            }
            return new List<LineSeries> { series };
        }
    }
}
