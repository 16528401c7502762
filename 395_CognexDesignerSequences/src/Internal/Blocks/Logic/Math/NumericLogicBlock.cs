using System;


namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    /// <summary>
    /// Base for a math block with two inputs and one output.
    /// </summary>
    public abstract class NumericLogicBlock : BinaryLogicBlock
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLogicBlock"/> class.
        /// </summary>
        protected NumericLogicBlock() : base()
        {
            // The pins already exist at this point because the base constructor has run. Only
            // their types are narrowed to double here.
            Input1.Type = typeof(double);
            Input2.Type = typeof(double);
            Output.Type = typeof(double);
        }

        /// <summary>
        /// Performs the logical calculation.
        /// </summary>
        /// <param name="input1">The input1.</param>
        /// <param name="input2">The input2.</param>
        protected abstract double Calculate(double input1, double input2);

        /// <summary>
        /// Executes the sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
            Output.Value = Calculate(Convert.ToDouble(Input1.Value),
                                     Convert.ToDouble(Input2.Value));
        }
    }
}
