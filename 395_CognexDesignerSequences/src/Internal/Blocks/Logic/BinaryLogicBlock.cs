using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic
{
    /// <summary>
    /// Base for a math block with two inputs and one output.
    /// </summary>
    [ManagedAttribute]
    public abstract class BinaryLogicBlock : Block
    {
        private readonly Pin _input1;
        private readonly Pin _input2;
        private readonly Pin _output;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryLogicBlock"/> class.
        /// </summary>
        public BinaryLogicBlock()
        {
            // Pin names are the localized Input text with " 1" or " 2" added. They also serve as
            // the collection keys, so the two inputs must stay distinct.
            _input1 = new Pin {Name = Resources.Input + " 1"};
            // We need to set the parent so that the block becomes the parent
            // and can register its validation rules.
            _input1.Parent = this;
            _input1.IsInput = true;

            _input2 = new Pin {Name = Resources.Input + " 2"};
            _input2.Parent = this;
            _input2.IsInput = true;

            // The output is configured the same way as the inputs: name, then parent, then
            // direction.
            _output = new Pin();
            _output.Name = Resources.Output;
            _output.Parent = this;
            _output.IsInput = false;
            // Pins are added only after their name, parent and direction are set, so each is
            // registered fully configured.
            base.Inputs.Add(_input1.Name, _input1);
            Inputs.Add(_input2.Name, _input2);
            Outputs.Add(_output.Name, _output);
        }


        /// <summary>
        /// Gets the first input pin.
        /// </summary>
        /// <value>
        /// The first input pin.
        /// </value>
        protected Pin Input1 => _input1;


        /// <summary>
        /// Gets the second input pin.
        /// </summary>
        /// <value>
        /// The second input pin.
        /// </value>
        protected Pin Input2 => _input2;


        /// <summary>
        /// Gets the output pin.
        /// </summary>
        /// <value>
        /// The output pin.
        /// </value>
        protected Pin Output => _output;
    }
}
