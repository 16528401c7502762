using System.Collections.Generic;

namespace Cognex.Designer.Sequences.Internal {

    /// <summary>
    /// Defines the input-output operation support interface.
    /// </summary>
    public interface IInputOutputOperationSupport {

        /// <summary>
        /// Gets or sets the output operation dictionary.
        /// </summary>
        Dictionary<string, object> OutputOperations { get; set; }

        /// <summary>
        /// Gets or sets the input operation dictionary.
        /// </summary>
        Dictionary<string, object> InputOperations { get; set; }

        /// <summary>
        /// Fills the pin operation.
        /// </summary>
        void FillPinOperations();
    }
}
