using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// Marker for view implementation.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Determines whether a view supports a specific model.
        /// </summary>
        /// <param name="viewModelType">Type of a view model.</param>
        /// <returns>True if the view supports view model.</returns>
        bool Supports(Type viewModelType);
    }
}
