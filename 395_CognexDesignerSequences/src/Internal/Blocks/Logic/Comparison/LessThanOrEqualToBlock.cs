/*
 * Tests whether the first of two numbers is at most the second: ProcessValues receives both values
 * as doubles and stores the outcome in the Result property.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Comparison
{
    using System;

    using Cognex.Designer.Core;

    using Cognex.Designer.Sequences.Properties;

    [TypeName("LessThanOrEqualToBlock")]
    [DisplayName(typeof(Resources), nameof(Resources.LessThanEqual), "<=")]
    [Category(typeof(Resources), nameof(Resources.MathAndLogicComparison), "Math")]
    [Description(typeof(Resources), nameof(Resources.LogicalOperatorBlockWhichReturnsWhetherTheFirst__3))]
    public class LessThanOrEqualToBlock : NumericOperationBlock
    {
        /// <summary>
        /// Holds the last comparison outcome until ProcessValues runs again.
        /// </summary>
        private bool result;

        [DisplayName(typeof(Resources), nameof(Resources.Result))]
        [Category(typeof(Resources), nameof(Resources.Common))]
        [BlockProperty(ConfigurationOption.Output | ConfigurationOption.Tag, ConfigurationOption.Output)]
        public bool Result
        {
            get { return this.result; }

            set { this.result = value; }
        }

        protected override void ProcessValues(double value1, double value2)
        {
            // Equal values count as true: 3 and 3 gives true, 4 and 3 gives false; if either value
            // is NaN the result is false.
            this.Result = value1 <= value2;
        }
    }

}
