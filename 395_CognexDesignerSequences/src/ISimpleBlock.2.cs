using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Base interface for blocks with simple control flow (initialize once, execute many times).
    /// </summary>
    public interface ISimpleBlock : IApplicationComponent 
    {
        /// <summary>
        /// Gets name of corresponding action in API editor hierarchy.
        /// </summary>
        string ActionName { get; }

        /// <summary>
        /// Collection containing all of input pins.
        /// </summary>
        PinCollection InputPins { get; }

        /// <summary>
        /// Collection containing all of output pins.
        /// </summary>
        PinCollection OutputPins { get; }

        /// <summary>
        /// Operation will be executed when block is triggered.
        /// </summary>
        void Execute();
    }
}
