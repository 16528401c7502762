/*
 * Supplies the exclusive-or rule for the shared two-input boolean block, which converts both input
 * pins to bool before calling Calculate.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using System;

    using Cognex.Designer.Core;

    using Cognex.Designer.Sequences.Properties;

    [TypeName("XORBlock")]
    [DisplayName(typeof(Resources), nameof(Resources.XOR))]
    [Category(typeof(Resources), nameof(Resources.MathAndLogicLogic), "Math")]
    [Description(typeof(Resources), nameof(Resources.BinarySequenceBlockWhichOutputsTheLogical))]
    public class XORBlock : BooleanLogicBlock
    {
        protected override bool Calculate(bool input1, bool input2)
        {
            // Example: true and true gives false; true and false gives true.
            return input1 ^ input2;
        }
    }

}
