namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// A partial implementation of IFunctionArgument that handles
    /// the mapping from the controls' efficient integer values to
    /// floating-point function argument values.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal interface IScalarFunctionArgument<T> : IFunctionArgument<T>
    {
        /// <summary>
        /// Lower bound of the argument's range, used to scale the control's integer position into a
        /// value.
        /// </summary>
        T MinimumValue { get; }

        /// <summary>
        /// Upper bound of the range; values are expected to lie between MinimumValue and
        /// MaximumValue.
        /// </summary>
        T MaximumValue { get; }
    }
}
