namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// Specialized function argument interface that
    /// provides a consistent way to access the value of
    /// arbitrarily-typed arguments.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal interface IFunctionArgument<T> : IFunctionArgument
    {
        /// <summary>
        /// Typed access to the argument value; setting it should raise ValueChanged.
        /// </summary>
        T Value { get; set; }

        /// <summary>
        /// The value used when the settings are reset.
        /// </summary>
        T DefaultValue { get; }
    }
}
