namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// True if we should allow readonly operations (select, scroll, copy, etc.)
    /// </summary>
    internal sealed class DisplayReadOnly : DynamicValueBoolean
    {
        /// <summary>
        /// Off by default; it must be set on explicitly.
        /// </summary>
        public DisplayReadOnly()
            : base(false)
        {        
        }
    }
}
