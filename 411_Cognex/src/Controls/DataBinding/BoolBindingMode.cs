namespace Cognex.Controls.DataBinding
{
    /// <summary>
    /// Whether a boolean binding passes the value as is or inverted.
    /// </summary>
    public enum BoolBindingMode
    {
        /// <summary>
        /// Inverted passes the negated value.
        /// </summary>
        Default,
        Inverted,
        /// <summary>The name the display's settings panels use for Default (the value passed as it is).</summary>
        Regular = Default,
    }
}
