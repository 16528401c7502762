/*
 * Supplies the OR rule for the shared two-input boolean block, which converts both input pins to
 * bool before calling Calculate.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using System;

    using Cognex.Designer.Core;

    using Cognex.Designer.Sequences.Properties;

    [TypeName("OrBlock")]
    [DisplayName(typeof(Resources), nameof(Resources.Or))]
    [Category(typeof(Resources), nameof(Resources.MathAndLogicLogic), "Math")]
    [Description(typeof(Resources), nameof(Resources.BinarySequenceBlockWhichOutputsTheLogicalOROfThe))]
    public class OrBlock : BooleanLogicBlock
    {
        protected override bool Calculate(bool input1, bool input2)
        {
            // Example: true and false gives true; only false and false gives false.
            return input1 || input2;
        }
    }

}
