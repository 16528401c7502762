using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    /// A base view that supports multiple viewmodels.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Returns whether or not a view model type is supported.
        /// </summary>
        /// <param name="viewModelType">A type of viewmodel.</param>
        /// <returns>Returns whether or not a view model type is supported.</returns>
        bool Supports(Type viewModelType);
    }
}
