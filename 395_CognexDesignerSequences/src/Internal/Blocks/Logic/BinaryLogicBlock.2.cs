using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic
{
    /// <summary>
    /// A base sequence block which takes a binary pair of input pins.
    /// </summary>
    /// <remarks>
    /// This is the base class of all sequence blocks that need to have two
    /// input pins and one output pin.
    /// Eg. arthmetic and logical operations.
    /// </remarks>
    [Managed]
    public abstract class BinaryLogicBlock : Block
    {
        /// <summary>
        /// The pins are exposed only through the protected accessors below. Derived constructors
        /// set their types before execution.
        /// </summary>
        private readonly Pin _input1;
        private readonly Pin _input2;
        private readonly Pin _output;

        /// <summary>
        /// Block's input pin 1
        /// </summary>
        protected Pin Input1
        {
            // The same pin instance is returned on every call, so a type set in a constructor
            // stays in effect.
            get { return _input1; }
        }

        /// <summary>
        /// Block's input pin 2
        /// </summary>
        protected Pin Input2
        {
            get { return _input2; }
        }

        /// <summary>
        /// Block's output pin
        /// </summary>
        protected Pin Output
        {
            // The result of Calculate in derived blocks is written here on each execution.
            get { return _output; }
        }
    }
}
