using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A mathematical sequence block which multiplies the numerical values of both of its input pins.
    /// </summary>
    [Description(typeof(Resources), "MathematicalSequenceBlockWhichMultipliesThe")]
    [Category(typeof(Resources), "MathAndLogicMath", "Math")]
    [DisplayName(typeof(Resources), "Multiply", "*")]
    [TypeName("MultiplyBlock")]
    public class MultiplyBlock : NumericLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override double Calculate(double input1, double input2)
        {
            // This follows IEEE double rules, with no exception on overflow. For example, 1e200 *
            // 1e200 gives infinity. Zero times infinity gives NaN.
            return input1 * input2;
        }
    }
}
