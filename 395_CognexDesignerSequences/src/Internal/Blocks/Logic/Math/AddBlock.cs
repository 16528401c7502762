using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    /// <summary>
    /// Block to add two numerical values.
    /// </summary>
    [Category(typeof(Resources), "MathAndLogicMath", "Math")]
    [Description(typeof(Resources), "MathematicalSequenceBlockWhichAddsTheNumerical")]
    [DisplayName(typeof(Resources), "Add", "+")]
    [TypeName("AddBlock")]
    public class AddBlock : NumericLogicBlock
    {
        /// <summary>
        /// Processes the result.
        /// </summary>
        /// <param name="input1">The input1.</param>
        /// <param name="input2">The input2.</param>
        protected override double Calculate(double input1, double input2) =>
            input1 + input2;
    }
}
