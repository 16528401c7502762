using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic
{
    /// <summary>
    /// Base for numeric operation blocks with two inputs and parameters.
    /// </summary>
    [ManagedAttribute]
    public abstract class NumericOperationBlock : ConfigurableBlock
    {
        /// <summary>
        /// The operands are plain doubles taken from the block properties, not from pins. They stay
        /// 0.0 until they are set.
        /// </summary>
        private double _value1;
        private double _value2;

        /// <summary>
        /// The first input value.
        /// </summary>
        [Category(typeof(Resources), "Common")]
        [Saved]
        [DisplayName(typeof(Resources), "Value1")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Input, ConfigurationOption.Input)]
        public double Value1
        {
            get => _value1;
            set => _value1 = value;
        }

        /// <summary>
        /// The second input value.
        /// </summary>
        [Category(typeof(Resources), "Common")]
        [Saved]
        [DisplayName(typeof(Resources), "Value2")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Input, ConfigurationOption.Input)]
        public double Value2
        {
            get => _value2;
            set => _value2 = value;
        }

        /// <summary>
        /// Defines the operation to be preformed on the values.
        /// </summary>
        /// <param name="value1">The value.</param>
        /// <param name="value2">The value.</param>
        protected abstract void ProcessValues(double value1, double value2);

        /// <summary>
        /// Executes the sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // ProcessValues returns nothing, so each subclass must store its own result, for
            // example in a Result property.
            ProcessValues(Value1, Value2);
        }
    }
}
