using System;

namespace Cognex.Designer.Sequences.Internal.Blocks {

    /// <summary>
    /// Interface that defines a create input pin.
    /// </summary>
    public interface IInputPinCreator {

        /// <summary>
        /// Creates an input pin.
        /// </summary>
        /// <param name="t"> Type of a pin. </param>
        /// <param name="name"> A pin name. </param>
        /// <returns> A pin object that was created. </returns>
        Pin CreateInputPin(Type t, string name);

        /// <summary>
        /// Checks the possibility of input pin creation.
        /// </summary>
        /// <param name="type"> Specified type of input pin. </param>
        /// <returns> If true, then pin can be created; otherwise, false. </returns>
        bool CanCreateInputPin(Type type);
    }
}
