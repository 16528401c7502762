using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.ExampleBlocks
{
    /// <summary>
    /// Example ConfigurableBlock that multiplies its input by a configurable multiplier
    /// </summary>
    [DisplayName("Multiplier"), Description("This block is a sample plug-in that multiplies an input by a multiplier defined by a configurable property")]
    [Category("Samples.Plugins.Example Blocks")]
    public class MultiplierBlock : ConfigurableBlock
    {
        /// <summary>
        /// Constructor, setup the Inputs and Outputs
        /// </summary>
        public MultiplierBlock()
        {
            // you can create generic inputs and outputs
            _input1  = CreateInputPin<double>("Input1");
            // The pins are created once in the constructor and are readonly, so the block's pin
            // set is fixed.
            _output1 = CreateOutputPin<double>("Output1");
        }

        /// <summary>
        /// Multiplier applied to the input value
        /// </summary>
        [DisplayName("Multiplier"), Category("Behavior")]
        [BlockProperty(ConfigurationOption.Primary)]
        public double Multiplier {get; set;}

        /// <summary>
        /// Execute the block
        /// </summary>
        protected override void ExecuteSequence()
        {
            // There is no range check, so a Multiplier of 0 always gives 0 and a product that
            // exceeds the range of double becomes infinity. For example, an input of 4 with a
            // multiplier of 2.5 gives 10.
            _output1.Value = _input1.Value * Multiplier;
        }

        private readonly GenericPin<double> _input1;
        private readonly GenericPin<double> _output1;

    }
}
