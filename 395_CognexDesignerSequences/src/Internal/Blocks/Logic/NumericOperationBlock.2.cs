using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A base sequence block which takes comparasion of two floating point values.
    /// </summary>
    /// <remarks>
    /// This is the base class of all sequence blocks that compare floating point values
    /// like Equals, GreaterThan, GreaterThanOrEqualTo, LessThan and LessThanOrEqualTo.
    /// </remarks>
    [Managed]
    public abstract class NumericOperationBlock : ConfigurableBlock
    {
        /// <summary>
        /// Backing fields for the two compared operands. They start at 0.0 until a value is
        /// configured, loaded or supplied through an input.
        /// </summary>
        private double _value1;
        private double _value2;

        /// <summary>
        /// When overriden in derived classes, processes the value of <see cref="NumericOperationBlock.Value1"/>
        /// and <see cref="NumericOperationBlock.Value2"/>.
        /// </summary>
        /// <param name="value1">Value of <see cref="NumericOperationBlock.Value1"/></param>
        /// <param name="value2">Value of <see cref="NumericOperationBlock.Value2"/></param>
        protected abstract void ProcessValues(double value1, double value2);

        /// <summary>
        /// Value1 used for comparission between two floating point values
        /// </summary>
        [DisplayName(typeof(Resources), "Value1")]
        [Category(typeof(Resources), "Common")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Input, ConfigurationOption.Input)]
        [Saved]
        public double Value1
        {
            // Plain pass-through. The value is not validated, so NaN and infinities are stored as
            // given.
            get { return _value1; }
            set { _value1 = value; }
        }

        /// <summary>
        /// Value2 used for comparission between two floating point values
        /// </summary>
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Input, ConfigurationOption.Input)]
        [Saved]
        [DisplayName(typeof(Resources), "Value2")]
        [Category(typeof(Resources), "Common")]
        public double Value2
        {
            // Plain pass-through, as for Value1. NaN and infinities are kept unchanged.
            get { return _value2; }
            set { _value2 = value; }
        }

        /// <summary>
        /// Executes the sequence block.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // Each derived block sees the property values as they are at execution time. The order
            // is Value1 first, then Value2, and subclasses rely on that order for the asymmetric
            // comparisons.
            ProcessValues(Value1, Value2);
        }
    }
}
