namespace Cognex.Designer.Sequences {

    /// <summary>
    /// Provides pin reordering support.
    /// </summary>
    public interface IPinReorderingSupport {

        /// <summary>
        /// Gets an input pin collection.
        /// </summary>
        PinCollection Inputs { get; }

        /// <summary>
        /// Gets an output pin collection.
        /// </summary>
        PinCollection Outputs { get; }

        /// <summary>
        /// Moves a pin.
        /// </summary>
        /// <param name="oldIndex"> Specifies the old pin position. </param>
        /// <param name="newIndex"> Specifies the new pin position.  </param>
        /// <param name="isInputPin">Defines what type of pins to move input or output.</param>
        void MovePin(int oldIndex, int newIndex, bool isInputPin);

    }
}
