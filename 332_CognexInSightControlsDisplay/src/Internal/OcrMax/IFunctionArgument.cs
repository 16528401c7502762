namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Common interface for function arguments.
    /// Provides access to the underlying function argument
    /// and raises an event whenever its value changes.
    /// Subclasses will override functionality appropriately.
    /// </summary>
    internal interface IFunctionArgument
    {
        /// <summary>
        /// The underlying function argument that this wrapper reads and writes.
        /// </summary>
        SolmetorFunctionArg FunctionArg { get; }

        string Name { get; }

        /// <summary>
        /// Position of the argument in the function's argument list.
        /// </summary>
        int FunctionIndex { get; }

        string ArgumentExpression { get; }

        /// <summary>
        /// Parses the expression into the stored value; ValueChanged is raised when the value
        /// changes.
        /// </summary>
        void UpdateValue(string expression);

        /// <summary>
        /// Returns the expression with this argument's current value written into it.
        /// </summary>
        string UpdateExpression(string expression);

        event EventHandler ValueChanged;
    }
}
