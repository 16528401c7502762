using System;
using System.Composition;

using Cognex.Designer.IDE.Visualization;

namespace Cognex.Designer.IDE.Visualization
{
    /// <summary>
    /// Specifies that this type can be used to visualize the specified types of IDE objects
    /// </summary>
    [MetadataAttribute]
    public class ExportVisualizerAttribute : ExportAttribute
    {
        /// <summary>
        /// Exports the class as an <see cref="IVisualizer"/> of values of the given types.
        /// </summary>
        public ExportVisualizerAttribute(params Type[] supportedTypes) : base(typeof(IVisualizer))
        {
            SupportedTypes = supportedTypes ?? new Type[0];
        }

        /// <summary>
        /// Gets the types of IDE objects that can be visualized by the object marked with this attribute
        /// </summary>
        public Type[] SupportedTypes { get; }
    }
}
