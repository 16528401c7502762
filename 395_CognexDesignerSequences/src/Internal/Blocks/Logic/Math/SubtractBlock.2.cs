using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A mathematical sequence block which subtracts one of its input's numerical value from the other.
    /// </summary>
    [TypeName("SubtractBlock")]
    [Category(typeof(Resources), "MathAndLogicMath", "Math")]
    [DisplayName(typeof(Resources), "Subtract", "-")]
    [Description(typeof(Resources), "MathematicalSequenceBlockWhichSubtractsThe")]
    public class SubtractBlock : NumericLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override double Calculate(double input1, double input2)
        {
            // Order matters: the result is Input1 minus Input2. For example, 7 and 3 give 4, while
            // swapping the inputs gives -4.
            return input1 - input2;
        }
    }
}
