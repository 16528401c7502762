/*
 * Boolean block whose output is true when exactly one of its two inputs is true; its display name,
 * description and category come from resource keys.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    [DisplayName(typeof(Resources), "XOR")]
    [TypeName("XORBlock")]
    [Description(typeof(Resources), "BinarySequenceBlockWhichOutputsTheLogical")]
    [Category(typeof(Resources), "MathAndLogicLogic", "Math")]
    public class XORBlock : BooleanLogicBlock
    {
        protected override bool Calculate(bool input1, bool input2)
        {
            // For example, true and true give false.
            return input1 ^ input2;
        }
    }
}
