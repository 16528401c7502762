using System;

namespace Cognex.Designer.Sequences {

    /// <summary>
    /// Defines a task point interface.
    /// </summary>
    public interface ITaskPoint {

        /// <summary>
        /// Gets the offset X value.
        /// </summary>
        double OffsetX { get; set; }

        /// <summary>
        /// Gets the offset Y value.
        /// </summary>
        double OffsetY { get; set; }

        /// <summary>
        /// Event fired when the offset X value is changed.
        /// </summary>
        event EventHandler OffsetXChanged;

    }

}
