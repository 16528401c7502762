using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    /// <summary>
    /// Block to return if two number are equal values.
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheTwo")]
    [DisplayName(typeof(Resources), "EqualsOperator", "==")]
    [TypeName("EqualsBlock")]
    public class EqualsBlock : NumericOperationBlock
    {
        /// <summary>
        /// Result is not marked [Saved], unlike Value1 and Value2. It holds only the last computed
        /// value and is false before the first run.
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
        /// Processes the result.
        /// </summary>
        /// <param name="value1">The input1.</param>
        /// <param name="value2">The input2.</param>
        protected override void ProcessValues(double value1, double value2)
        {
            // This is an exact comparison: 0.1 + 0.2 == 0.3 is false. NaN equals nothing, not even
            // NaN, while 0.0 == -0.0 is true.
            Result = value1 == value2;
        }
    }
}
