using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    /// <summary>
    /// Block to return if one value is greater than or equal to the other value.
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheFirst")]
    [DisplayName(typeof(Resources), "GreaterThanEqual", ">=")]
    [TypeName("GreaterThanOrEqualToBlock")]
    public class GreaterThanOrEqualToBlock : NumericOperationBlock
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
            // This is not the negation of LessThanBlock when NaN is involved: 1 >= NaN and 1 < NaN
            // are both false.
            Result = value1 >= value2;
        }
    }
}
