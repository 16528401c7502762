namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Represents arithmetic operations on operands with domain of the arithmetic reals.
    /// </summary>
    /// <remarks>This does not mean it is ordered, nor restricted to numeric domain.</remarks>
    public interface IArithmeticOperation
    {
        /// <summary>Applies the operation with the pre-specified constant.</summary>
        /// <param name="operand">The value with which to apply the constant.</param>
        /// <returns>The result of the application of the arithmetic identity.</returns>
        object Operate(object operand);
    }
}
