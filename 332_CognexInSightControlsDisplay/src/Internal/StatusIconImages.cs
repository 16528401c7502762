using Cognex.Explorer;
using Cognex.InSight;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A utility class for retrieving status icon images to be displayed in the status bar.
    /// </summary>
    public static class StatusIconImages
    {
        /// <summary>
        /// Get images based on switches.
        /// </summary>
        /// <param name="ledStyle">light emitting diode style.</param>
        /// <returns> status image.</returns>
        public static Image GetPassIcon(SolmetorStatusLevelStyle ledStyle)
        {
            // Geometric and an unlisted style both give the geometric icon, so a new style value
            // shows that set until it gets its own case.
            switch (ledStyle)
            {
                case SolmetorStatusLevelStyle.Check:
                    return IconResources.statusChk40Ok;

                case SolmetorStatusLevelStyle.Geometric:
                    return IconResources.statusGeo40Ok;

                case SolmetorStatusLevelStyle.OKorNG:
                    return IconResources.statusOk40Ok;

                default:
                    return IconResources.statusGeo40Ok;
            }
        }

        /// <summary>
        ///  Get images based on switches.
        /// </summary>
        /// <param name="ledStyle">light emitting diode style.</param>
        /// <returns> status image.</returns>
        public static Image GetFailIcon(SolmetorStatusLevelStyle ledStyle)
        {
            // The fail icon follows the same style-to-set mapping as the pass icon, so the three
            // methods must be changed together to keep pass, fail and warn icons in one set.
            switch (ledStyle)
            {
                case SolmetorStatusLevelStyle.Check:
                    return IconResources.statusChk40Not;

                case SolmetorStatusLevelStyle.Geometric:
                    return IconResources.statusGeo40Not;

                case SolmetorStatusLevelStyle.OKorNG:
                    return IconResources.statusOk40Not;

                default:
                    return IconResources.statusGeo40Not;
            }
        }

        /// <summary>
        /// Get images based on switches.
        /// </summary>
        /// <param name="ledStyle">light emitting diode style.</param>
        /// <returns> status image.</returns>
        public static Image GetWarnIcon(SolmetorStatusLevelStyle ledStyle)
        {
            // Unknown styles fall back to the geometric warning icon, the same as Geometric.
            switch (ledStyle)
            {
                case SolmetorStatusLevelStyle.Check:
                    return IconResources.statusChk40Warn;

                case SolmetorStatusLevelStyle.Geometric:
                    return IconResources.statusGeo40Warn;

                case SolmetorStatusLevelStyle.OKorNG:
                    return IconResources.statusOk40Warn;

                default:
                    return IconResources.statusGeo40Warn;
            }
        }
    }
}
