using System;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Implementations have a position within a task.
    /// </summary>
    public interface ITaskPoint
    {
        /// <summary>
        /// Occurs when the X offset is changed.
        /// </summary>
        event EventHandler OffsetXChanged;

        /// <summary>
        /// Gets or sets the X offset.
        /// </summary>
        double OffsetX { get; set; }

        /// <summary>
        /// Gets or sets the Y offset.
        /// </summary>
        double OffsetY { get; set; }
    }
}
