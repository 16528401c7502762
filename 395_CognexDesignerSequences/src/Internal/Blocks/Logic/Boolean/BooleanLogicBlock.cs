/*
 * Base for two-input boolean blocks: the constructor types all three pins as bool, and each run
 * feeds both converted inputs to the subclass's Calculate.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using System;

    using Cognex.Designer.Core.Internal.Attributes;

    [Managed]
    public abstract class BooleanLogicBlock : BinaryLogicBlock
    {
        protected BooleanLogicBlock()
            : base()
        {
            this.Input1.Type = typeof(bool);
            this.Input2.Type = typeof(bool);
            this.Output.Type = typeof(bool);
        }

        protected abstract bool Calculate(bool input1, bool input2);

        protected override void ExecuteSequence()
        {
            // Convert.ToBoolean maps a null value to false and a nonzero number to true before
            // Calculate runs.
            this.Output.Value = this.Calculate(Convert.ToBoolean(this.Input1.Value), Convert.ToBoolean(this.Input2.Value));
        }
    }

}
