/*
 * Multiplies the Input1 value by the design-time Multiplier property and writes the product to
 * Output1 on each run.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.ExampleBlocks
{
	[DisplayName("Multiplier")]
	[Description("This block is a sample plug-in that multiplies an input by a multiplier defined by a configurable property")]
	[Category("Samples.Plugins.Example Blocks")]
	public class MultiplierBlock : ConfigurableBlock
	{
		private readonly GenericPin<double> _input1;

		private readonly GenericPin<double> _output1;

		[DisplayName("Multiplier")]
		[Category("Behavior")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		public double Multiplier { get; set; }

		public MultiplierBlock()
		{
			_input1= CreateInputPin<double>("Input1");
			_output1= CreateOutputPin<double>("Output1");
		}

		protected override void ExecuteSequence()
		{
			// For example, input 4 with multiplier 2.5 writes 10.
			_output1.Value = _input1.Value * Multiplier;
		}
	}
}
