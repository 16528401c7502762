/*
 * Base for two-input Boolean blocks: both inputs and the output are typed bool, and execution
 * converts both inputs to bool before handing them to the subclass's Calculate.
 */
using System;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    [ManagedAttribute]
    public abstract class BooleanLogicBlock : BinaryLogicBlock
    {
        protected BooleanLogicBlock()
        {
            Input1.Type = typeof(bool);
            Input2.Type = typeof(bool);
            Output.Type = typeof(bool);
        }

        /// <summary>
        /// Convert.ToBoolean turns a null input into false.
        /// </summary>
        protected override void ExecuteSequence() => Output.Value = Calculate(Convert.ToBoolean(Input1.Value), Convert.ToBoolean(Input2.Value));
        protected abstract bool Calculate(bool input1, bool input2);
    }
}
