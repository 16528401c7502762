using System;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// Implementations support creation of input pins.
    /// </summary>
    public interface IInputPinCreator
    {
        /// <summary>
        /// Creates input pin of specified type with specified name.
        /// </summary>
        Pin CreateInputPin(Type t, string name);

        /// <summary>
        /// Indicated if the block can create input pin of given type.
        /// </summary>
        bool CanCreateInputPin(Type type);
    }
}
