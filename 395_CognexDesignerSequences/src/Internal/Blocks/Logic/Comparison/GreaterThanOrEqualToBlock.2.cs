using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A comparision sequence block that performs comparison of two floating point values for GreaterThanOrEqualTo scenario
    /// </summary>
    [DisplayName(typeof(Resources), "GreaterThanEqual", ">=")]
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheFirst")]
    [TypeName("GreaterThanOrEqualToBlock")]
    public class GreaterThanOrEqualToBlock : NumericOperationBlock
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
            // The result is true when Value1 is at least Value2. For example, 3 and 3 give true
            // and 2 and 3 give false. Any NaN operand makes the result false, so this is not the
            // negation of LessThan.
            Result = (value1 >= value2);
        }
    }
}
