namespace Cognex.Designer.Sequences {

    /// <summary>
    /// The basic interface for simple blocks.
    /// </summary>
    public interface ISimpleBlock : Core.IApplicationComponent {

        /// <summary>
        /// Gets the action name.
        /// </summary>
        string ActionName { get; }

        /// <summary>
        /// Gets the input pin collection.
        /// </summary>
        PinCollection InputPins { get; }

        /// <summary>
        /// Gets the output pin collection.
        /// </summary>
        PinCollection OutputPins { get; }

        /// <summary>
        /// Executes the current block.
        /// </summary>
        void Execute();
    }
}
