using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A mathematical sequence block which adds the numerical values of both of its input pins.
    /// </summary>
    [DisplayName(typeof(Resources), "Add", "+")]
    [Description(typeof(Resources), "MathematicalSequenceBlockWhichAddsTheNumerical")]
    [TypeName("AddBlock")]
    [Category(typeof(Resources), "MathAndLogicMath", "Math")]
    public class AddBlock : NumericLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override double Calculate(double input1, double input2)
        {
            // This follows IEEE double rules. For example, 1e308 + 1e308 gives positive infinity
            // rather than throwing. Any NaN input gives NaN.
            return input1 + input2;
        }
    }
}
