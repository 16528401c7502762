using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A comparision sequence block that performs comparison of two floating point values for GreaterThan scenario
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [DisplayName(typeof(Resources), "GreaterThan", ">")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheFirst__2")]
    [TypeName("GreaterThanBlock")]
    public class GreaterThanBlock : NumericOperationBlock
    {
        /// <summary>
        /// The result stays false until the first execution. It is not marked as saved, so every
        /// run recomputes it.
        /// </summary>
        private bool _result;

        /// <summary>
        /// Result of comparision operation of <see cref="NumericOperationBlock.Value1"/>
        /// and <see cref="NumericOperationBlock.Value2"/>
        /// </summary>
        [DisplayName(typeof(Resources), "Result")]
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [Category(typeof(Resources), "Common")]
        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Processes the values of Value1 and Value2.
        /// </summary>
        /// <param name="value1">Value of <see cref="NumericOperationBlock.Value1"/> which is used for comparison operations</param>
        /// <param name="value2">Value of <see cref="NumericOperationBlock.Value2"/> which is used for comparison operations</param>
        protected override void ProcessValues(double value1, double value2)
        {
            // The result is true only when Value1 is strictly larger. For example, 3 and 3 give
            // false and 4 and 3 give true. Any NaN operand gives false.
            Result = (value1 > value2);
        }
    }
}
