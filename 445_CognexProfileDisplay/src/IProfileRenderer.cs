/*
 * Contract for turning a profile model into OxyPlot line series, colored per mode.
 */
using System.Collections.Generic;
using OxyPlot.Series;

namespace Cognex.ProfileDisplay
{
    public interface IProfileRenderer
    {
        List<LineSeries> RenderProfile(Cognex.Tuna.Common.ProfileModel model, ProfileColorMode colorMode);
    }
}
