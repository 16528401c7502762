/*
 * Provides a block with one boolean input, one boolean output and two published string properties.
 * The strings carry only text: their setters store through SetBackingField with the property name
 * and do nothing else. Execution ignores the input and writes true to the output on every run.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.ExampleBlocks
{
	[DisplayName("Styled Block")]
	[Description("This block is a sample plug-in that demonstrates how to style a block (works with StyledBlockView)")]
	[FixedPinConfiguration]
	[Category("Samples.Plugins.Example Blocks")]
	[TypeName("StyledBlock")]
	public class StyledBlock : ConfigurableBlock
	{
		private readonly GenericPin<bool> _input1;

		private readonly GenericPin<bool> _output1;

		/// <summary>
		/// This default text is shown until the property is set.
		/// </summary>
		private string _customProperty = "Info here ..";

		private string _customPropertyExpanded = "This is the expanded information";

		public StyledBlock()
		{
			_input1 = CreateInputPin<bool>("Input1");
			_output1= CreateOutputPin<bool>("Output1");
		}

		[DisplayName("Custom Property")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("string", new object[] { })]
		[Published]
		public string CustomProperty
		{
			get
			{
				return _customProperty;
			}
			set
			{
				// The property name passed here must match the property for the change to be
				// reported under it.
				SetBackingField(ref _customProperty, value, "CustomProperty");
			}
		}

		[DisplayName("Custom Property Extended")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("string", new object[] { })]
		[Published]
		public string CustomPropertyExpanded
		{
			get
			{
				return _customPropertyExpanded;
			}
			set
			{
				SetBackingField(ref _customPropertyExpanded, value, "CustomPropertyExpanded");
			}
		}

		protected override void ExecuteSequence()
		{
			// Input1 is never read, so the output is true whatever arrives on it.
			_output1.Value = true;
		}
	}
}
