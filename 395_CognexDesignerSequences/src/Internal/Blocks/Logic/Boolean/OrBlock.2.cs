using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;
using Cognex.Designer.Sequences.Internal.Blocks.Logic;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A binary logic sequence block that performs the OR logical operation with two input pins 
    /// and one output pin.
    /// </summary>
    [Description(typeof(Resources), "BinarySequenceBlockWhichOutputsTheLogicalOROfThe")]
    [TypeName("OrBlock")]
    [Category(typeof(Resources), "MathAndLogicLogic", "Math")]
    [DisplayName(typeof(Resources), "Or")]
    public class OrBlock : BooleanLogicBlock
    {
        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected override bool Calculate(bool input1, bool input2)
        {
            // The non-short-circuit | evaluates both inputs. The result is false only when both
            // inputs are false.
            return input1 | input2;
        }
    }
}
