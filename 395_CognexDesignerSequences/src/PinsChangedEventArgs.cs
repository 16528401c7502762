using Cognex.Designer.Sequences.Internal;
using System;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Defines an event argument for pins changed events
    /// </summary>
    public class PinsChangedEventArgs : EventArgs
    {
        private readonly Pin[] pins;

        /// <summary>
        /// Constructor of PinsChangedEventArgs
        /// </summary>
        /// <param name="pins">The pins</param>
        public PinsChangedEventArgs(Pin[] pins)
        {
            // The array is kept by reference, not copied. Later changes to it show through Pins.
            this.pins = pins;
        }

        /// <summary>
        /// Gets the pins.
        /// </summary>
        public Pin[] Pins
        {
            get { return pins; }
        }
    }
}
