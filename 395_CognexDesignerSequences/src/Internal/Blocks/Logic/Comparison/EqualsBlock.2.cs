using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A comparision sequence block that performs comparison of two floating point values for Equals scenario
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicComparison", "Math")]
    [Description(typeof(Resources), "LogicalOperatorBlockWhichReturnsWhetherTheTwo")]
    [TypeName("EqualsBlock")]
    [DisplayName(typeof(Resources), "EqualsOperator", "==")]
    public class EqualsBlock : NumericOperationBlock
    {
        /// <summary>
        /// The result stays false until the first execution. It is not marked as saved, so it is
        /// recomputed rather than persisted.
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
            // This is exact floating-point equality with no tolerance. For example, 0.1 + 0.2
            // compared with 0.3 gives false. NaN never equals anything, including NaN, while 0.0
            // equals -0.0.
            Result = (value1 == value2);
        }
    }
}
