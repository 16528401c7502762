using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    /// <summary>
    /// Block to return if one number is greater than the other
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheFirst__2")]
    [DisplayName(typeof(Resources), "GreaterThan", ">")]
    [TypeName("GreaterThanBlock")]
    public class GreaterThanBlock : NumericOperationBlock
    {
        /// <summary>
        /// Result is not marked [Saved]. It holds only the last computed value and is false before
        /// the first run.
        /// </summary>
        private bool _result;

        /// <summary>
        /// The result of the calculation.
        /// </summary>
        [Category(typeof(Resources), "Common")]
        [DisplayName(typeof(Resources), "Result")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        public bool Result
        {
            get => _result;
            set => _result = value;
        }

        /// <summary>
        /// Performs the configured calculation.
        /// </summary>
        /// <param name="value1">The value1.</param>
        /// <param name="value2">The value2.</param>
        protected override void ProcessValues(double value1, double value2)
        {
            // The comparison is strict, so equal inputs such as 2 and 2 give false. If either
            // operand is NaN, the result is also false.
            Result = value1 > value2;
        }
    }
}
