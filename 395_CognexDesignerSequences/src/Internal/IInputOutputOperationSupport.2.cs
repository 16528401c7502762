using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Interface for blocks supporting input and output pin operations.
    /// </summary>
    public interface IInputOutputOperationSupport
    {
        /// <summary>
        /// Gets or sets the output operations.
        /// </summary>
        Dictionary<string, object> OutputOperations { get; set; }

        /// <summary>
        /// Gets or sets the input operations.
        /// </summary>
        Dictionary<string, object> InputOperations { get; set; }

        /// <summary>
        /// Fills all supported operations.
        /// </summary>
        void FillPinOperations();
    }
}
