using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A binary logic sequence block that performs the AND logical operation with two input pins 
    /// and one output pin.
    /// </summary>
    [DisplayName(typeof(Resources), "And")]
    [TypeName("AndBlock")]
    [Category(typeof(Resources), "MathAndLogicLogic", "Math")]
    [Description(typeof(Resources), "BinarySequenceBlockWhichOutputsTheResultOfThe")]
    public class AndBlock : BooleanLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override bool Calculate(bool input1, bool input2)
        {
            // The non-short-circuit & evaluates both inputs. For bool it gives the same result as
            // &&: true only when both inputs are true.
            return input1 & input2;
        }
    }
}
