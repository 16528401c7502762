using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A mathematical sequence block which divides the numerical values of both of its input pins.
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicMath", "Math")]
    [DisplayName(typeof(Resources), "Divide", "/")]
    [Description(typeof(Resources), "MathematicalSequenceBlockWhichDividesTheNumerical")]
    [TypeName("DivideBlock")]
    public class DivideBlock : NumericLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override double Calculate(double input1, double input2)
        {
            // Dividing by zero does not throw for doubles. 5 / 0 gives positive infinity, -5 / 0
            // gives negative infinity, and 0 / 0 gives NaN. Input1 is the dividend.
            return input1 / input2;
        }
    }
}
