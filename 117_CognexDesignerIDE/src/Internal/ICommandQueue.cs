using Cognex.Designer.IDE.Internal.Commands;

namespace Cognex.Designer.IDE.Internal {
    /// <summary>
    /// Interface giving access to the command queue.
    /// </summary>
    internal interface ICommandQueue {
        /// <summary>
        /// Readonly access to the queue.
        /// </summary>
        CommandQueue Queue { get; }
    }
}
