using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Interface is <b>NOT</b> part of the public API and is intended for Cognex internal use only.
    /// </summary>
    internal interface IEasyBuilderToolMgrOutputImageFilter
    {
        /// <summary>
        /// Determines if the given tool manager and system combination are able to set an image output
        /// at the given location. The default tool managers will use this method to verify that the specified
        /// tool is allowed to change the source image location to the specified Image Output cell location.
        /// </summary>
        /// <param name="imageOutputLocation">The cell location of the image output that needs to be changed</param>
        /// <returns>True if the image output at the specified location is allowed to be changed.</returns>
        bool IsAllowed(SolmetorCellLocation imageOutputLocation);
    }
}
