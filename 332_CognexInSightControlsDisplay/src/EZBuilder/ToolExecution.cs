namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Defines a tool's execution options. "True" causes the tool snippet to execute on each trigger. 
    /// "Input0" - "Input7" cause the tool snippet to execute with their values. "Expression" causes 
    /// the tool to execute using a Snippet expression.
    /// </summary>
    public enum ToolExecution
    {
        /// <summary>
        /// The snippet will always be false
        /// </summary>
        False,
        /// <summary>
        /// The snippet will always be true
        /// </summary>
        True,
        /// <summary>
        /// The snippet will be bound to Input0 and not enabled
        /// </summary>
        Input0,
        /// <summary>
        /// The snippet will be bound to Input1 and not enabled
        /// </summary>
        Input1,
        /// <summary>
        /// The snippet will be bound to Input2 and not enabled
        /// </summary>
        Input2,
        /// <summary>
        /// The snippet will be bound to Input3 and not enabled
        /// </summary>
        Input3,
        /// <summary>
        /// The snippet will be bound to Input4 and not enabled
        /// </summary>
        Input4,
        /// <summary>
        /// The snippet will be bound to Input5 and not enabled
        /// </summary>
        Input5,
        /// <summary>
        /// The snippet will be bound to Input6 and not enabled
        /// </summary>
        Input6,
        /// <summary>
        /// The snippet will be bound to Input7 and not enabled
        /// </summary>
        Input7,
        /// <summary>
        /// The snippet will be bound to an expression
        /// </summary>
        Expression
    };

}
