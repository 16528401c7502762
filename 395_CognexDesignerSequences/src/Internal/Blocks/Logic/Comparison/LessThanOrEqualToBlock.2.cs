using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A comparision sequence block that performs comparison of two floating point values for LessThanOrEqualTo scenario
    /// </summary>
    [DisplayName(typeof(Resources), "LessThanEqual", "<=")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheFirst__3")]
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [TypeName("LessThanOrEqualToBlock")]
    public class LessThanOrEqualToBlock : NumericOperationBlock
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
        [BlockProperty(ConfigurationOption.Tag | ConfigurationOption.Output, ConfigurationOption.Output)]
        [DisplayName(typeof(Resources), "Result")]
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
            // The result is true when Value1 is at most Value2. For example, 3 and 3 give true and
            // 4 and 3 give false. Any NaN operand gives false, so this is not the negation of
            // GreaterThan.
            Result = (value1 <= value2);
        }
    }
}
