using System;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Math
{
    /// <summary>
    /// A base sequence block that performs on numeric values.
    /// </summary>
    public abstract class NumericLogicBlock : BinaryLogicBlock
    {
        /// <summary>
        /// Protected constructor
        /// </summary>
        protected NumericLogicBlock()
        {
            // All three pins are typed as double before any execution, so connected values are
            // treated as numbers.
            Input1.Type = typeof (double);
            Input2.Type = typeof (double);
            Output.Type = typeof (double);
        }

        /// <summary>
        /// Calculates the sequence block.
        /// </summary>
        /// <param name="input1">First input pin value</param>
        /// <param name="input2">Second input pin value</param>
        /// <returns>Output pin value</returns>
        protected abstract double Calculate(double input1, double input2);

        /// <summary>
        /// Executes the sequence block.
        /// </summary>
        protected override void ExecuteSequence()
        {
            Output.Value = Calculate(Convert.ToDouble(Input1.Value), Convert.ToDouble(Input2.Value));
        }
    }
}
