/*
 * Supplies the AND rule for the shared two-input boolean block, which converts both input pins to
 * bool before calling Calculate.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using System;

    using Cognex.Designer.Core;

    using Cognex.Designer.Sequences.Properties;

    [TypeName("AndBlock")]
    [DisplayName(typeof(Resources), nameof(Resources.And))]
    [Category(typeof(Resources), nameof(Resources.MathAndLogicLogic), "Math")]
    [Description(typeof(Resources), nameof(Resources.BinarySequenceBlockWhichOutputsTheResultOfThe))]
    public class AndBlock : BooleanLogicBlock
    {
        protected override bool Calculate(bool input1, bool input2)
        {
            // Example: true and false gives false; only true and true gives true.
            return input1 && input2;
        }
    }

}
