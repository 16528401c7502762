using System;

namespace Cognex.Designer.IDE.Visualization
{
    /// <summary>
    /// Metadata for <see cref="IVisualizer"/> instances.
    /// </summary>
    /// <remarks>
    /// This class is intended for internal use only.
	/// Do not use in customer code.
    /// </remarks>
    internal class VisualizerMetadata
    {
        /// <summary>
        /// Gets the types the visualizer supports.
        /// </summary>
        public Type[] SupportedTypes
        {
            // A visualizer can be registered for several types, so this is an array rather than
            // one type.
            get;
            set;
        }
    }
}
