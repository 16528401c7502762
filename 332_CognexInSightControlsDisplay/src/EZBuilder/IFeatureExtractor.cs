using System.Collections.Generic;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Interface for extracting features from an image automatically, instead
    /// of having the user draw them by hand.
    /// </summary>
    public interface IFeatureExtractor
    {
        /// <summary>
        /// Override this method to provide the display system with interesting features to draw automatically. The lines
        /// are assumed to represent actual edges (they extend across the image) in the image.
        /// </summary>
        /// <param name="image">The image from which features are to be extracted.</param>
        /// <returns>A list of SolmetorDisplayGraphics.</returns>
        List<SolmetorEditableDisplayGraphic> FindLines(SolmetorImage image);

        /// <summary>
        /// Override this method to provide the display system with interesting features to draw automatically.
        /// </summary>
        /// <param name="image">The image from which features are to be extracted.</param>
        /// <returns>A list of SolmetorDisplayGraphics.</returns>
        List<SolmetorEditableDisplayGraphic> FindCircles(SolmetorImage image);
    }
}
